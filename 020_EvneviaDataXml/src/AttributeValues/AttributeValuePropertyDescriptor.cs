/*
 * Presents one AttributeValue as a property named by its Key in category "Attribute", reading and
 * writing that entry's Value whatever component is passed.
 */
using System;
using System.ComponentModel;
namespace Evnevia.Data.Xml.AttributeValues
{
	public class AttributeValuePropertyDescriptor : PropertyDescriptor
	{
		private AttributeValue att;
		/// <summary>
		/// The Key at construction becomes the fixed property name, while Description and
		/// DisplayName read Key each time.
		/// </summary>
		public AttributeValuePropertyDescriptor(ref AttributeValue att, Attribute[] attrs) : base(att.Key, attrs)
		{this.att = att;}

		public override bool CanResetValue(object component){return false;}

		public override Type ComponentType 
		{get{return null;}}

		public override object GetValue(object component) {return att.Value;}

		public override string Description 
		{get{return att.Key;}}

		public override string Category 
		{get{return "Attribute";}}

		public override string DisplayName 
		{get{return att.Key;}}

		public override bool IsReadOnly 
		{get{return false;}}

		public override void ResetValue(object component){}

		public override bool ShouldSerializeValue(object component) { return false;}

		/// <summary>
		/// Goes through the Value setter, so the owning value instance is marked dirty.
		/// </summary>
		public override void SetValue(object component, object value){att.Value = value;}

		public override Type PropertyType
		{
			get
			{
				// Entries without a ValueType are treated as string.
				if (att.ValueType == null) return typeof(string);
				else return att.ValueType;
			}
		}
	}
}
