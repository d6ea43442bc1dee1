/*
 * Wraps one XmlSchemaElement for editing in a property grid. Its type takes one of three mutually
 * exclusive forms: inline content (ElementContent), a named type (Type) or a reference to another
 * element (Reference). Each setter clears the other forms on the underlying element and raises
 * events so owners can veto or react. The wrapper for inline content is kept in m_content
 * alongside the element's own SchemaType. Validate checks the chosen form against the schema, and
 * GetProperties trims and locks the properties the grid shows according to IsComplexType and
 * IsReadOnly.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.ComponentModel;

using Common;
using Evnevia.Composer.Schema.Gui.Wizard;
using Evnevia.Composer.Schema.Gui;
using System.Windows.Forms;
using System.Drawing.Design;
using log4net;
using Evnevia.Resources;
using MessageBoxComponent;
using Common.ExceptionHelper;




namespace Evnevia.Composer.Schema.Impl
{
    public class SchemaElement_Impl : SchemaCustomTypeDescriptor, ISchemaElement
        
    {
        /// <summary>
        /// NameChanged fires after a rename and recompile. BeforeChangeContent and BeforeChangeType
        /// return false to cancel a change. AfterChangeType fires after a Type change, and
        /// PropertyGridRefresh asks the grid to redraw after new inline content is set.
        /// </summary>
        public event OnSchemaTypeNameChangeEventHandler NameChanged;
        public event OnBeforeChangeContentEventHandler BeforeChangeContent;
        public event OnBeforeChangeTypeEventHandler BeforeChangeType;
        public event OnAfterChangeTypeEventHandler AfterChangeType;
        public event OnPropertyGridRefreshEventHandler PropertyGridRefresh;


        #region member variables
        private XmlSchemaElement m_element;
        /// <summary>
        /// Wrapper for the inline anonymous type; it is null when the element uses Type or
        /// Reference, or has no type yet.
        /// </summary>
        ISchemaType m_content = null;
        private XmlSchema m_schema;
        private bool m_ready_only = false;

        /// <summary>
        /// True for elements loaded from a complex type's sequence; only elements with this flag
        /// show MinOccurs and MaxOccurs.
        /// </summary>
        private bool m_complex_type=false;

        #endregion

        #region constructor


        public SchemaElement_Impl(XmlSchema schema, string name)
        {


            m_element = new XmlSchemaElement();
            m_element.Name = name;
            m_schema = schema;
            m_schema.Items.Add(m_element);
            parseContent();
        }

        /// <summary>
        /// Creates a local element and appends it to the given group's Items instead of the
        /// schema's. The name-only constructors start with no type, so parseContent finds nothing
        /// to wrap.
        /// </summary>
        public SchemaElement_Impl(XmlSchema schema, XmlSchemaGroupBase parent, string name)
        {


            m_element = new XmlSchemaElement();
            m_element.Name = name;
            m_schema = schema;
            parent.Items.Add(m_element);
            parseContent();
        }

        public SchemaElement_Impl(XmlSchema schema, XmlSchemaElement elm)
        {
            m_element = elm;
            m_schema = schema;
            parseContent();
        }

        #endregion

        #region method implementations


        private void OnNameChanged(object sender)
        {
            if (NameChanged != null)
                NameChanged(sender);
        }

        /// <summary>
        /// Consulted only when a named Type is already set, since that is what new content would
        /// replace; a handler that returns false cancels the change. With several handlers, the
        /// delegate yields the last handler's result.
        /// </summary>
        private bool OnBeforeChangeContent(object sender)
        {
            bool b = true;
            if (!Type.IsEmpty)
                if (BeforeChangeContent != null)
                        b = BeforeChangeContent(this);
            return b;
        }

        /// <summary>
        /// Mirror of OnBeforeChangeContent: the veto is asked only when inline content exists.
        /// </summary>
        private bool OnBeforeChangeType(object sender)
        {
            bool b=true;
            if (ElementContent != null)
                if (BeforeChangeType != null)
                    b = BeforeChangeType(this);
            return b;
        }

        /// <summary>
        /// An inline type of any other kind, or none at all, leaves m_content as it was, which is
        /// null when this is called from a constructor.
        /// </summary>
        private void parseContent()
        {
            if (m_element.SchemaType != null)
            {
                if (m_element.SchemaType is XmlSchemaComplexType)
                {
                    m_content = new SchemaComplexType_Impl(m_schema, (XmlSchemaComplexType)m_element.SchemaType);
                }
                else if (m_element.SchemaType is XmlSchemaSimpleType)
                {
                    m_content = new SchemaSimpleType_Impl(m_schema, (XmlSchemaSimpleType)m_element.SchemaType);
                }
            }
        }

        #endregion

        #region ISchemaElement Members
        [Browsable(false)]
        public bool IsComplexType
        {
            get
            {
                return m_complex_type;
            }
            set
            {
                m_complex_type = value;
            }
        }


        [Browsable(false)]
        public bool IsReadOnly
        {
            set
            {
                m_ready_only = value;
            }
            get
            {
                return m_ready_only;
            }
        }

        [Category("Optional")]
        [Description("Max occurrence value ('unbounded' if no limit)")]
        [TypeConverter(typeof(MaxOccursConverter))]
        public string MaxOccurs
        {
            set
            {
                try
                {                    
                    // A null or empty string clears the attribute, so the XSD default of 1
                    // applies.
                    if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(value))
                        m_element.MaxOccursString = value;
                    else
                        m_element.MaxOccursString = null;
                }
                catch (Exception e)
                {
                    // If the element rejects the string, the user sees error E-2500 with the
                    // exception text and the attribute is cleared.
                    MsgBox.Show(String.Format("{0}\r\n{1}", ResourceHelper.GetMessage("E-2500"), ExceptionMessageHelper.PrepareTracingExceptionMessage(e)), DialogType.Error, "Error", false, MessageBoxButtons.OK);
                    m_element.MaxOccursString = null;
                }
            }

            get
            {
                return m_element.MaxOccursString;
            }
        }


        [Category("Optional")]
        [Description("Minimum occurrence value (>= 0)")]
        public string MinOccurs
        {
            set
            {
                // Same handling as MaxOccurs, with error E-2501 when the string is rejected.
                try
                {
                    if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(value))
                        m_element.MinOccursString = value;
                    else
                        m_element.MinOccursString = null;
                }
                catch (Exception e)
                {
                    MsgBox.Show(String.Format("{0}\r\n{1}", ResourceHelper.GetMessage("E-2501"), ExceptionMessageHelper.PrepareTracingExceptionMessage(e)), DialogType.Error, "Error", false, MessageBoxButtons.OK);
                    m_element.MinOccursString = null;
                }
            }
            get
            {
                return m_element.MinOccursString;
            }
        }

        [Category("Mandatory")]
        [Description("Set a Element Content Type. (mutually exclusive with 'Type', 'Reference')")]
        [TypeConverter(typeof(SchemaElementContentConverter))]
        public ISchemaType ElementContent
        {
            set
            {
                if (OnBeforeChangeContent(this))
                {
                    // The wrapper's own schema object becomes the element's inline type; any other
                    // value, including null, removes the inline type. Either way, the named type
                    // and the reference are reset, which keeps the three forms exclusive.
                    m_content = value;

                    if (value is SchemaSimpleType_Impl)
                        m_element.SchemaType = ((SchemaSimpleType_Impl)value).SchemaSimpleTypeObject;
                    else if (value is SchemaComplexType_Impl)
                        m_element.SchemaType = ((SchemaComplexType_Impl)value).SchemaComplexTypeObject;
                    else
                        m_element.SchemaType = null;

                    m_element.SchemaTypeName = new XmlQualifiedName();
                    m_element.RefName = new XmlQualifiedName();
                    if (PropertyGridRefresh != null)
                        PropertyGridRefresh(this);
                }
            }

            get
            {
                return m_content;
            }
        }


        [Category("Mandatory")]
        [Description("Set an existing Schema Type (Simple types, Complex types and primitive types.). (mutually exclusive with 'ElementContent', 'Reference')")]
        [Editor(typeof(BaseElementTypeUIEditor), typeof(UITypeEditor))]
        public XmlQualifiedName Type
        {
            set
            {
                // Setting a named type drops the inline type, its wrapper and any reference;
                // AfterChangeType then lets owners react once the change is made.
                if (OnBeforeChangeType(this))
                {
                    m_element.SchemaTypeName = value;
                    //reset Type and Reference
                    m_element.SchemaType = null;
                    m_content = null;
                    m_element.RefName = new XmlQualifiedName();
                    if (AfterChangeType != null)
                        AfterChangeType(this);
                }

            }

            get
            {
                return m_element.SchemaTypeName;
            }
        }

        [Browsable(false)]
        [Category("Mandatory")]
        [Description("Set a existing Element Type. (mutually exclusive with 'Type', 'ElementContent')")]
        [Editor(typeof(BaseElementReferenceTypeUIEditor), typeof(UITypeEditor))]
        public XmlQualifiedName Reference
        {
            // Has no veto and raises no events. Besides the type forms, it clears Name and
            // DefaultValue, since a reference element carries only the reference; the Name getter
            // then shows "Ref [target]".
            set
            {
                m_element.RefName = value;
                m_element.SchemaTypeName = new XmlQualifiedName();
                m_element.SchemaType = null;
                m_element.Name = null;
                m_element.DefaultValue = null;
                m_content = null;
            }
            get
            {
                return m_element.RefName;
            }
        }


        [Category("Mandatory")]
        [Description("Name of the element")]
        public string Name
        {
            set
            {
                // Renames are ignored while the element is a reference.
                if (m_element.RefName != null && m_element.RefName.Name != string.Empty)
                    return;
                m_element.Name = value;
                // The schema is recompiled before NameChanged fires, so listeners see the new name
                // compiled.
                SchemaCommon.SchemaCompileAndCollection(m_schema);
                OnNameChanged(this);               
            }
            get
            {
                // A reference with no Name is shown as "Ref [" plus the referenced local name, for
                // example "Ref [Address]" for a reference to Address.
                if (m_element.Name == null && m_element.RefName != null && m_element.RefName.Name != string.Empty)
                {
                    return "Ref [" + m_element.RefName.Name+"]";
                }
                else
                    return m_element.Name;
            }
        }

        [Category("Optional")]
        [Description("the default value of the element if its content is a simple type or content of the element is textOnly")]
        public string DefaultValue
        {
            get
            {
                return m_element.DefaultValue;
            }
            set
            {
                // Defaults are accepted only when the element's type is simple (see
                // HasDefaultValue); otherwise error E-2530 is shown and the value is left
                // unchanged.
                if (HasDefaultValue())
                    m_element.DefaultValue = value;
                else
                    MsgBox.Show(ResourceHelper.GetMessage("E-2530"), DialogType.Error, "Error", false, MessageBoxButtons.OK);

            }
        }

        [Browsable(false)]
        public XmlSchemaElement SchemaElementObject
        {
            get
            {
                return m_element;
            }
        }


        [Browsable(false)]
        public XmlSchema SchemaObject
        {
            get
            {
                return m_schema;
            }
        }
        [Category("Optional")]
        [Editor(typeof(DescriptionUIEditor), typeof(UITypeEditor))]

        public string Description
        {
            get
            {
                return SchemaCommon.GetDescription(m_element);
            }
            set
            {
                SchemaCommon.SetDescription(m_element, value);
            }
        }


        #endregion
        


        /// <summary>
        /// Without inline content, the element needs a Type or a Reference (else E-2515). A Type
        /// must exist in the schema as a complex, simple or element type (E-2528), and it is
        /// checked in preference to a Reference, which must name an element (E-2529). With simple
        /// or complex inline content, neither Reference (E-2516) nor Type (E-2517) may be set, and
        /// the content validates itself. Every failure is thrown as an exception.
        /// </summary>
        public void Validate()
        {
            if (ElementContent == null)
            {
                if (Reference == null || Reference.IsEmpty)
                    if (Type == null || Type.IsEmpty)
                        throw new Exception(ResourceHelper.GetMessage("E-2515"));

                if (!Type.IsEmpty)
                {
                    if (!SchemaTypeHelper.ExistsInSchema(SchemaObject, Type, SchemaTypeHelper.COMPLEX_TYPE | SchemaTypeHelper.SIMPLE_TYPE | SchemaTypeHelper.ELEMENT_TYPE))
                        throw new Exception(ResourceHelper.GetFormattedMessage("E-2528", new object[] { Type.ToString() }));

                }
                else if (!Reference.IsEmpty)
                {
                    if (!SchemaTypeHelper.ExistsInSchema(SchemaObject, Reference, SchemaTypeHelper.ELEMENT_TYPE))
                        throw new Exception(ResourceHelper.GetFormattedMessage("E-2529", new object[] { Reference.ToString() }));
                }

            }
            else
                if ((ElementContent is ISchemaSimpleType || ElementContent is ISchemaComplexType))
                {
                    if (Reference != null && !Reference.IsEmpty)
                        throw new Exception(ResourceHelper.GetMessage("E-2516"));

                    if (Type != null && !Type.IsEmpty)
                        throw new Exception(ResourceHelper.GetMessage("E-2517"));

                    ElementContent.Validate();

                }
        }


        /// <summary>
        /// Acts only when this element has complex inline content, whose Content must be a
        /// SchemaDefaultComplexContent_Impl or the cast throws; otherwise nothing changes and false
        /// is returned.
        /// </summary>
        public bool AddSimpleType(SchemaSimpleType_Impl st, string name)
        {
            bool b = false;
            if (m_content is SchemaComplexType_Impl)
            {
                SchemaComplexType_Impl scc = (SchemaComplexType_Impl)m_content;
                SchemaDefaultComplexContent_Impl inner_dcc = (SchemaDefaultComplexContent_Impl)scc.Content;
                SchemaElement_Impl ee = new SchemaElement_Impl(m_schema, inner_dcc.Parent, name);
                inner_dcc.Elements.Add(ee);
                // The global simple type is taken out of the schema and its name cleared, which
                // turns it into the child's anonymous inline type.
                m_schema.Items.Remove(st.SchemaSimpleTypeObject);
                st.SchemaSimpleTypeObject.Name = null;
                ee.SchemaElementObject.SchemaType = st.SchemaSimpleTypeObject;
                // Writes the other instance's private field directly, so the ElementContent
                // setter, with its veto and refresh events, is bypassed.
                ee.m_content = st;
                b = true;
            }
            return b;
        }


        /// <summary>
        /// Same steps as AddSimpleType, for a complex type: the global type is moved inline into a
        /// new child element called name. False is returned, with nothing changed, unless this
        /// element has complex inline content.
        /// </summary>
        public bool AddComplexType(SchemaComplexType_Impl st, string name)
        {

            bool b = false;
            if (m_content is SchemaComplexType_Impl)
            {
                SchemaComplexType_Impl scc = (SchemaComplexType_Impl)m_content;
                SchemaDefaultComplexContent_Impl inner_dcc = (SchemaDefaultComplexContent_Impl)scc.Content;
                SchemaElement_Impl ee = new SchemaElement_Impl(m_schema, inner_dcc.Parent, name);
                inner_dcc.Elements.Add(ee);
                m_schema.Items.Remove(st.SchemaComplexTypeObject);
                st.SchemaComplexTypeObject.Name = null;
                ee.SchemaElementObject.SchemaType = st.SchemaComplexTypeObject;
                ee.m_content = st;
                b = true;
            }
            return b;        
        }

        /// <summary>
        /// True for inline simple content, or for a named Type that resolves in this schema to a
        /// simple type; complex content, references and unresolved names give false.
        /// </summary>
        private bool HasDefaultValue()
        {
            bool b = false;
            if (ElementContent is SchemaSimpleType_Impl)
                b = true;
            else if (ElementContent == null)
            {
                if (Type != null && !Type.IsEmpty)
                {
                    XmlSchemaObject o = GetSchemaObject(Type);
                    if (o is XmlSchemaSimpleType)
                        b = true;
                }
            }
            return b;            
        }

        /// <summary>
        /// Looks the name up in the compiled SchemaTypes first. If it is absent, as before a
        /// compile, it scans the schema's top-level simple types and compares each name qualified
        /// with the target namespace. Returns null when neither search finds it.
        /// </summary>
        private XmlSchemaObject GetSchemaObject(XmlQualifiedName name)
        {
            XmlSchemaObject o = null;

            if (SchemaObject.SchemaTypes.Contains(name))
                o = (XmlSchemaObject) SchemaObject.SchemaTypes[name];
            else
            {
                for (int i = 0; i < SchemaObject .Items.Count; i++)
                {
                    XmlSchemaObject so=SchemaObject.Items[i];
                    if (so is XmlSchemaSimpleType)
                    {
                        XmlSchemaSimpleType sst = (XmlSchemaSimpleType)so;
                        XmlQualifiedName n = new XmlQualifiedName(sst.Name, SchemaObject.TargetNamespace);
                        if (name == n)
                        {
                            o = sst;
                            break;
                        }
                    }
                }
            }
            return o;                            
        }

        /// <summary>
        /// Hides MinOccurs and MaxOccurs unless IsComplexType is set, and wraps every remaining
        /// descriptor in ReadOnlyProperty while IsReadOnly is true.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection collection = new PropertyDescriptorCollection(null);
            // Passing true for noCustomTypeDesc reads the reflected properties directly, so this
            // override does not call itself.
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(this, attributes, true))
            {
                bool ro=IsReadOnly;
                if (!IsComplexType && (p.Name.Equals("MaxOccurs") || p.Name.Equals("MinOccurs")))
                    continue;

                if (ro)
                {
                    ReadOnlyProperty r = new ReadOnlyProperty(p, ro);
                    collection.Add(r);
                }
                else collection.Add(p);
                
            }
            return collection;
        }


	}
}
