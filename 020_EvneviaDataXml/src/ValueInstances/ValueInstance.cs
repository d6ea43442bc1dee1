/*
 * A node in a tree of values that mirrors a SchemaInstance tree: it holds text, attribute values
 * and children, and can write itself and its subtree out as XML. When Value changes, the topmost
 * node of the tree is marked dirty, and that node raises DirtyChanged to its listeners. The
 * CreateXmlResult overloads that return a string build a new document with a UTF-8 declaration,
 * render the tree into it recursively, and serialize it to text. The four-flag overloads can also
 * drop an empty element entirely, while the others choose only between <x/> and <x></x>.
 */
using System;
using Common.ExceptionHelper;
using Common.LoggerHelper;
using Common.StringHelper;
using System.Xml;
using System.Collections;
using MineNor;
using Evnevia.AppSettingConfiguration;
using Evnevia.Data.Xml.AttributeValues;
using Evnevia.Data.Xml.SchemaInstances;
using System.IO;


namespace Evnevia.Data.Xml.ValueInstances
{
	public class ValueInstance
	{
		private string strValue = string.Empty;
		private string strName = string.Empty;
		private ValueInstance parentValue = null;
		private SchemaInstance instance = null;
		private ValueInstanceCollection childValues = new ValueInstanceCollection();
		private AttributeValueCollection atts = new AttributeValueCollection();

		/// <summary>
		/// Each node has its own flag, but the Value setter only ever sets the flag on the
		/// top-level node.
		/// </summary>
		private bool bDirty = false;
		
		private ValueInstanceDirtyChangedEventHandler valueInstanceDirtyChangedNotifier;
		public event ValueInstanceDirtyChangedEventHandler DirtyChanged
		{
			add
			{
				valueInstanceDirtyChangedNotifier	+= value;
			}
			remove
			{
				valueInstanceDirtyChangedNotifier	-= value;
			}
		}

		public ValueInstance()
		{
		}

		public string Name
		{
			get
			{
				return strName;
			}
			set
			{
				strName = value;
			}
		}
		public ValueInstanceCollection ChildValues
		{
			get
			{
				return childValues;
			}
			set
			{
				childValues = value;
			}
		}
		public ValueInstance ParentValueInstance
		{
			get
			{
				return parentValue;
			}
			set
			{
				parentValue = value;
			}
		}
		public SchemaInstance SchemaInstance
		{
			get
			{
				return instance;
			}
			set
			{
				instance = value;
			}
		}
		public string Value
		{
			get
			{
				return strValue;
			}
			set
			{
				// Uses an ordinal, case-sensitive compare, so setting the same text again leaves
				// the flag as it is. The root is found by walking ParentValueInstance links.
				if (!string.Equals(strValue, value))
					this.FindTopLevelValueInstance().IsDirty = true;
				strValue = value;
			}
		}
		public AttributeValueCollection AttributeValues
		{
			get
			{
				return atts;
			}
			set
			{
				atts = value;
			}
		}
		public bool IsDirty
		{
			get
			{
				return bDirty;
			}
			set
			{
				// Every assignment raises DirtyChanged, even when the flag already had that value.
				bDirty = value;
				if (valueInstanceDirtyChangedNotifier != null)
					valueInstanceDirtyChangedNotifier(this, value);
			}
		}

		/// <summary>
		/// Adds one AttributeValue per schema attribute, filled with its default value and type.
		/// SchemaInstance must be set before this is called, and calling it twice adds each
		/// attribute again.
		/// </summary>
		public void CreateAttributeValues()
		{
			foreach (AttributeInstance attInstance in this.SchemaInstance.Attributes )
			{
				AttributeValue att = new AttributeValue();
				att.ParentValueInstance = this;
				att.Key = attInstance.Key;
				att.Value = attInstance.Default;
				att.ValueType = attInstance.DataType;
				this.AttributeValues.Add (att);
			}

		}

		public void CreateXmlResult(XmlDocument doc, XmlNode nodeParent, ArrayList strAppendKeys, ArrayList strAppendValues, bool noElementTagForEmptyValue, bool shortTagForEmptyValue)
		{
			// The element takes its name from the schema instance, not from this node's Name, and
			// is appended before its content is known so that it can be removed again later.
			XmlElement ele = doc.CreateElement(instance.Name);
			nodeParent.AppendChild(ele);

            AppConfigSetting settings = AppConfigSetting.GetInstance();
			if(strAppendKeys!=null)
			{
				// Keys and values are parallel lists, so key i pairs with value i. A
				// schemaLocation key, matched without regard to case, is written with the
				// configured namespace prefix and URI.
				for (int i=0; i<strAppendKeys.Count; i++)
				{
                    if (((string)strAppendKeys[i]).ToUpper() == "SCHEMALOCATION")
                    {
                        XmlAttribute att = doc.CreateAttribute(settings.W3CXmlNSVariable, (string)strAppendKeys[i], settings.W3CNamespace);
                        att.Value = (string)strAppendValues[i];
                        ele.Attributes.Append(att);
                    }						
                    else
                        ele.SetAttribute ((string)strAppendKeys[i], (string)strAppendValues[i]);
                }
			}

			foreach(AttributeValue att in this.AttributeValues)
			{
				// An attribute is written only when its string form is not empty. The single
				// exception is URI on a Reference element, which is written even when empty.
				if (att.Value != null && (string) Convert.ChangeType (att.Value , typeof(String)) != string.Empty)
					ele.SetAttribute(att.Key, (string) Convert.ChangeType (att.Value , typeof(String)));
				else	//some attributes needed to be exported, although the value is empty (such as <Reference URI="">)
					if (att.Value != null && att.Key.ToUpper()=="URI" && ele.Name.ToUpper()=="REFERENCE")
					ele.SetAttribute(att.Key, (string) Convert.ChangeType (att.Value , typeof(String)));
			}
            

			if (!CheckNullEmptyString.IsNullEmptyString(this.Value))
				ele.InnerText = this.Value;
			else
				if (ele.Attributes.Count <= 0)
				{
					// An element with no text, no attributes and no children is either removed,
					// written as <x/>, or written as <x></x>. noElementTagForEmptyValue takes
					// priority over shortTagForEmptyValue.
					if (ChildValues == null || ChildValues.Count <= 0)
						if (noElementTagForEmptyValue)
							nodeParent.RemoveChild(ele);
						else if (shortTagForEmptyValue)
							ele.IsEmpty = true;
						else ele.IsEmpty = false;
				}

			if (ChildValues != null && ChildValues.Count > 0)
				{
					foreach (ValueInstance child in ChildValues)
					{
						// Children receive no extra attributes; only the top element gets the
						// appended keys.
						child.CreateXmlResult(doc, ele, null, null,noElementTagForEmptyValue, shortTagForEmptyValue);
					}
				}
		}//method

		/// <summary>
		/// Same as the overload above, except that an empty element can only be written as
		/// &lt;x/&gt; or as &lt;x&gt;&lt;/x&gt; and is never removed.
		/// </summary>
		public void CreateXmlResult(XmlDocument doc, XmlNode nodeParent, ArrayList strAppendKeys, ArrayList strAppendValues, bool shortTagForEmptyValue)
		{
			XmlElement ele = doc.CreateElement(instance.Name);
			nodeParent.AppendChild(ele);

            AppConfigSetting settings = AppConfigSetting.GetInstance();
			if(strAppendKeys!=null)
			{
				for (int i=0; i<strAppendKeys.Count; i++)
				{
                    if (((string)strAppendKeys[i]).ToUpper() == "SCHEMALOCATION")
                    {
                        XmlAttribute att = doc.CreateAttribute(settings.W3CXmlNSVariable, (string)strAppendKeys[i], settings.W3CNamespace);
                        att.Value = (string)strAppendValues[i];
                        ele.Attributes.Append(att);
                    }						
                    else
                        ele.SetAttribute ((string)strAppendKeys[i], (string)strAppendValues[i]);
				}
			}

			foreach(AttributeValue att in this.AttributeValues)
			{
				if (att.Value != null && (string) Convert.ChangeType (att.Value , typeof(String)) != string.Empty)
					ele.SetAttribute(att.Key, (string) Convert.ChangeType (att.Value , typeof(String)));
				else	//some attributes needed to be exported, although the value is empty (such as <Reference URI="">)
					if (att.Value != null && att.Key.ToUpper()=="URI" && ele.Name.ToUpper()=="REFERENCE")
					ele.SetAttribute(att.Key, (string) Convert.ChangeType (att.Value , typeof(String)));
			}
            

			if (!CheckNullEmptyString.IsNullEmptyString (this.Value))
				ele.InnerText = this.Value;
			else
				if (ele.Attributes.Count <= 0)
					if (ChildValues == null || ChildValues.Count <= 0)									
						if(shortTagForEmptyValue)
							ele.IsEmpty = true;
					else ele.IsEmpty = false;
			if (ChildValues != null && ChildValues.Count > 0)
			{
				foreach (ValueInstance child in ChildValues)
				{
					child.CreateXmlResult(doc, ele, null, null, shortTagForEmptyValue);
				}
			}
		}//method

		public string CreateXmlResult(ArrayList strAppendKeys, ArrayList strAppendValues, bool shortTagForEmptyValue)
		{			
			XmlDocument doc = new XmlDocument();

			// The declaration is added first so that it comes before the element, which is
			// appended to the document itself.
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", string.Empty ));
			
			this.CreateXmlResult (doc, doc, strAppendKeys, strAppendValues,shortTagForEmptyValue);

			MemoryStream memStream = new MemoryStream();
			StreamWriter writer = new StreamWriter (memStream, System.Text.Encoding.UTF8);
			doc.Save (writer);

			// The saved bytes are read back with the same UTF-8 encoding, so the string starts
			// with the declaration.
			StreamReader reader = new StreamReader (new MemoryStream(memStream.ToArray()), System.Text.Encoding.UTF8);
			string strXmlResult = reader.ReadToEnd();

			reader.Close();
			memStream.Close();

			return strXmlResult;
		}

		public string CreateXmlResult(ArrayList strAppendKeys, ArrayList strAppendValues, bool noElementTagForEmptyValue, bool shortTagForEmptyValue)
		{
			XmlDocument doc = new XmlDocument();

			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", string.Empty ));
			
			this.CreateXmlResult (doc, doc, strAppendKeys, strAppendValues, noElementTagForEmptyValue,shortTagForEmptyValue);

			MemoryStream memStream = new MemoryStream();
			StreamWriter writer = new StreamWriter (memStream, System.Text.Encoding.UTF8);
			doc.Save (writer);

			StreamReader reader = new StreamReader (new MemoryStream(memStream.ToArray()), System.Text.Encoding.UTF8);
			string strXmlResult = reader.ReadToEnd();

			reader.Close();
			memStream.Close();

			return strXmlResult;
		}

		/// <summary>
		/// Follows parent links up to the node that has no parent; a node without a parent returns
		/// itself.
		/// </summary>
		public ValueInstance FindTopLevelValueInstance()
		{
			if (this.ParentValueInstance != null)
				return this.ParentValueInstance.FindTopLevelValueInstance();
			else
					return this;

		}

	}
}
