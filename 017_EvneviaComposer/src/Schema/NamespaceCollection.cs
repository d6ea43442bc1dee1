/*
 * Keeps an ordered list of ISchemaNamespace items and shows it in a property grid. GetProperties
 * gives each item its own descriptor, which shows the item's Prefix as the row label and its
 * Namespace as the value. The converter shows the whole collection as a one-line count. The UI
 * editor opens SchemaNamespaceForm on the same collection instance, given the TargetNamespace of
 * the Schema_Impl that owns the property. FinishCollectionUpdate raises OnFinishCollectionUpdate
 * for any listeners.
 */
namespace Evnevia.Composer.Schema 
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Xml.Serialization;
	using Evnevia.Composer.Schema.Gui.Wizard;
	using Evnevia.Composer.Schema.Impl;

	public class NamespaceCollection : CollectionBase, System.ComponentModel.ICustomTypeDescriptor
	{
		#region Events

		public event OnFinishCollectionUpdateEventHandler OnFinishCollectionUpdate;

		public void FinishCollectionUpdate()
		{
			// An event with no subscribers is null, and invoking it would throw
			// NullReferenceException, so the call is skipped.
			if(OnFinishCollectionUpdate != null)
				OnFinishCollectionUpdate();
		}
		#endregion 
	
		public ISchemaNamespace this[int index] { get { return (ISchemaNamespace)this.List[index]; } set { List[index] = value; } }
		public int Add(ISchemaNamespace n){ return this.List.Add(n); }
		public bool Contains(ISchemaNamespace n) { return this.List.Contains(n); }
		public void Remove(ISchemaNamespace n) { this.List.Remove(n); }

		public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
		public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		/// <summary>
		/// The attribute filter is ignored, so filtered and unfiltered requests return the same
		/// one-row-per-item set.
		/// </summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes) { return this.GetProperties(); }
		public PropertyDescriptorCollection GetProperties()
		{
			// Passing null starts an empty collection, so an empty list gives a grid with no rows.
			PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);
			for(int i = 0; i < this.List.Count; i++)
			{
				// Each descriptor stores only a position. It reads whatever item is at that slot
				// each time it is queried, so descriptors should be rebuilt after the list
				// changes. For example, three items give descriptors named "#0", "#1" and "#2".
				NamespaceCollectionPropertyDescriptor pd = new NamespaceCollectionPropertyDescriptor(this, i);
				pds.Add(pd);
			}
			return pds;
		}
		public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true ); }
		public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
		public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
	}

#region NamespaceCollectionPropertyDescriptor
	public class NamespaceCollectionPropertyDescriptor : PropertyDescriptor
	{
		NamespaceCollection collection = null;
		int index = -1;

		/// <summary>
		/// The base name is built from the position, so index 2 is registered as "#2". This matches
		/// the Name override below.
		/// </summary>
		public NamespaceCollectionPropertyDescriptor(NamespaceCollection coll, int idx) : base("#"+idx.ToString(),null)
		{
			this.collection = coll;
			this.index = idx;
		}

		public override AttributeCollection Attributes { get { return new AttributeCollection(null); } }
		public override bool CanResetValue(object component) { return true ; }
		public override Type ComponentType { get { return this.collection.GetType(); } }
		/// <summary>
		/// The grid label is the namespace prefix, while GetValue supplies the namespace itself as
		/// the shown value.
		/// </summary>
		public override string DisplayName { get { return this.collection[index].Prefix; } }
		public override string Description { get { return ""; } }
		public override object GetValue(object component) { return this.collection[index].Namespace ; }
		public override bool IsReadOnly { get { return false; } }
		public override string Name { get { return "#" + index.ToString(); } }
		public override Type PropertyType { get { return this.collection[index].GetType(); } }
		public override void ResetValue(object component)
		{
		}
		public override bool ShouldSerializeValue(object component){ return true ; }
		public override void SetValue(object component, object value)
		{
		}
	}
#endregion

#region NamespaceCollectionConverter	
	class NamespaceCollectionConverter : ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
		{
			if(destType == typeof(string) && value is NamespaceCollection)
			{
				NamespaceCollection dc = (NamespaceCollection)value;
				// For example, a collection of 3 namespaces is shown as "(Multiple Records [3])".
				return("(Multiple Records [" + dc.Count + "])");
			}
			// Other target types and other values fall back to ExpandableObjectConverter, which
			// keeps the collection expandable so its per-item rows can be shown.
			return base.ConvertTo(context, culture, value, destType);
		}
	}
#endregion

#region NamespaceCollectionUIEditor
	public class NamespaceCollectionUIEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// DropDown makes the grid show an arrow button on the property; clicking it calls
			// EditValue.
			return UITypeEditorEditStyle.DropDown ;  
		}	
		
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			try
			{
				// The editor service exists only when a grid hosts the edit. Without it, or when
				// the value is not a NamespaceCollection, no form is shown.
				IWindowsFormsEditorService wfes = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if(wfes!=null && value is NamespaceCollection)
				{
					SchemaNamespaceForm vgf = new SchemaNamespaceForm((NamespaceCollection)value);
					
					// context.Instance is the object whose property is being edited. If it is not
					// a Schema_Impl, the cast throws, the catch below takes it, and the value
					// comes back unchanged.
					Schema_Impl si = (Schema_Impl)context.Instance;
					vgf.TargetNamespace  =  si.TargetNamespace;

					if (wfes.ShowDialog(vgf)== DialogResult.OK)
					{
						

					}

				}
			}
			catch(Exception)
			{

			}
			// Returning the same collection hands the grid no new value; only the form's
			// changes to the collection itself persist.
			return value ;
		}

	}
#endregion

}
