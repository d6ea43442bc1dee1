/*
 * Keeps AttributeValue entries in insertion order with first-match lookup by Key, and implements
 * ICustomTypeDescriptor so TypeDescriptor-based consumers see each entry as a separate editable
 * property whose reads and writes go straight to that entry.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace Evnevia.Data.Xml.AttributeValues
{
	public class AttributeValueCollection : CollectionBase, System.ComponentModel.ICustomTypeDescriptor
	{
		public AttributeValue this[int index]
		{
			get{return (AttributeValue)List[index];}
			set{List[index] = value;}
		}

		/// <summary>
		/// The getter returns the first entry whose Key equals strKey, or null; the setter ignores
		/// strKey and appends value, so an existing entry under that key stays and a second one is
		/// added.
		/// </summary>
		public AttributeValue this[string strKey]
		{
			get
			{
				int iIndex = IndexOf(strKey);
				if (iIndex > -1) return (AttributeValue)List[iIndex];
				else return null;
			}
			set{this.Add(value);}
		}

		#region Codes for default implementation of the CollectionBase
		public int Add(AttributeValue value)
		{return(List.Add(value));}

		public void AddRange(AttributeValue[] attributeValues)
		{foreach(AttributeValue attributeValue in attributeValues) List.Add(attributeValue);}

		public int IndexOf(AttributeValue attributeValue)
		{return(List.IndexOf(attributeValue));}

		public int IndexOf(string strKey)
		{
			// Linear scan with ordinal == comparison, so keys are case-sensitive; returns -1 when
			// no entry matches.
			for(int i = 0; i < List.Count; i++) if (strKey == ((AttributeValue)List[i]).Key) return i;
			return -1;
		}

		public void Insert(int index, AttributeValue attributeValue)
		{List.Insert(index,attributeValue);}

		public void Remove(AttributeValue attributeValue) 
		{List.Remove(attributeValue);}

		public void Remove(int iIndex)
		{List.RemoveAt(iIndex);}

		public bool Contains(AttributeValue attributeValue) 
		{return(List.Contains(attributeValue));}
		#endregion 
		
		#region Codes for ICustomeTypeDescriptor

		/// <summary>
		/// Passing true as noCustomTypeDesc makes TypeDescriptor read this type's own metadata
		/// instead of calling back into these methods, which would recurse.
		/// </summary>
		public string GetClassName() {return System.ComponentModel.TypeDescriptor.GetClassName(this, true);}
		
		public AttributeCollection  GetAttributes() {return TypeDescriptor.GetAttributes(this, true);}
		
		public string GetComponentName() {return TypeDescriptor.GetComponentName(this, true);}
		
		public TypeConverter GetConverter() {return TypeDescriptor.GetConverter(this, true);}
		
		public EventDescriptor GetDefaultEvent() {return TypeDescriptor.GetDefaultEvent(this, true);}
		
		public PropertyDescriptor GetDefaultProperty() {return TypeDescriptor.GetDefaultProperty(this, true);}
		
		public object GetEditor(Type editorBaseType) {return TypeDescriptor.GetEditor(this, editorBaseType, true);}
		
		public EventDescriptorCollection GetEvents(Attribute[] attributes) {return TypeDescriptor.GetEvents(this, attributes, true);}
		
		public EventDescriptorCollection GetEvents() {return TypeDescriptor.GetEvents(this, true);}
		
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// One descriptor per entry, in list order; each keeps the same AttributeValue object,
			// so edits through it change the entry held here.
			PropertyDescriptor[] descriptors = new PropertyDescriptor[base.Count];
			for(int i = 0; i < base.Count; i++)
			{
				AttributeValue myProperty = this[i];
				descriptors[i] = new AttributeValuePropertyDescriptor(ref myProperty, attributes);
			}
			return new PropertyDescriptorCollection(descriptors);
		}
		
		/// <summary>
		/// Unlike the overload above, this returns the collection's reflected properties, not the
		/// per-entry ones.
		/// </summary>
		public PropertyDescriptorCollection GetProperties() {return TypeDescriptor.GetProperties(this, true);}
		
		/// <summary>
		/// The descriptors ignore the component they receive, so returning the collection here is
		/// enough.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd) {return this;}
		#endregion
	}
}
