/*
 * Wraps an XmlSchemaAttribute as an object the property grid can edit, and keeps two ways of
 * typing it in step: a named type (SchemaTypeName), or an inline simple type whose restriction has
 * a base type and facets. The facets are mirrored in a RestrictionCollection. parseRestriction
 * fills that collection from existing facets at construction, and OnFinishRestrictionUpdate
 * rebuilds the facets from it and recompiles the schema whenever the collection reports an update.
 * The Type and BaseType setters switch between the two forms after asking the user to confirm, and
 * GetProperties wraps every property in ReadOnlyProperty when the attribute is marked CCT.
 */
using System.ComponentModel;
using System;
using Evnevia;
using Evnevia.AppSettingConfiguration;
using Common;
using Evnevia.Resources;
using Evnevia.Composer.Schema.Gui;
using Evnevia.Composer.Schema.Gui.Wizard;
using MessageBoxComponent;
using LanguageCaptionHelper;
using System.Xml.Schema;
using System.Xml;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Evnevia.Composer.Schema.Impl
{
    public class SchemaAttribute_Impl : SchemaCustomTypeDescriptor, ISchemaAttribute
    {
        /// <summary>
        /// The attribute being edited; Name, Type, Use and DefaultValue all read and write through
        /// it.
        /// </summary>
        private XmlSchemaAttribute m_attribute = null;
        /// <summary>
        /// Owning schema, recompiled after facet changes and handed to the type picker.
        /// </summary>
        private XmlSchema m_schema = null;
        /// <summary>
        /// Editable mirror of the restriction's facets. It is not reassigned in this class, so the
        /// grid and the restriction editor work on this one instance.
        /// </summary>
        private RestrictionCollection m_restrictions = new RestrictionCollection();
        private XmlSchemaSimpleType m_simple_type = null;
        /// <summary>
        /// Inline simple type and its restriction; both stay null while the attribute uses only a
        /// named type, and m_restriction_base is the node that receives rebuilt facets.
        /// </summary>
        private XmlSchemaSimpleTypeRestriction m_restriction_base = null;
        /// <summary>
        /// CCT flag; when true, GetProperties wraps every property in ReadOnlyProperty and both
        /// type editors return the None edit style.
        /// </summary>
        private Boolean m_cct = false;

        /// <summary>
        /// Creates a new attribute with the given name, no usage and no type; facets can be stored
        /// only after BaseType has created the inline restriction.
        /// </summary>
        public SchemaAttribute_Impl(XmlSchema schema, String name)
        {
            m_schema = schema;

            m_attribute = new XmlSchemaAttribute();
            m_attribute.Name = name;
            m_attribute.Use = XmlSchemaUse.None;

            // Subscribing lets edits made in the restriction editor flow back into the schema
            // facets.
            m_restrictions.OnFinishCollectionUpdate +=
                new OnFinishCollectionUpdateEventHandler(this.OnFinishRestrictionUpdate);
        }
        /// <summary>
        /// Wraps an existing attribute. If it carries an inline simple type defined by restriction,
        /// its facets are loaded into m_restrictions; simple types built by list or union leave the
        /// collection empty and m_restriction_base null.
        /// </summary>
        public SchemaAttribute_Impl(XmlSchema schema, XmlSchemaAttribute attr)
        {
            m_attribute = attr;
            m_schema = schema;

            if (attr.SchemaType != null)
            {
                m_simple_type = attr.SchemaType;
                if (m_simple_type.Content is XmlSchemaSimpleTypeRestriction)
                {
                    m_restriction_base = (XmlSchemaSimpleTypeRestriction)m_simple_type.Content;
                    this.parseRestriction();
                }
            }

            // The handler is attached only after parseRestriction has filled the collection, so
            // loading the existing facets cannot start a rebuild.
            m_restrictions.OnFinishCollectionUpdate +=
                new OnFinishCollectionUpdateEventHandler(this.OnFinishRestrictionUpdate);
        }
        /// <summary>
        /// Same as the two-argument constructor, but the CCT flag is set first so that each
        /// restriction item created by parseRestriction receives it.
        /// </summary>
        public SchemaAttribute_Impl(XmlSchema schema, XmlSchemaAttribute attr, Boolean cct)
        {
            IsCct = cct;

            m_attribute = attr;
            m_schema = schema;

            if (attr.SchemaType != null)
            {
                m_simple_type = attr.SchemaType;
                if (m_simple_type.Content is XmlSchemaSimpleTypeRestriction)
                {
                    m_restriction_base = (XmlSchemaSimpleTypeRestriction)m_simple_type.Content;
                    this.parseRestriction();
                }
            }

            m_restrictions.OnFinishCollectionUpdate +=
                new OnFinishCollectionUpdateEventHandler(this.OnFinishRestrictionUpdate);
        }

        [Browsable(false)]
        public XmlSchemaAttribute Attribute
        {
            get {return m_attribute;}
        }
        [Browsable(false)]
        public Boolean IsCct
        {
            get { return m_cct; }
            set { m_cct = value;}
        }
        [Category("Mandatory")]

        public String Name
        {
            get { return m_attribute.Name; }
            set { m_attribute.Name = value; }
        }
        /// <summary>
        /// Named type of the attribute. After confirmation, setting a non-empty name drops the
        /// inline simple type and clears its restrictions, so the attribute is typed by name alone.
        /// </summary>
        [Category("Mandatory")]
        [Editor(typeof(Evnevia.Composer.Schema.Impl.AttributeTypeUIEditor), typeof(UITypeEditor))]
        public XmlQualifiedName Type
        {
            get { return m_attribute.SchemaTypeName; }
            set
            {
                DialogResult ret = System.Windows.Forms.DialogResult.Yes;
                // The question is asked only when an inline restriction with a base type exists;
                // otherwise ret stays Yes and the change is applied without asking.
                if (m_restriction_base != null && m_restriction_base.BaseTypeName != null)
                {
                    AppConfigSetting settings = AppConfigSetting.GetInstance();
                    String msg = "If you change the base type, the content type will be lost. Do you want to apply the changed content?";
                    // When settings are available, the text is replaced by the localized message
                    // I-2540, with the English text given as the fallback argument.
                    if (settings != null)
                        msg = DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionTool.GetLangTextMSG(settings.LanguageCaptionDataTable,
                            settings.LanguageCode, settings.ApplicationName, "I-2540"), msg);
                    ret = MsgBox.Show(msg, DialogType.Question, "Alert", false, MessageBoxButtons.YesNo);
                }
                if (ret == System.Windows.Forms.DialogResult.Yes)
                {
                    m_attribute.SchemaTypeName = value;
                    // A null or empty name is stored but leaves any inline restriction in place.
                    // Example: picking xs:string removes the inline type and all its facets.
                    if (value != null && !value.IsEmpty)
                    {
                        m_restriction_base = null;
                        this.Restrictions.Clear();
                        m_attribute.SchemaType = null;
                    }
                }
            }
        }

        /// <summary>
        /// Base type of the inline restriction, or null while none exists. Setting it builds the
        /// simple type and restriction on first use and clears the named type, switching the
        /// attribute from a named type to an inline one.
        /// </summary>
        [Editor(typeof(Evnevia.Composer.Schema.Impl.AttributeTypeUIEditor), typeof(UITypeEditor))]
        [Category("SimpleType")]
        public XmlQualifiedName BaseType
        {
            get {
                if (m_restriction_base != null)
                    return m_restriction_base.BaseTypeName;
                else return null; 
            }
            set {
                DialogResult ret = System.Windows.Forms.DialogResult.Yes;
                // The question is asked whenever SchemaTypeName is not null, including when the
                // attribute already has an inline type.
                if (m_attribute.SchemaTypeName != null)
                {
                    AppConfigSetting settings = AppConfigSetting.GetInstance();
                    String msg = "If you change the base type, the content type will be lost. Do you want to apply the changed content?";
                    if (settings != null)
                        msg = DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionTool.GetLangTextMSG(settings.LanguageCaptionDataTable,
                            settings.LanguageCode, settings.ApplicationName, "I-2541"), msg);
                    ret = MsgBox.Show(msg, DialogType.Question, "Alert", false, MessageBoxButtons.YesNo);
                }
                if (ret == System.Windows.Forms.DialogResult.Yes)
                {
                    // The restriction and simple type are created once and then reused, so a later
                    // base-type change keeps the existing facets and m_restrictions.
                    if (m_restriction_base == null)
                    {
                        m_restriction_base = new XmlSchemaSimpleTypeRestriction();
                        m_simple_type = new System.Xml.Schema.XmlSchemaSimpleType();

                        m_attribute.SchemaType = m_simple_type;
                        m_attribute.SchemaType.Content= m_restriction_base;
                    }
                    // Clearing the named type keeps the attribute from carrying both a type name
                    // and an inline type.
                    m_attribute.SchemaTypeName = null;
                    if ( m_restriction_base != null)
                         m_restriction_base.BaseTypeName = value;
                }
            }
        }

        /// <summary>
        /// Facet list edited through AttributeRestrictionCollectionUIEditor; its update event
        /// drives OnFinishRestrictionUpdate.
        /// </summary>
        [Category("SimpleType")]
        [Editor(typeof(Evnevia.Composer.Schema.Impl.AttributeRestrictionCollectionUIEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(RestrictionCollectionConverter))]
        public RestrictionCollection Restrictions
        {
            get { return m_restrictions; }
        }

        /// <summary>
        /// Shown and parsed as text through XmlSchemaUseContentConverter, where None appears as an
        /// empty string.
        /// </summary>
        [Category("Optional")]
        [Description("Usage of the attribute")]
        [TypeConverter(typeof(XmlSchemaUseContentConverter))]
        public XmlSchemaUse Use
        {
            get { return this.m_attribute.Use; }
            set { m_attribute.Use = value; }
        }

        [Category("Optional")]
        public String DefaultValue
        {
            get { return m_attribute.DefaultValue; }
            set { m_attribute.DefaultValue = value; }
        }

        [Browsable(false)]
        public XmlSchemaAttribute SchemaAttributeObject
        {
            get { return m_attribute; }

        }

        [Browsable(false)]
        public XmlSchema SchemaObject
        {
            get { return m_schema; }
        }
        /// <summary>
        /// Throws E-2526 only when neither a named type nor a base type is set; either one alone
        /// passes.
        /// </summary>
        public void Validate()
        {
            if (this.Type == null || this.Type.IsEmpty)
                if (this.BaseType == null || this.BaseType.IsEmpty)
                    throw new Exception(ResourceHelper.GetMessage("E-2526"));
        }
        /// <summary>
        /// Rebuilds the restriction's facets from m_restrictions in list order, then recompiles the
        /// schema. It needs m_restriction_base to exist, and the restriction editor ensures this by
        /// opening its form only once BaseType is set. Example: items minLength=1, maxLength=10 and
        /// one unknown name give an XmlSchemaMinLengthFacet with Value 1 and an
        /// XmlSchemaMaxLengthFacet with Value 10; nothing is added for the third item.
        /// </summary>
        private void OnFinishRestrictionUpdate()
        {
            // Clearing first makes the facets an exact copy of the list, so removed items
            // disappear and kept ones are not doubled.
            this.m_restriction_base.Facets.Clear();
            for(Int32 i=0; i < m_restrictions.Count;i++)
            {
                IRestriction item = m_restrictions[i];
                XmlSchemaFacet xml_obj = null;

                switch(item.RestrictionType)
                {
                    case "fractionDigits": xml_obj =  new XmlSchemaFractionDigitsFacet(); break;
                    case "length": xml_obj =  new XmlSchemaLengthFacet(); break;
                    case "maxLength": xml_obj =  new XmlSchemaMaxLengthFacet(); break;
                    case "totalDigits": xml_obj =  new XmlSchemaTotalDigitsFacet(); break;
                    case "maxExclusive": xml_obj =  new XmlSchemaMaxExclusiveFacet(); break;
                    case "maxInclusive": xml_obj = new XmlSchemaMaxInclusiveFacet(); break;
                    case "minExclusive": xml_obj =  new XmlSchemaMinExclusiveFacet(); break;
                    case "minInclusive": xml_obj =  new XmlSchemaMinInclusiveFacet(); break;
                    case "minLength": xml_obj =  new XmlSchemaMinLengthFacet(); break;
                    case "pattern": xml_obj =  new XmlSchemaPatternFacet(); break;
                    case "enumeration": xml_obj =  new XmlSchemaEnumerationFacet(); break;
                    case "whiteSpace": xml_obj =  new XmlSchemaWhiteSpaceFacet(); break;
                    // Unknown restriction names give null, and no facet is added for them.
                    default: xml_obj = null; break;
                }

                if (xml_obj != null)
                {
                    xml_obj.Value = item.RestrictionValue;
                    this.m_restriction_base.Facets.Add(xml_obj);
                }
            }

            // Runs once per update, after every facet is in place.
            SchemaCommon.SchemaCompileAndCollection(m_schema);
        }

        /// <summary>
        /// Turns each facet of m_restriction_base into a SchemaRestriction_Impl whose
        /// RestrictionType is the XSD facet name and whose RestrictionValue is the facet's text,
        /// keeping facet order. It is the reverse of the mapping in OnFinishRestrictionUpdate.
        /// Facets of any type not listed are skipped, and items take the current IsCct value, so
        /// that flag must be set before this runs.
        /// </summary>
        private void parseRestriction()
        {
            for (int i = 0; i < m_restriction_base.Facets.Count; ++i)
            {
                XmlSchemaObject obj = m_restriction_base.Facets[i];

                if (obj is XmlSchemaLengthFacet)
                {
                    XmlSchemaLengthFacet element = (XmlSchemaLengthFacet)obj;
                    SchemaRestriction_Impl item = new SchemaRestriction_Impl(this.IsCct);

                    item.RestrictionType = "length";
                    item.RestrictionValue = element.Value;
                    this.m_restrictions.Add(item);

                }
                else if (obj is XmlSchemaMinLengthFacet)
                {
                    XmlSchemaMinLengthFacet element = (XmlSchemaMinLengthFacet)obj;
                    SchemaRestriction_Impl item = new SchemaRestriction_Impl(this.IsCct);

                    item.RestrictionType = "minLength";
                    item.RestrictionValue = element.Value;
                    this.m_restrictions.Add(item);

                }
                else if (obj is XmlSchemaMaxLengthFacet)
                {
                    XmlSchemaMaxLengthFacet element = (XmlSchemaMaxLengthFacet)obj;
                    SchemaRestriction_Impl item = new SchemaRestriction_Impl(this.IsCct);

                    item.RestrictionType = "maxLength";
                    item.RestrictionValue = element.Value;
                    this.m_restrictions.Add(item);

                }
                else if (obj is XmlSchemaPatternFacet)
                {
                    XmlSchemaPatternFacet element = (XmlSchemaPatternFacet)obj;
                    SchemaRestriction_Impl item = new SchemaRestriction_Impl(this.IsCct);

                    item.RestrictionType = "pattern";
                    item.RestrictionValue = element.Value;
                    this.m_restrictions.Add(item);

                }
                else if (obj is XmlSchemaEnumerationFacet)
                {
                    XmlSchemaEnumerationFacet element = (XmlSchemaEnumerationFacet)obj;
                    SchemaRestriction_Impl item = new SchemaRestriction_Impl(this.IsCct);

                    item.RestrictionType = "enumeration";
                    item.RestrictionValue = element.Value;
                    this.m_restrictions.Add(item);

                }
                else if (obj is XmlSchemaMaxInclusiveFacet)
                {
                    XmlSchemaMaxInclusiveFacet element = (XmlSchemaMaxInclusiveFacet)obj;
                    SchemaRestriction_Impl item = new SchemaRestriction_Impl(this.IsCct);

                    item.RestrictionType = "maxInclusive";
                    item.RestrictionValue = element.Value;
                    this.m_restrictions.Add(item);

                }
                else if (obj is XmlSchemaMinInclusiveFacet)
                {
                    XmlSchemaMinInclusiveFacet element = (XmlSchemaMinInclusiveFacet)obj;
                    SchemaRestriction_Impl item = new SchemaRestriction_Impl(this.IsCct);

                    item.RestrictionType = "minInclusive";
                    item.RestrictionValue = element.Value;
                    this.m_restrictions.Add(item);

                }
                else if (obj is XmlSchemaMaxExclusiveFacet)
                {
                    XmlSchemaMaxExclusiveFacet element = (XmlSchemaMaxExclusiveFacet)obj;
                    SchemaRestriction_Impl item = new SchemaRestriction_Impl(this.IsCct);

                    item.RestrictionType = "maxExclusive";
                    item.RestrictionValue = element.Value;
                    this.m_restrictions.Add(item);

                }
                else if (obj is XmlSchemaMinExclusiveFacet)
                {
                    XmlSchemaMinExclusiveFacet element = (XmlSchemaMinExclusiveFacet)obj;
                    SchemaRestriction_Impl item = new SchemaRestriction_Impl(this.IsCct);

                    item.RestrictionType = "minExclusive";
                    item.RestrictionValue = element.Value;
                    this.m_restrictions.Add(item);

                }
                else if (obj is XmlSchemaFractionDigitsFacet)
                {
                    XmlSchemaFractionDigitsFacet element = (XmlSchemaFractionDigitsFacet)obj;
                    SchemaRestriction_Impl item = new SchemaRestriction_Impl(this.IsCct);

                    item.RestrictionType = "fractionDigits";
                    item.RestrictionValue = element.Value;
                    this.m_restrictions.Add(item);

                }
                else if (obj is XmlSchemaTotalDigitsFacet)
                {
                    XmlSchemaTotalDigitsFacet element = (XmlSchemaTotalDigitsFacet)obj;
                    SchemaRestriction_Impl item = new SchemaRestriction_Impl(this.IsCct);

                    item.RestrictionType = "totalDigits";
                    item.RestrictionValue = element.Value;
                    this.m_restrictions.Add(item);

                }
                else if (obj is XmlSchemaWhiteSpaceFacet)
                {
                    XmlSchemaWhiteSpaceFacet element = (XmlSchemaWhiteSpaceFacet)obj;
                    SchemaRestriction_Impl item = new SchemaRestriction_Impl(this.IsCct);

                    item.RestrictionType = "whiteSpace";
                    item.RestrictionValue = element.Value;
                    this.m_restrictions.Add(item);

                }
            }
        }

        /// <summary>
        /// Builds the property list the grid shows. Passing true as the last argument makes
        /// TypeDescriptor skip custom type descriptors and reflect the class directly, which keeps
        /// it from calling back into this override.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection properties = new PropertyDescriptorCollection(null);

            foreach (PropertyDescriptor oProperty in
                TypeDescriptor.GetProperties(this, attributes, true))
            {
                // For CCT attributes each descriptor is wrapped in ReadOnlyProperty with true;
                // other attributes get the reflected descriptors unchanged.
                if (IsCct)
                {
                    ReadOnlyProperty roProp = new ReadOnlyProperty(oProperty, true);

                    properties.Add(roProp);
                }
                else properties.Add(oProperty);
            }
            return properties;
        }

    }
}
