/*
 * Contains two typed lists, of restrictions and of schema attributes, that each show their items
 * as read-only rows in a property grid, plus a catalog of XSD built-in type names. Each
 * collection's GetProperties makes one descriptor per position. A restriction row shows
 * RestrictionType as its label and RestrictionValue as its value; an attribute row shows the
 * attribute's Name and its Use setting as text. The parameterless GetProperties and GetEvents are
 * explicit interface members, and GetProperties() forwards to the filtered overload.
 * SchemaBasicTypes sorts names into string, date, numeric and other groups, tests membership in
 * each group, and offers one sorted list of them all.
 */
namespace Evnevia.Composer.Schema 
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Xml.Serialization;
	using Evnevia.Composer.Schema.Impl;
	

	public class RestrictionCollection : CollectionBase, System.ComponentModel.ICustomTypeDescriptor
	{
		#region Events

		public event OnFinishCollectionUpdateEventHandler OnFinishCollectionUpdate;

		public void FinishCollectionUpdate()
		{
			if(OnFinishCollectionUpdate != null)
				OnFinishCollectionUpdate();
		}
		#endregion 
	
		public IRestriction this[int index] { get { return (IRestriction)this.List[index]; } set { List[index] = value; } }
		public int Add(IRestriction n){ return this.List.Add(n); }
		public bool Contains(IRestriction n) { return this.List.Contains(n); }
		public void Remove(IRestriction n) { this.List.Remove(n); }

		public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		/// <summary>
		/// Being an explicit implementation, this overload can be reached only through an
		/// ICustomTypeDescriptor reference, not on a RestrictionCollection variable.
		/// </summary>
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
		public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		/// <summary>
		/// The attribute filter is ignored. Because the method is virtual and the interface's
		/// parameterless call comes back here, a subclass override changes both ways of listing
		/// rows.
		/// </summary>
		public virtual PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);
			for(int i = 0; i < this.Count; i++)
			{
				RestrictionPropertyDescriptor pd = new RestrictionPropertyDescriptor(this, i);
				pds.Add(pd);
			}
			return pds;
		}
		/// <summary>
		/// This forwards with a null filter through the interface, so it reaches the virtual
		/// overload above.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() { return ((ICustomTypeDescriptor)this).GetProperties(null); }
		public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true ); }
		public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
		public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }

	}

	public class RestrictionPropertyDescriptor : PropertyDescriptor
	{
		RestrictionCollection collection ;
		int index =0 ;

		/// <summary>
		/// Every descriptor registers the base name "#"; the Name override adds the position,
		/// giving "#0", "#1" and so on.
		/// </summary>
		public RestrictionPropertyDescriptor(RestrictionCollection col, int index) : base("#", null)
		{
			this.collection =col;
			this.index = index;
		}

		public override AttributeCollection Attributes { get { return new AttributeCollection(null); } }
		public override bool CanResetValue(object component) { return true ; }
		public override Type ComponentType { get { return this.collection.GetType(); } }
		/// <summary>
		/// The restriction kind becomes the row label and its value, from GetValue, becomes the
		/// shown text.
		/// </summary>
		public override string DisplayName { get { return this.collection[index].RestrictionType ; } }
		public override string Description { get { return ""; } }
		public override object GetValue(object component) { return this.collection[index].RestrictionValue ; }
		/// <summary>
		/// Read-only rows make the grid show values without letting the user type into them.
		/// </summary>
		public override bool IsReadOnly { get { return true; } }
		public override string Name { get { return "#"+index.ToString(); } }
		public override Type PropertyType { get { return this.collection[index].GetType(); } }
		public override void ResetValue(object component)
		{
		}
		public override bool ShouldSerializeValue(object component){ return true ; }
		public override void SetValue(object component, object value)
		{
		}
	}
	
#region SchemaAttributeCollection
	public class SchemaAttributeCollection : CollectionBase, System.ComponentModel.ICustomTypeDescriptor
	{
		#region Events

		/// <summary>
		/// Same completion event as RestrictionCollection, raised through FinishCollectionUpdate
		/// only when a handler is attached.
		/// </summary>
		public event OnFinishCollectionUpdateEventHandler OnFinishCollectionUpdate;

		public void FinishCollectionUpdate()
		{
			if(OnFinishCollectionUpdate != null)
				OnFinishCollectionUpdate();
		}
		#endregion 
	
		public ISchemaAttribute this[int index] { get { return (ISchemaAttribute)this.List[index]; } set { List[index] = value; } }
		public int Add(ISchemaAttribute n){ return this.List.Add(n); }
		public bool Contains(ISchemaAttribute n) { return this.List.Contains(n); }
		public void Remove(ISchemaAttribute n) { this.List.Remove(n); }

		public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
		public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		/// <summary>
		/// Like RestrictionCollection.GetProperties, this ignores the filter and builds one
		/// descriptor per position. An empty collection gives no rows.
		/// </summary>
		public virtual PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);
			for(int i = 0; i < this.Count; i++)
			{
				SchemaAttributePropertyDescriptor pd = new SchemaAttributePropertyDescriptor(this, i);
				pds.Add(pd);
			}
			return pds;
		}
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() { return ((ICustomTypeDescriptor)this).GetProperties(null); }
		public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true ); }
		public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
		public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
	}

	public class SchemaAttributePropertyDescriptor : PropertyDescriptor
	{
		SchemaAttributeCollection collection ;
		int index =0 ;
		/// <summary>
		/// These are indexed by the branches in GetValue. Entry 0 is the empty text used for
		/// XmlSchemaUse.None.
		/// </summary>
		string[] types = new string[] {"","Optional", "Required", "Prohibited" };
		public SchemaAttributePropertyDescriptor(SchemaAttributeCollection col, int index) : base("#", null)
		{
			this.collection =col;
			this.index = index;
		}
		public override AttributeCollection Attributes { get { return new AttributeCollection(null); } }
		public override bool CanResetValue(object component) { return true ; }
		public override Type ComponentType { get { return this.collection.GetType(); } }
		public override string DisplayName { get { return this.collection[index].Name ; } }
		public override string Description { get { return ""; } }
		public override object GetValue(object component) 
		{ 
			// This maps the attribute's XmlSchemaUse to text: None gives "", Optional gives
			// "Optional", Required gives "Required", Prohibited gives "Prohibited". Any other
			// value gives "". Each branch reads the item at this position again.
			if(this.collection[index].Use == System.Xml.Schema.XmlSchemaUse.None)
				return types[0];
			else if(this.collection[index].Use == System.Xml.Schema.XmlSchemaUse.Optional)
				return types[1];
			else if(this.collection[index].Use == System.Xml.Schema.XmlSchemaUse.Required)
				return types[2];
			else if(this.collection[index].Use == System.Xml.Schema.XmlSchemaUse.Prohibited)
				return types[3];
			else return "" ;
		}
		public override bool IsReadOnly { get { return true; } }
		public override string Name { get { return "#"+index.ToString(); } }
		public override Type PropertyType { get { return this.collection[index].GetType(); } }
		public override void ResetValue(object component)
		{
		}
		public override bool ShouldSerializeValue(object component){ return true ; }
		public override void SetValue(object component, object value)
		{
			// do nothing
		}

	}
#endregion



#region SchemaBasicTypes
	public class SchemaBasicTypes
	{
		/// <summary>
		/// The four name arrays are static, so all instances share them. Each membership test
		/// checks only its own group.
		/// </summary>
		private static string[] string_types ={
												  "string"
												  ,"normalizedString"												  
												  ,"ENTITIES"
												  ,"ENTITY"
												  ,"ID"
												  ,"IDREF"
												  ,"IDREFS"
												  ,"language"
												  ,"Name"
												  ,"NCName"
												  ,"NMTOKEN"
												  ,"NMTOKENS"
												  ,"token"
										  };

		private static string[] date_types ={"date","dateTime","time","duration","gDay","gMonth","gMonthDay","gYear","gYearMonth"};
		private static string[] numeric_types = 
			{
				"byte"
				, "decimal"
				, "int"
				, "integer"
				, "long"
				, "short"
				, "unsignedLong"
				, "unsignedInt"
				, "unsignedShort"
				, "unsignedByte"
				, "negativeInteger"
				, "nonNegativeInteger"
				, "nonPositiveInteger"
				, "positiveInteger"};

		private static string[] misc_types =  { "base64Binary"
												  , "boolean"
												  , "double"
												  , "float"
												  , "hexBinary"
												  , "QName"
												  , "anyURI"
												  , "NOTATION"};


		/// <summary>
		/// This per-instance merged list is filled once by the constructor and read through All.
		/// </summary>
		System.Collections.ArrayList all_types = new System.Collections.ArrayList();

		public SchemaBasicTypes()
		{
			for(int i=0; i<string_types.Length; i++)
				all_types.Add(string_types[i]);

			for(int i=0; i<date_types.Length; i++)
				all_types.Add(date_types[i]);

			for(int i=0; i<numeric_types.Length; i++)
				all_types.Add(numeric_types[i]);

			for(int i=0; i<misc_types.Length; i++)
				all_types.Add(misc_types[i]);
		

			// ArrayList.Sort uses the default comparer, which compares strings by the current
			// culture rather than by ordinal code.
			all_types.Sort();
		}
		
		/// <summary>
		/// string.Equals here is ordinal and case-sensitive, so "token" matches but "Token" does
		/// not. A null argument throws NullReferenceException, because the array is never empty.
		/// </summary>
		public bool isStringType(string s)
		{
			bool ret = false;
			for(int i=0; i<string_types.Length; i++)
				if (s.Equals(string_types[i]) )
				{
					ret = true;
					break;
				}
			return(ret);

		}

		public bool isNumericType(string s)
		{
			bool ret = false;
			for(int i=0; i<numeric_types.Length; i++)
				if (s.Equals(numeric_types[i]) )
				{
					ret = true;
					break;
				}
			return(ret);

		}

		/// <summary>
		/// The date group also holds duration and the Gregorian partial types, so
		/// isDateType("gYear") and isDateType("duration") both return true.
		/// </summary>
		public bool isDateType(string s)
		{
			bool ret = false;
			for(int i=0; i<date_types.Length; i++)
				if (s.Equals(date_types[i]) )
				{
					ret = true;
					break;
				}
			return(ret);

		}

		/// <summary>
		/// This covers the built-in names outside the other three groups, such as boolean, double
		/// and anyURI. The same ordinal, case-sensitive rule applies.
		/// </summary>
		public bool isMiscType(string s)
		{
			bool ret = false;
			for(int i=0; i<misc_types.Length; i++)
				if (s.Equals(misc_types[i]) )
				{
					ret = true;
					break;
				}
			return(ret);

		}

		public string[] All
		{
			// ToArray with the String type builds a new string[] on each call, so changing the
			// returned array does not change the stored list.
			get { return (string[])all_types.ToArray( System.Type.GetType("System.String") ); }
		}






	}
#endregion
}
