/*
 * Stores one keyed attribute value, its CLR type and the value instance that owns it; assigning
 * Value marks the top-level instance reached from that owner dirty.
 */
using System;
using Evnevia.Data.Xml.ValueInstances;
using Evnevia.Data.Xml.SchemaInstances;

namespace Evnevia.Data.Xml.AttributeValues
{
	public class AttributeValue
	{
		private ValueInstance parentInstance = null;

		public AttributeValue()
		{
		}
		
		private string strKey = string.Empty;

		public string Key
		{
			get { return strKey; }
			set { strKey = value; }
		}
		
		private object oValue = null;

		public object Value
		{
			get { return oValue; }
			set 
			{
				// Runs on every assignment, even of an unchanged value, and is skipped while no
				// owner is set.
				if (parentInstance != null) parentInstance.FindTopLevelValueInstance().IsDirty = true;
				oValue = value; 
			}
		}
		
		private Type type = null;

		public System.Type ValueType
		{
			get { return type; }
			set { type = value; }
		}

		public ValueInstance ParentValueInstance
		{
			get { return parentInstance; }
			set { parentInstance = value; }
		}
	}
}
