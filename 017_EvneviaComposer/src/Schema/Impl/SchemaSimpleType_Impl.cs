/*
 * Wraps an XmlSchemaSimpleType so that a Windows Forms property grid can edit it, and supplies the
 * grid's editors and converter. On construction the facets of the type's restriction content are
 * read into a RestrictionCollection. When that collection signals that an update has finished, the
 * facets are rebuilt from it and the schema is recompiled. GetProperties decides which properties
 * the grid sees: every one is wrapped read-only when IsReadOnly is set, and Restrictions is hidden
 * when there is no restriction content. The editor classes show a type-picker dialog for the base
 * type, a restriction dialog for the collection and a rich text drop-down for the description, and
 * the converter shows the collection as a count.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;

using Evnevia.Composer.Schema;
using Evnevia.Composer.Schema.Gui;
using Evnevia.Composer.Schema.Gui.Wizard;

namespace Evnevia.Composer.Schema.Impl
{
    /// <summary>
    /// Adapter between one XmlSchemaSimpleType and the property grid; the grid reaches it through
    /// the GetProperties override inherited from SchemaCustomTypeDescriptor.
    /// </summary>
    public class SchemaSimpleType_Impl : SchemaCustomTypeDescriptor, ISchemaSimpleType, ISchemaType
    {
        #region Constructors...

        /// <summary>
        /// Backing delegate for NameChanged; the Synchronized accessors lock on this instance, so
        /// concurrent add and remove calls do not lose handlers.
        /// </summary>
        private OnSchemaTypeNameChangeEventHandler EventSchemaTypeNameChange;
        public event OnSchemaTypeNameChangeEventHandler NameChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { EventSchemaTypeNameChange += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { EventSchemaTypeNameChange -= value; }
        }
        /// <summary>
        /// Editable mirror of the restriction facets, created inline so it exists even when the
        /// type has no restriction content; its OnFinishCollectionUpdate event drives the
        /// write-back into the schema.
        /// </summary>
        RestrictionCollection m_restrictions = new RestrictionCollection();
        XmlSchemaSimpleType m_simple_type = null;
        XmlSchema m_schema = null;
        /// <summary>
        /// Stays null when an existing type's content is not a restriction; then BaseType reads as
        /// null, Restrictions is hidden and no write-back handler is attached.
        /// </summary>
        XmlSchemaSimpleTypeRestriction m_restriction_base = null;
        /// <summary>
        /// Only changes what GetProperties and the editors' GetEditStyle return; the property
        /// setters themselves do not check it.
        /// </summary>
        bool m_ready_only = false;
        /// <summary>
        /// Wraps a type that already exists and does not add it to the schema; the handler is
        /// attached only after parseRestriction has filled the collection, so the adds made while
        /// loading happen before anything is subscribed.
        /// </summary>
        public SchemaSimpleType_Impl(XmlSchema schema, XmlSchemaSimpleType st)
        {
            m_simple_type = st;
            m_schema = schema;

            if (st.Content is XmlSchemaSimpleTypeRestriction)
            {
                m_restriction_base = (XmlSchemaSimpleTypeRestriction)st.Content;
                parseRestriction();
                m_restrictions.OnFinishCollectionUpdate += new
                    OnFinishCollectionUpdateEventHandler(OnFinishRestrictionUpdate);
            }
        }

        /// <summary>
        /// Creates a new named type and always adds it to the schema's items.
        /// </summary>
        public SchemaSimpleType_Impl(XmlSchema schema, string name)
        {
            init(schema, name, true);
        }

        public SchemaSimpleType_Impl(XmlSchema schema, string name, bool add_to_schema)
        {
            init(schema, name, add_to_schema);
        }

        /// <summary>
        /// Builds a fresh type whose content is an empty restriction with no base type, so Validate
        /// fails until BaseType is set; with add_to_schema false the type stays outside
        /// m_schema.Items and the caller must place it.
        /// </summary>
        void init(XmlSchema schema, string name, bool add_to_schema)
        {
            m_schema = schema;
            m_simple_type = new XmlSchemaSimpleType();
            m_simple_type.Name = name;
            if (add_to_schema)
                this.m_schema.Items.Add(m_simple_type);

            m_restriction_base = new XmlSchemaSimpleTypeRestriction();
            m_simple_type.Content = (XmlSchemaSimpleTypeContent)m_restriction_base;
            m_restrictions.OnFinishCollectionUpdate += new OnFinishCollectionUpdateEventHandler(OnFinishRestrictionUpdate);
        }

        /// <summary>
        /// Raises NameChanged with the given sender; does nothing when no handler is subscribed.
        /// </summary>
        void OnNameChanged(object sender)
        {
            if (EventSchemaTypeNameChange != null)
            {
                EventSchemaTypeNameChange(sender);
            }
        }

        /// <summary>
        /// Turns each facet into a SchemaRestriction_Impl whose RestrictionType is the XSD facet
        /// name and whose RestrictionValue is the facet's string value, keeping facet order; facet
        /// classes not listed are skipped. For example, facets minLength "1" then maxLength "10"
        /// become the entries ("minLength","1") and ("maxLength","10"). The type strings must match
        /// the cases in OnFinishRestrictionUpdate, or an entry will not survive a round trip.
        /// </summary>
        void parseRestriction()
        {
            for (int i = 0; i < m_restriction_base.Facets.Count; i++)
            {
                XmlSchemaObject facet = m_restriction_base.Facets[i];
                if (facet is XmlSchemaLengthFacet)
                {
                    XmlSchemaLengthFacet real_facet = ((XmlSchemaLengthFacet)facet);
                    SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
                    restriction.RestrictionType = "length";
                    restriction.RestrictionValue = real_facet.Value;
                    m_restrictions.Add(restriction);
                }
                else
                    if (facet is XmlSchemaMinLengthFacet)
                    {
                        XmlSchemaMinLengthFacet real_facet = ((XmlSchemaMinLengthFacet)facet);
                        SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
                        restriction.RestrictionType = "minLength";
                        restriction.RestrictionValue = real_facet.Value;
                        m_restrictions.Add(restriction);
                    }
                    else
                        if (facet is XmlSchemaMaxLengthFacet)
                        {
                            XmlSchemaMaxLengthFacet real_facet = ((XmlSchemaMaxLengthFacet)facet);
                            SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
                            restriction.RestrictionType = "maxLength";
                            restriction.RestrictionValue = real_facet.Value;
                            m_restrictions.Add(restriction);
                        }
                        else
                            if (facet is XmlSchemaPatternFacet)
                            {
                                XmlSchemaPatternFacet real_facet = ((XmlSchemaPatternFacet)facet);
                                SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
                                restriction.RestrictionType = "pattern";
                                restriction.RestrictionValue = real_facet.Value;
                                m_restrictions.Add(restriction);
                            }
                            else
                                if (facet is XmlSchemaEnumerationFacet)
                                {
                                    XmlSchemaEnumerationFacet real_facet = ((XmlSchemaEnumerationFacet)facet);
                                    SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
                                    restriction.RestrictionType = "enumeration";
                                    restriction.RestrictionValue = real_facet.Value;
                                    m_restrictions.Add(restriction);
                                }
                                else
                                    if (facet is XmlSchemaMaxInclusiveFacet)
                                    {
                                        XmlSchemaMaxInclusiveFacet real_facet = ((XmlSchemaMaxInclusiveFacet)facet);
                                        SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
                                        restriction.RestrictionType = "maxInclusive";
                                        restriction.RestrictionValue = real_facet.Value;
                                        m_restrictions.Add(restriction);
                                    }
                                    else
                                        if (facet is XmlSchemaMinInclusiveFacet)
                                        {
                                            XmlSchemaMinInclusiveFacet real_facet = ((XmlSchemaMinInclusiveFacet)facet);
                                            SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
                                            restriction.RestrictionType = "minInclusive";
                                            restriction.RestrictionValue = real_facet.Value;
                                            m_restrictions.Add(restriction);
                                        }
                                        else
                                            if (facet is XmlSchemaMaxExclusiveFacet)
                                            {
                                                XmlSchemaMaxExclusiveFacet real_facet = ((XmlSchemaMaxExclusiveFacet)facet);
                                                SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
                                                restriction.RestrictionType = "maxExclusive";
                                                restriction.RestrictionValue = real_facet.Value;
                                                m_restrictions.Add(restriction);
                                            }
                                            else
                                                if (facet is XmlSchemaMinExclusiveFacet)
                                                {
                                                    XmlSchemaMinExclusiveFacet real_facet = ((XmlSchemaMinExclusiveFacet)facet);
                                                    SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
                                                    restriction.RestrictionType = "minExclusive";
                                                    restriction.RestrictionValue = real_facet.Value;
                                                    m_restrictions.Add(restriction);
                                                }
                                                else
                                                    if (facet is XmlSchemaFractionDigitsFacet)
                                                    {
                                                        XmlSchemaFractionDigitsFacet real_facet = ((XmlSchemaFractionDigitsFacet)facet);
                                                        SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
                                                        restriction.RestrictionType = "fractionDigits";
                                                        restriction.RestrictionValue = real_facet.Value;
                                                        m_restrictions.Add(restriction);
                                                    }
                                                    else
                                                        if (facet is XmlSchemaTotalDigitsFacet)
                                                        {
                                                            XmlSchemaTotalDigitsFacet real_facet = ((XmlSchemaTotalDigitsFacet)facet);
                                                            SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
                                                            restriction.RestrictionType = "totalDigits";
                                                            restriction.RestrictionValue = real_facet.Value;
                                                            m_restrictions.Add(restriction);
                                                        }
                                                        else
                                                            if (facet is XmlSchemaWhiteSpaceFacet)
                                                            {
                                                                XmlSchemaWhiteSpaceFacet real_facet = ((XmlSchemaWhiteSpaceFacet)facet);
                                                                SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
                                                                restriction.RestrictionType = "whiteSpace";
                                                                restriction.RestrictionValue = real_facet.Value;
                                                                m_restrictions.Add(restriction);
                                                            }
            }
        }
        /// <summary>
        /// Rebuilds the facets entirely from the collection: clearing first means removed or edited
        /// entries replace the old facets instead of being appended to them. The switch is
        /// case-sensitive, and entries whose type string matches no case are silently dropped. For
        /// example, the entry ("maxLength","10") becomes an XmlSchemaMaxLengthFacet with Value
        /// "10". The schema is recompiled through SchemaCommon only after all facets are in place.
        /// </summary>
        void OnFinishRestrictionUpdate()
        {
            m_restriction_base.Facets.Clear();
            for (int i = 0; i < m_restrictions.Count; i++)
            {
                IRestriction restriction = m_restrictions[i];
                XmlSchemaFacet facet = null;
                switch (restriction.RestrictionType)
                {
                    case "fractionDigits": facet = new XmlSchemaFractionDigitsFacet(); break;
                    case "length": facet = new XmlSchemaLengthFacet(); break;
                    case "maxLength": facet = new XmlSchemaMaxLengthFacet(); break;
                    case "totalDigits": facet = new XmlSchemaTotalDigitsFacet(); break;
                    case "maxExclusive": facet = new XmlSchemaMaxExclusiveFacet(); break;
                    case "maxInclusive": facet = new XmlSchemaMaxInclusiveFacet(); break;
                    case "minExclusive": facet = new XmlSchemaMinExclusiveFacet(); break;
                    case "minInclusive": facet = new XmlSchemaMinInclusiveFacet(); break;
                    case "minLength": facet = new XmlSchemaMinLengthFacet(); break;
                    case "pattern": facet = new XmlSchemaPatternFacet(); break;
                    case "enumeration": facet = new XmlSchemaEnumerationFacet(); break;
                    case "whiteSpace": facet = new XmlSchemaWhiteSpaceFacet(); break;
                }
                if (facet != null)
                {
                    facet.Value = restriction.RestrictionValue;
                    m_restriction_base.Facets.Add(facet);
                }
            }
            SchemaCommon.SchemaCompileAndCollection(m_schema);
        }

        #endregion // Constructors...

        #region Fields...
        /// <summary>
        /// An id the helper reports as null or empty is stored as null, so the serialized schema
        /// carries no id attribute instead of an empty one.
        /// </summary>
        [CategoryAttribute("Optional")]
        public string Id
        {
            get { return m_simple_type.Id; }
            set
            {
                if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(value))
                    value = null;
                m_simple_type.Id = value;
            }
        }

        /// <summary>
        /// Reads and writes the restriction's base type name; BaseTypeUIEditor supplies the grid's
        /// picker.
        /// </summary>
        [CategoryAttribute("Mandatory")]
        [Editor(typeof(BaseTypeUIEditor),
                typeof(UITypeEditor))]
        public XmlQualifiedName BaseType
        {
            // Null when the content is not a restriction, which both Validate and the restriction
            // editor treat as "no base type".
            get
            {
                if (m_restriction_base != null)
                    return m_restriction_base.BaseTypeName;
                return null;
            }
            // Silently ignored when there is no restriction content to hold a base type.
            set
            {
                if (m_restriction_base != null)
                    m_restriction_base.BaseTypeName = value;
            }
        }

        /// <summary>
        /// Renaming recompiles the schema so that references resolve against the new name.
        /// </summary>
        [CategoryAttribute("Mandatory")]
        public string Name
        {
            get { return m_simple_type.Name; }
            set
            {
                // The new name is assigned before compiling and is kept even if compilation fails.
                m_simple_type.Name = value;

                // Compile errors are discarded by the do-nothing handler and exceptions are
                // swallowed, so NameChanged still fires after a rename that leaves the schema
                // invalid.
                try
                {
                    m_schema.Compile(SchemaCommon.getValidationEventHandlerDoNothing());
                }
                catch (Exception)
                {
                }
                OnNameChanged(this);
            }
        }

        /// <summary>
        /// Get-only; the editor changes this same collection object in place rather than replacing
        /// it.
        /// </summary>
        [CategoryAttribute("Mandatory")]
        [TypeConverter(typeof(RestrictionCollectionConverter))]
        [Editor(typeof(RestrictionCollectionUIEditor),
                typeof(UITypeEditor))]
        public RestrictionCollection Restrictions
        {
            get { return m_restrictions; }
        }

        [BrowsableAttribute(false)]
        public XmlSchemaSimpleType SchemaSimpleTypeObject
        {
            get { return m_simple_type; }
        }

        [BrowsableAttribute(false)]
        public XmlSchema SchemaObject
        {
            get { return m_schema; }
        }

        /// <summary>
        /// Not shown in the grid; set from outside to lock the whole object in GetProperties and in
        /// the editors.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool IsReadOnly
        {
            get { return m_ready_only; }
            set { m_ready_only = value; }
        }

        /// <summary>
        /// Stored on the simple type through SchemaCommon; DescriptionUIEditor edits it in a
        /// drop-down.
        /// </summary>
        [Editor(typeof(DescriptionUIEditor), typeof(UITypeEditor))]
        [CategoryAttribute("Optional")]
        public string Description
        {
            get { return SchemaCommon.GetDescription(m_simple_type); }
            set { SchemaCommon.SetDescription(m_simple_type, value); }
        }

        /// <summary>
        /// Only checks that a base type is set; a null or empty qualified name throws a generic
        /// Exception carrying the resource message, and facets are not checked.
        /// </summary>
        public void Validate()
        {
            if (this.BaseType == null || this.BaseType.IsEmpty)
                throw new Exception(Evnevia.Resources.ResourceHelper.GetMessage("E-2503"));
        }

        /// <summary>
        /// Builds the property list the grid displays for this object.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection propDesCol = new PropertyDescriptorCollection(null);

            // Passing true for noCustomTypeDesc makes TypeDescriptor reflect over the members
            // instead of calling back into this override, which would otherwise recurse.
            PropertyDescriptorCollection baseProps =
                TypeDescriptor.GetProperties(this, attributes, true);

            foreach (PropertyDescriptor baseProp in baseProps)
            {
                // When read-only, every property is wrapped, including Restrictions even if there
                // is no restriction content.
                if (IsReadOnly == true)
                {
                    ReadOnlyProperty readOnlyProp =
                         new ReadOnlyProperty(baseProp, IsReadOnly);
                    propDesCol.Add(readOnlyProp);
                }
                else
                    if (baseProp.DisplayName.Equals("Restrictions") == true)
                    {
                        if (m_restriction_base != null)
                            propDesCol.Add(baseProp);
                    }
                    else
                        propDesCol.Add(baseProp);
            }
            return propDesCol;
        }
        #endregion // Fields...
    }

    #region Type Editors...
    /// <summary>
    /// Shows the base-type picker as a modal dialog, or turns it off for read-only types and for
    /// simple content extensions where IsCct is set.
    /// </summary>
    public class BaseTypeUIEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(
               ITypeDescriptorContext context)
        {
            // Modal is the default, so instances of any other type still get the dialog.
            UITypeEditorEditStyle ueEditorReturnValue = UITypeEditorEditStyle.Modal;

            if (context.Instance is SchemaSimpleType_Impl)
            {
                SchemaSimpleType_Impl stype = (SchemaSimpleType_Impl)context.Instance;
                if (stype.IsReadOnly)
                    ueEditorReturnValue = UITypeEditorEditStyle.None;
                else
                    ueEditorReturnValue = UITypeEditorEditStyle.Modal;
            }
            else
                if (context.Instance is SchemaSimpleContentExtension_Impl)
                {
                    SchemaSimpleContentExtension_Impl scontent = (SchemaSimpleContentExtension_Impl)context.Instance;
                    if (scontent.IsCct)
                        ueEditorReturnValue = UITypeEditorEditStyle.None;
                    else
                        ueEditorReturnValue = UITypeEditorEditStyle.Modal;
                }
            return ueEditorReturnValue;
        }

        /// <summary>
        /// Shows a schema type picker and returns the chosen XmlQualifiedName, or the unchanged
        /// value when nothing is selected or an exception occurs; exceptions are reported in a
        /// message box.
        /// </summary>
        public override object EditValue(
               ITypeDescriptorContext context,
               IServiceProvider provider,
               object value)
        {
            try
            {
                IWindowsFormsEditorService editorService =
                        (IWindowsFormsEditorService)provider.GetService(
                           typeof(IWindowsFormsEditorService));

                // The editor service is only used to check that a grid host is present; the form
                // is shown with ShowDialog, not through the service.
                if (editorService != null)
                    if (context.Instance is SchemaSimpleType_Impl)
                    {
                        SchemaSimpleType_Impl sst = (SchemaSimpleType_Impl)context.Instance;
                        // The type's own name in the schema's target namespace is excluded from
                        // the tree, so a type named Code cannot be picked as the base of Code
                        // itself.
                        XmlQualifiedName exclude_type = new XmlQualifiedName(sst.Name, sst.SchemaObject.TargetNamespace);

                        SelectTypeTreeNode tree = SchemaTypeHelper.GetSchemaTypeNames(sst.SchemaObject,
                            SchemaTypeHelper.SIMPLE_W3C_TYPE,
                            exclude_type);

                        SchemaTypeForm form = new SchemaTypeForm(sst.SchemaObject, tree, (XmlQualifiedName)value);
                        form.ShowDialog();

                        if (form.IsItemSelected)
                            return form.SelectedType;
                    }
                    else
                        if (context.Instance is ISchemaSimpleContent)
                        {
                            // Simple content may derive from both simple and complex schema types,
                            // and nothing is excluded from the tree.
                            int filter = SchemaTypeHelper.SIMPLE_TYPE | SchemaTypeHelper.COMPLEX_TYPE;
                            ISchemaContent sc = (ISchemaContent)context.Instance;
                            SelectTypeTreeNode tree = SchemaTypeHelper.GetSchemaTypeNames(sc.SchemaObject,
                                filter, null);

                            SchemaTypeForm form = new SchemaTypeForm(sc.SchemaObject, tree, (XmlQualifiedName)value);
                            form.ShowDialog();

                            if (form.IsItemSelected)
                                return form.SelectedType;
                        }
            }
            catch (Exception ex)
            {
                MessageBoxComponent.MsgBox.Show(Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
            }
            return value;
        }
    }

    /// <summary>
    /// Editor for the Restrictions collection, used for simple types and for simple content
    /// restrictions.
    /// </summary>
    public class RestrictionCollectionUIEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(
               ITypeDescriptorContext context)
        {
            // Turned off only for simple types that are read-only or whose collection is null;
            // instances of any other type always get the modal dialog.
            UITypeEditorEditStyle ueEditorStyle = UITypeEditorEditStyle.Modal;
            if (context.Instance is SchemaSimpleType_Impl)
            {
                SchemaSimpleType_Impl sst = (SchemaSimpleType_Impl)context.Instance;
                if (sst.IsReadOnly || sst.Restrictions == null)
                    ueEditorStyle = UITypeEditorEditStyle.None;
                else
                    ueEditorStyle = UITypeEditorEditStyle.Modal;
            }
            return ueEditorStyle;
        }

        /// <summary>
        /// Opens the restriction dialog on the collection itself, so edits change it in place and
        /// the same object is returned; saving to the schema depends on the collection raising
        /// OnFinishCollectionUpdate, which the owning type subscribes to. Any exception is
        /// swallowed silently and the value is returned unchanged.
        /// </summary>
        public override object EditValue(
               ITypeDescriptorContext context,
               IServiceProvider provider,
               object value)
        {
            try
            {
                IWindowsFormsEditorService editorService =
                        (IWindowsFormsEditorService)provider.GetService(
                           typeof(IWindowsFormsEditorService));

                if (editorService != null)
                    if (context.Instance is SchemaSimpleType_Impl)
                    {
                        SchemaSimpleType_Impl sst = (SchemaSimpleType_Impl)context.Instance;
                        // Facets depend on the base type, so the dialog is refused with a warning
                        // until one is chosen.
                        if (sst.BaseType == null || sst.BaseType.IsEmpty)
                        {
                            MessageBoxComponent.MsgBox.Show(Evnevia.Resources.ResourceHelper.GetMessage("E-2520"),
                              MessageBoxComponent.DialogType.Warning);
                        }
                        else
                        {
                            RestrictionCollection rc = (RestrictionCollection)value;
                            SchemaRestrictionForm form = new SchemaRestrictionForm(rc);
                            form.ShowDialog();

                            if (form.IsItemSelected)
                            {
                            }
                        }
                    }
                    else
                        if (context.Instance is SchemaSimpleContentRestriction_Impl)
                        {
                            SchemaSimpleContentRestriction_Impl sscr = (SchemaSimpleContentRestriction_Impl)context.Instance;
                            if (sscr.BaseType == null || sscr.BaseType.IsEmpty)
                            {
                                MessageBoxComponent.MsgBox.Show(Evnevia.Resources.ResourceHelper.GetMessage("E-2520"),
                                    MessageBoxComponent.DialogType.Warning);
                            }
                            else
                            {
                                RestrictionCollection rc = (RestrictionCollection)value;
                                SchemaRestrictionForm form = new SchemaRestrictionForm(rc);
                                form.ShowDialog();

                                if (form.IsItemSelected)
                                {
                                }
                                // When the content restriction's collection is empty after
                                // editing, its property grid is asked to refresh.
                                if (value != null)
                                    if (value is RestrictionCollection)
                                        if (((RestrictionCollection)value).Count == 0)
                                            sscr.OnPropertyGridRefresh(this);
                            }
                        }
                        else
                        {
                            // For any other instance the dialog opens without a base-type check.
                            RestrictionCollection rc = (RestrictionCollection)value;
                            SchemaRestrictionForm form = new SchemaRestrictionForm(rc);
                            form.ShowDialog();

                            if (form.IsItemSelected)
                            {
                            }
                        }
            }
            catch (Exception)
            {
            }
            
            return value;
        }
    }
    /// <summary>
    /// Lets the grid expand the collection and shows it collapsed as a count, for example
    /// "(Multiple Records [3])" for three entries.
    /// </summary>
    class RestrictionCollectionConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context,
               System.Globalization.CultureInfo culture,
               object value,
               Type destType)
        {
            if (destType == typeof(string) && value is RestrictionCollection)
            {
                RestrictionCollection col = (RestrictionCollection)value;
                return "(Multiple Records [" + col.Count + "])";
            }
            // Other conversions, and values that are not a RestrictionCollection, fall through to
            // the base converter.
            return base.ConvertTo(context, culture, value, destType);
        }
    }
    /// <summary>
    /// Edits the description in a rich text box shown as a drop-down beneath the grid cell.
    /// </summary>
    public class DescriptionUIEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// DropDownControl blocks until the drop-down closes, after which the box's text becomes
        /// the new value; a value that is not a string, including null, is returned unchanged
        /// without showing the box.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            try
            {
                IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(
                        typeof(IWindowsFormsEditorService));
                if (editorService != null)
                {
                    if (value is string)
                    {
                        System.Windows.Forms.RichTextBox tbx = new System.Windows.Forms.RichTextBox();
                        tbx.Text = value as string;
                        editorService.DropDownControl(tbx);
                        return tbx.Text;
                    }
                }
            }
            catch (Exception)
            {
            }
            return value;
        }
    }
    #endregion // Type Editors...
}
