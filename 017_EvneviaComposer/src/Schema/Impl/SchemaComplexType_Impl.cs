/*
 * Wraps an XmlSchemaComplexType for editing in a property grid, and exposes the type's name, id,
 * description, attributes and content model as properties. Constructors either create a new type
 * in the schema or parse an existing one into attribute and content wrappers. Changes to the
 * content type rebuild the particle or content model and swap the content wrapper. Subscribers to
 * the before-change event can veto a change, and the refresh and after-change events notify the
 * GUI. The attribute collection is written back to the schema type whenever it reports a finished
 * update. A modal editor and a converter let the grid show and edit that collection.
 */
using System;
using System.Xml.Schema;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using Evnevia.UI.Controls.MessageControls;

namespace Evnevia.Composer.Schema.Impl
{
	public class SchemaComplexType_Impl : SchemaCustomTypeDescriptor, 
		ISchemaComplexType, ISchemaType
	{
		/// <summary>
		/// The underlying schema object that every property reads from and writes to; the wrapper
		/// holds no separate copy of name, id or description.
		/// </summary>
		private XmlSchemaComplexType m_complex_type = null;
		private XmlSchema m_schema = null;
		private bool m_read_only = false;
		private SchemaAttributeCollection m_attributes = new SchemaAttributeCollection();
		/// <summary>
		/// Stays null when an existing type has no content model or particle that ParseContent
		/// recognises, so callers must check it before use.
		/// </summary>
		private ISchemaContent m_content;
		/// <summary>
		/// Starts as Default; ParseContent overwrites it only for the four shapes it recognises.
		/// </summary>
		private ComplexContentType m_content_type = ComplexContentType.Default;	
		                                                                  
		/// <summary>
		/// Holds the CCT flag, which is passed to attribute and content wrappers during parsing and
		/// makes every property read-only in GetProperties.
		/// </summary>
		private bool m_cct = false;		

		#region Schema content type constructor

		/// <summary>
		/// Creates a new named type and registers it in the schema immediately.
		/// </summary>
		public SchemaComplexType_Impl(XmlSchema schema, string name) 
		{
			m_schema = schema;
			m_complex_type = new XmlSchemaComplexType();
			m_complex_type.Name = name;
			// The content wrapper is built before the particle check below, so whatever particle
			// it sets on the type decides where the type is placed.
			m_content = new SchemaDefaultComplexContent_Impl(m_schema, m_complex_type);
							
			// A type whose particle is a sequence goes to the front of the schema items; any other
			// type is appended.
			if (m_complex_type.Particle is XmlSchemaSequence)
				m_schema.Items.Insert(0, m_complex_type);			
			else
				m_schema.Items.Add(m_complex_type);

			// Subscribed last, so the collection's finished-update event rewrites the type's
			// attributes only after construction.
			m_attributes.OnFinishCollectionUpdate += 
				new OnFinishCollectionUpdateEventHandler(this.OnFinishRestrictionUpdate);
		}

		/// <summary>
		/// Same as the two-argument constructor, except that the type is added to the schema only
		/// when add_to_schema is true, so callers can build a detached type.
		/// </summary>
		public SchemaComplexType_Impl(XmlSchema schema, string name, bool add_to_schema) 
		{
			m_schema = schema;
			m_complex_type = new XmlSchemaComplexType();
			m_complex_type.Name = name;
			m_content = new SchemaDefaultComplexContent_Impl(m_schema, m_complex_type);
            if (add_to_schema)
            {
                if (m_complex_type.Particle is XmlSchemaSequence)
                    m_schema.Items.Insert(0, m_complex_type);
                else
                    m_schema.Items.Add(m_complex_type);
            }

            m_attributes.OnFinishCollectionUpdate +=
                new OnFinishCollectionUpdateEventHandler(this.OnFinishRestrictionUpdate);

        }

		/// <summary>
		/// Wraps a type that already exists, so nothing is inserted into the schema;
		/// ParseAttributes fills m_attributes before the update handler is attached, so those adds
		/// run with no subscriber.
		/// </summary>
		public SchemaComplexType_Impl(XmlSchema schema, XmlSchemaComplexType ct) 
		{						
			m_schema = schema;
			m_complex_type = ct;					
			ParseAttributes();
			ParseContent();
			m_attributes.OnFinishCollectionUpdate += 
				new OnFinishCollectionUpdateEventHandler(this.OnFinishRestrictionUpdate);
		}

		#endregion Schema content type constructor

		#region Cct constructor

		public SchemaComplexType_Impl(bool cct, XmlSchema schema, XmlSchemaComplexType ct) 
		{
			// IsCct must be set before parsing, because ParseAttributes and ParseContent pass it
			// to the attribute and extension wrappers they create.
			IsCct = cct;
			m_schema = schema;
			m_complex_type = ct;					
			ParseAttributes();
			ParseContent();
			m_attributes.OnFinishCollectionUpdate += 
				new OnFinishCollectionUpdateEventHandler(this.OnFinishRestrictionUpdate);
		}		

		#endregion Cct constructor		
		
	
		#region Property Get/Set

		[CategoryAttribute("Optional")]
		[EditorAttribute(typeof(SchemaAttributeCollectionUIEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(SchemaAttributeCollectionConverter))]
		public SchemaAttributeCollection Attributes
		{
			get
			{ 
				return m_attributes;
			}
		}

		[BrowsableAttribute(false)]				
		[Category("Mandatory")]
		[Description("Complex Type's Content Type")]		
		public ComplexContentType ContentType
		{
			get { return m_content_type; }
			set 
			{				
				// OnBeforeChangeContentType returns true when nobody subscribed, otherwise the
				// subscriber's answer; a false result leaves the field and the schema type
				// untouched.
				if (OnBeforeChangeContentType(this) == true)
				{
					m_content_type = value;
					switch (m_content_type)
					{
						// Default and Choice clear the content model and install a fresh empty
						// particle, so any elements in the old particle are dropped from the type.
						case ComplexContentType.Default:
							m_complex_type.ContentModel = null;
							XmlSchemaSequence default_contnet_seq = new XmlSchemaSequence();
							SchemaDefaultComplexContent_Impl default_content = 
								new SchemaDefaultComplexContent_Impl(m_schema, m_complex_type, 
								default_contnet_seq);
							
							m_complex_type.Particle = default_contnet_seq;				
							m_content = default_content;
							default_content.PropertyGridRefresh = this.propertyGridRefreshHandler;
							break;
						// The simple-content cases do the reverse of Default and Choice: the
						// particle is cleared and a new simple content with an empty extension or
						// restriction becomes the content model.
						case ComplexContentType.SimpleContent_Extension:
							XmlSchemaSimpleContent simple_content_extension =  
								new XmlSchemaSimpleContent();
							XmlSchemaSimpleContentExtension extension = 
								new XmlSchemaSimpleContentExtension();
							simple_content_extension.Content = extension;
							SchemaSimpleContentExtension_Impl extension_content = 
								new SchemaSimpleContentExtension_Impl(m_schema, m_complex_type, 										
								extension);
							m_complex_type.Particle = null;
							m_complex_type.ContentModel = simple_content_extension;
							m_content = extension_content;
							extension_content.PropertyGridRefresh = this.propertyGridRefreshHandler;
							break;
						case ComplexContentType.SimpleContent_Restriction:
							XmlSchemaSimpleContent simple_content_restriction = 
								new XmlSchemaSimpleContent();
							XmlSchemaSimpleContentRestriction restriction =  
								new XmlSchemaSimpleContentRestriction();
							simple_content_restriction.Content = restriction;
							SchemaSimpleContentRestriction_Impl restriction_content = 
								new SchemaSimpleContentRestriction_Impl(m_schema, m_complex_type, 
								restriction);
							m_complex_type.Particle = null;
							m_complex_type.ContentModel = simple_content_restriction;
							m_content = restriction_content;
							restriction_content.PropertyGridRefresh = this.propertyGridRefreshHandler;
							break;
						case ComplexContentType.Choice:
							m_complex_type.ContentModel = null;
							XmlSchemaChoice default_choice = new XmlSchemaChoice();
							SchemaChoiceComplexContent_Impl choice_content = 
								new SchemaChoiceComplexContent_Impl(m_schema, m_complex_type, 
								default_choice);
							m_complex_type.Particle = default_choice;				
							m_content = choice_content;
							choice_content.PropertyGridRefresh = this.propertyGridRefreshHandler;
							break;
						// ComplexContent only records the new value; the particle, content model
						// and m_content keep their previous state.
						case ComplexContentType.ComplexContent:
							break;
					}				
					// Refresh and after-change fire only when the change was allowed.
					if (propertyGridRefreshHandler != null)
						propertyGridRefreshHandler(this);
					OnAfterChangeContentType(this);
				}
			}
		}

		[Category("Mandatory")]
		[TypeConverter(typeof(SchemaComplexTypeContentConverter))]
		[Description("Complex Type's Content")]		
		public ISchemaContent Content
		{
			get { return m_content; }
			set 
			{ 
				// A value of a known wrapper type is not stored; it only selects the matching
				// ContentType, whose setter builds a fresh empty wrapper. For example, assigning a
				// SchemaChoiceComplexContent_Impl leaves m_content as a new choice wrapper, not
				// the one passed in.
				if (value is SchemaDefaultComplexContent_Impl)
					ContentType = ComplexContentType.Default;
				else if (value is SchemaSimpleContentExtension_Impl)
					ContentType = ComplexContentType.SimpleContent_Extension;
				else if (value is SchemaSimpleContentRestriction_Impl)
					ContentType = ComplexContentType.SimpleContent_Restriction;
				else if (value is SchemaChoiceComplexContent_Impl)
					ContentType = ComplexContentType.Choice;
				else if (OnBeforeChangeContentType(this) == true)
				{					
					m_content = value;
					OnAfterChangeContentType(this);
				}
				// A content wrapper that has no refresh handler yet is given this type's handler,
				// so its edits also refresh the grid.
				if (m_content != null && m_content.PropertyGridRefresh == null)
				    m_content.PropertyGridRefresh = this.propertyGridRefreshHandler;
			} 
		}
		
		
		[CategoryAttribute("Optional")]			
		public string Id
		{
			get { return m_complex_type.Id; }
			set 
			{
                // Null or empty input is stored as null rather than as an empty id.
                if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(value))
                    value = null;
				m_complex_type.Id = value; 
			}
		}
		
		[Category("Mandatory")]
		[Description("Name of the Complex Type")]										
		public string Name
		{
			get { return m_complex_type.Name; }
			set 
			{ 				
                m_complex_type.Name = value;
                // Recompiles the schema after every rename. The call compiles a deep copy in a
                // temporary folder and refills SchemaCommon.ValidationExceptionCollection, so
                // m_schema itself is not replaced. Its boolean result is ignored, and NameChanged
                // fires whether or not errors were collected.
                Evnevia.Composer.Schema.Impl.SchemaCommon.SchemaCompileAndCollection(m_schema);
                OnNameChanged(this);
			}
		}
		
		#region Not Exposing Properties		

		[Browsable(false)]	
		public bool IsReadOnly                                                                                        // added 2004-06-07 V1.3.2 
		{
			get { return m_read_only; }
			set 
			{ 
				// Only read by GetProperties to show the properties as read-only; the setters
				// themselves do not check it.
				m_read_only = value;
			}
		}		

		[Browsable(false)]	
		public bool IsCct
		{
			get { return m_cct; }
			set 
			{ 
				m_cct = value;
			}
		}		

		[EditorAttribute(typeof(DescriptionUIEditor), typeof(UITypeEditor))]
		[Category("Optional")]			
		public string Description
		{
			// Concatenates the trimmed text of the first documentation item's markup and returns
			// an empty string when there is none; the setter replaces that markup with a single
			// text node, or adds a documentation item when none exists.
			get	{ return SchemaCommon.GetDescription(m_complex_type); }
			set	{ SchemaCommon.SetDescription(m_complex_type, value);}
		}
		
		[Browsable(false)]	
		public XmlSchemaComplexType SchemaComplexTypeObject
		{
			get { return m_complex_type; }
		}
		
		[Browsable(false)]	
		public XmlSchema SchemaObject
		{
			get { return m_schema; }
		}
		#endregion Not Exposing Properties		

		#endregion Get/Set

		#region Methods

		public void Validate()
		{
			// Skipped if no content was found when an existing type was parsed, because m_content
			// stays null then.
			if (this.Content != null)
				this.Content.Validate();
		}

		#region Event Handlers and Related Implementation		
		
		//00 ---- OnPropertyGridRefresh Event
		public event OnPropertyGridRefreshEventHandler PropertyGridRefresh
		{
			// The accessors are synchronized, so concurrent subscribe and unsubscribe calls on one
			// instance run one at a time.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { propertyGridRefreshHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { propertyGridRefreshHandler -= value; }
		}
		/// <summary>
		/// Public so the attribute editor can force a grid refresh after its dialog closes.
		/// </summary>
		public void OnPropertyGridRefresh(object sender)
		{
			if (propertyGridRefreshHandler != null)
				propertyGridRefreshHandler(sender);	
		}
		OnPropertyGridRefreshEventHandler propertyGridRefreshHandler = null;																		
		
		//01 ---- OnSchemaTypeNameChanged Event	
		public event OnSchemaTypeNameChangeEventHandler NameChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { nameChangedHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { nameChangedHandler -= value; }
		}
		private void OnNameChanged(object sender)
		{
			if (nameChangedHandler != null)
				nameChangedHandler(sender);
		}
		OnSchemaTypeNameChangeEventHandler nameChangedHandler = null;															

		//02 ---- OnBeforeChangeContentTypeEventHandler Event
		public event OnBeforeChangeContentTypeEventHandler BeforeChangeContentType
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { beforeChangeContentTypeHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { beforeChangeContentTypeHandler -= value; }
		}
		/// <summary>
		/// The local is named cancel, but true means go ahead; with several subscribers, only the
		/// result of the last one counts.
		/// </summary>
		private bool OnBeforeChangeContentType(object sender)
		{
			bool cancel = true;
			if (beforeChangeContentTypeHandler != null)
				cancel = beforeChangeContentTypeHandler(sender);
			return cancel;  
		}
		OnBeforeChangeContentTypeEventHandler beforeChangeContentTypeHandler = null;						

		//03 ---- OnAfterChangeContentTypeEventHandler Event
		public event OnAfterChangeContentTypeEventHandler AfterChangeContentType
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { afterChangeContentTypeHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { afterChangeContentTypeHandler -= value; }
		}
		private void OnAfterChangeContentType(object sender)
		{
			if (afterChangeContentTypeHandler != null)
				afterChangeContentTypeHandler(sender);  
		}
		OnAfterChangeContentTypeEventHandler afterChangeContentTypeHandler = null;												
	
		//04 ---- Private Parsing Methods

		private void ParseContent()
		{
			// A content model takes priority over a particle. Complex content, or a particle that
			// is neither sequence nor choice (for example all), leaves m_content null and
			// ContentType at Default.
			if (m_complex_type.ContentModel != null)
			{
				if (m_complex_type.ContentModel is XmlSchemaSimpleContent)
				{
					XmlSchemaSimpleContent simpleContent = (XmlSchemaSimpleContent)m_complex_type.ContentModel;
					if (simpleContent.Content is XmlSchemaSimpleContentRestriction)
					{
						SchemaSimpleContentRestriction_Impl simple_content_restriction =
							new SchemaSimpleContentRestriction_Impl(m_schema, m_complex_type, 
							(XmlSchemaSimpleContentRestriction)simpleContent.Content);
						m_content = simple_content_restriction;
						m_content_type = ComplexContentType.SimpleContent_Restriction;
					}
					else if (simpleContent.Content is XmlSchemaSimpleContentExtension)
					{
						SchemaSimpleContentExtension_Impl simple_content_extension =
							new SchemaSimpleContentExtension_Impl(m_schema, m_complex_type, 
							(XmlSchemaSimpleContentExtension)simpleContent.Content, IsCct);
						m_content = simple_content_extension;
						m_content_type = ComplexContentType.SimpleContent_Extension;
					}
				}
			}
			else if (m_complex_type.Particle != null)
			{
				if (m_complex_type.Particle is XmlSchemaSequence)
				{
					XmlSchemaSequence seq = (XmlSchemaSequence)m_complex_type.Particle;
					SchemaDefaultComplexContent_Impl default_content = 
						new SchemaDefaultComplexContent_Impl(m_schema, m_complex_type, seq);
					m_content = default_content;
					m_content_type = ComplexContentType.Default;
				}
				else if (m_complex_type.Particle is XmlSchemaChoice)
				{
					XmlSchemaChoice choice = (XmlSchemaChoice)m_complex_type.Particle;
					SchemaChoiceComplexContent_Impl choice_content = 
						new SchemaChoiceComplexContent_Impl(m_schema, m_complex_type, choice);
					m_content = choice_content;
					m_content_type = ComplexContentType.Choice;
				}				
			}
		}

		private void ParseAttributes()
		{
			if (m_complex_type.Attributes != null)
			{
				// Only plain attributes are wrapped. Attribute groups and any other items are not
				// added to m_attributes, and OnFinishRestrictionUpdate leaves them on the
				// schema type.
				for (int i = 0; i < m_complex_type.Attributes.Count; i++)
				{
					if (m_complex_type.Attributes[i] is XmlSchemaAttribute)
					{
						XmlSchemaAttribute attr = (XmlSchemaAttribute)m_complex_type.Attributes[i];

						SchemaAttribute_Impl ia = new SchemaAttribute_Impl(m_schema, attr, IsCct);
						m_attributes.Add(ia);
					}
				}
			}
		}
		#region Event Subscriber

		/// <summary>
		/// Runs on every finished update of m_attributes. The loop goes backwards so that RemoveAt
		/// does not shift items it has not reached yet.
		/// </summary>
		private void OnFinishRestrictionUpdate()
		{
			// Removes and rebuilds the schema type's plain attributes in collection order, so the
			// wrapper collection is the one source for them.
			for (int i = m_complex_type.Attributes.Count - 1; i >= 0; i--)
				if (m_complex_type.Attributes[i] is XmlSchemaAttribute)
					m_complex_type.Attributes.RemoveAt(i);
			// Example: schema attributes [a, group, b] become [group] after removal, then [group,
			// a, b] rebuilt from the wrappers, so plain attributes always end up after any kept
			// items.
			for (int i = 0; i < m_attributes.Count; i++)
				m_complex_type.Attributes.Add(m_attributes[i].SchemaAttributeObject);
		}
		#endregion Event Subscriber
		#endregion Event Handlers and Related Implementation

		#endregion Methods

		#region "IProperyBag" Member - To Display Properties By Context

		public override PropertyDescriptorCollection GetProperties(
			Attribute[] attributes) 
		{
			// The true argument makes TypeDescriptor skip this custom descriptor, which keeps
			// GetProperties from calling itself.
			PropertyDescriptorCollection sourceProps = 
				TypeDescriptor.GetProperties(this, attributes, true);
			PropertyDescriptorCollection props =
				new PropertyDescriptorCollection(null);			
			foreach(PropertyDescriptor prop in sourceProps)
			{								
				// CCT and read-only types show every property as read-only. Outside the Default
				// and Choice content models the Attributes property is hidden, because the
				// simple-content wrappers carry their own attributes.
				if (IsCct || IsReadOnly)
				{
					ReadOnlyProperty rp = 
						new ReadOnlyProperty(prop, true);
					props.Add(rp);
				}
				else if (ContentType == ComplexContentType.Default ||
					ContentType == ComplexContentType.Choice)
					props.Add(prop);
				else
				{
					if (!prop.DisplayName.Equals("Attributes"))
						props.Add(prop);
				}
			}			  
			return props;
		}

		#endregion "IProperyBag" Member - To Display Properties By Context

	}

	public class SchemaAttributeCollectionUIEditor : UITypeEditor
	{
		/// <summary>
		/// CCT types get no edit button, so their attributes cannot be opened in the dialog; all
		/// other instances open a modal editor.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{					
			if (context.Instance is SchemaComplexType_Impl)
			{
				SchemaComplexType_Impl instance = 
					(SchemaComplexType_Impl)context.Instance;
				if (instance.IsCct)
					return UITypeEditorEditStyle.None;				
			}
			return UITypeEditorEditStyle.Modal;
		}

	    /// <summary>
	    /// Picks a dialog by the kind of instance being edited. The dialog works on the instance's
	    /// own Attributes collection, and the value passed in is returned unchanged. A grid refresh
	    /// is forced only when that collection is empty after the dialog closes. Any exception,
	    /// including a missing editor service, is caught, and the value comes back untouched.
	    /// </summary>
	    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			try
			{
				IWindowsFormsEditorService wfes =
					(IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService) );
				if (wfes!=null)							
				{			
				
					if (context.Instance is SchemaComplexType_Impl)
					{
						SchemaComplexType_Impl instance = 
							(SchemaComplexType_Impl)context.Instance;
				
						Evnevia.Composer.Schema.Gui.Wizard.SchemaAttributeForm newUIFrm =
							new Evnevia.Composer.Schema.Gui.Wizard.SchemaAttributeForm(instance.Attributes, 
							instance.SchemaObject, instance.IsCct, instance.Name);
						newUIFrm.ShowDialog();
						if (value != null && value is SchemaAttributeCollection)
						{
							if (((SchemaAttributeCollection)value).Count == 0)
								instance.OnPropertyGridRefresh(this);
						}
					}
					else if (context.Instance is SchemaSimpleContentExtension_Impl)
					{
						SchemaSimpleContentExtension_Impl instance = 
							(SchemaSimpleContentExtension_Impl)context.Instance;
				
						Evnevia.Composer.Schema.Gui.Wizard.SchemaRestrictionAttributeForm newUIFrm =
							new Evnevia.Composer.Schema.Gui.Wizard.SchemaRestrictionAttributeForm(instance.Attributes, 
							instance.BaseType, instance.SchemaObject, instance.IsCct, instance.ComplexTypeName);
						// The extension dialog gets the CCT flag and allows new attributes; the
						// restriction dialog below gets neither.
						newUIFrm.Button_New_Enabled = true;

						newUIFrm.ShowDialog();
						if (value != null && value is SchemaAttributeCollection)
						{
							if (((SchemaAttributeCollection)value).Count == 0)
								instance.OnPropertyGridRefresh(this);
						}
					}
					else if (context.Instance is SchemaSimpleContentRestriction_Impl)
					{
						SchemaSimpleContentRestriction_Impl instance = 
							(SchemaSimpleContentRestriction_Impl)context.Instance;
				
						Evnevia.Composer.Schema.Gui.Wizard.SchemaRestrictionAttributeForm newUIFrm =
							new Evnevia.Composer.Schema.Gui.Wizard.SchemaRestrictionAttributeForm(instance.Attributes, 
							instance.BaseType, instance.SchemaObject, instance.ComplexTypeName);
						newUIFrm.Button_New_Enabled = false;

						newUIFrm.ShowDialog();							
						if (value != null && value is SchemaAttributeCollection)
						{
							if (((SchemaAttributeCollection)value).Count == 0)
								instance.OnPropertyGridRefresh(this);
						}
					}				
				}

			}
			catch (Exception) {}
			

			return value;
		}
	}
	#region SchemaAttributeCollection Converter

	class SchemaAttributeCollectionConverter : 
		ExpandableObjectConverter 
	{
		public override object ConvertTo(ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture,
			object value, Type destType) 
		{
			if (destType == typeof(string) &&
				value is SchemaAttributeCollection) 
			{
				// Cast the value to an SchemaAttributeCollection type.
				SchemaAttributeCollection ac =
					(SchemaAttributeCollection)value;
				// For example, a collection of three attributes is shown as "(Multiple Records
				// [3])"; other conversions fall back to the expandable-object behaviour.
				return "(Multiple Records [" + ac.Count + "])";
			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}
	#endregion SchemaAttributeCollection Converter
}
