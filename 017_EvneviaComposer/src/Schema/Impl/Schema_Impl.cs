/*
 * Wraps an XmlSchema so that its top-level settings can be edited in a property grid, with the
 * simple properties reading and writing the schema directly. The constructor copies the schema's
 * namespace declarations, imports and includes into three editable collections, finds its
 * annotation, and then subscribes to each collection's finish-update event. When a collection
 * signals an update, the matching handler rebuilds that part of the schema from the collection;
 * the import and include rebuilds then raise OnFinishSchemaUpdate. Changing the default namespace,
 * directly or through TargetNamespace, also rewrites qualified type names in top-level elements
 * and complex types that used the previous default namespace. Dispose detaches the three handlers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Evnevia.Composer.Schema;
using Evnevia.Composer.Schema.Gui;
using Evnevia.Composer.Schema.Gui.Wizard;
using MessageBoxComponent;
using Evnevia.UI;

namespace Evnevia.Composer.Schema.Impl
{
    /// <summary>
    /// This class is the schema implementation of .NET XML Instance
    ///  used for the XMLComposer _3
    /// </summary>
    [DefaultPropertyAttribute("TargetNamespace")]
    public class Schema_Impl : ISchema, IDisposable
    {
        /// <summary>
        /// Stored as passed in and changed in place, so every edit made here is visible through any
        /// other reference to the same schema, including SchemaObject.
        /// </summary>
        private XmlSchema m_schema;

        /// <summary>
        /// Editable mirror of m_schema.Namespaces, in which the display prefix "[Default]" stands
        /// for the empty prefix; changes reach the schema only when OnFinishNamespaceUpdate
        /// rebuilds the declarations from it.
        /// </summary>
        private NamespaceCollection m_ns_collection = null;
        /// <summary>
        /// Mirror of the XmlSchemaImport entries in m_schema.Includes; OnFinishImportUpdate writes
        /// it back when the collection reports an update.
        /// </summary>
        private SchemaImportCollection m_import_collection = null;
        /// <summary>
        /// Mirror of the XmlSchemaInclude entries in m_schema.Includes; OnFinishIncludeUpdate
        /// writes it back when the collection reports an update.
        /// </summary>
        private SchemaIncludeCollection m_include_collection = null;

        /// <summary>
        /// Used only as a holder for the schema's annotation so that the SchemaCommon description
        /// helpers can read and write it; the holder itself is never added to the schema, only its
        /// Annotation is.
        /// </summary>
        XmlSchemaAnnotated annotated = new XmlSchemaAnnotated();
        /// <summary>
        /// The event handler to be raised when finishing the schema update
        /// </summary>
        public event OnFinishSchemaUpdateEventHandler OnFinishSchemaUpdate;

        /// <summary>
        /// Set in the finally block of Dispose, so a second call does not try to detach the
        /// handlers again.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Constructor to a new default schema
        /// </summary>
        /// <param name="schema"></param>
        /// <param name="isNew"></param>
        public Schema_Impl(XmlSchema schema, bool isNew)
        {
            m_schema = schema;

            m_ns_collection = new NamespaceCollection();

            m_import_collection = new SchemaImportCollection();

            m_include_collection = new SchemaIncludeCollection();

            #region "Filling the components"

            XmlSerializerNamespaces ns = m_schema.Namespaces;
            // Snapshot of the declared prefix and namespace pairs; each one becomes exactly one
            // collection entry below.
            XmlQualifiedName[] qname_list = ns.ToArray();

            int i = 0;
            bool has_xs = false;

            for (i = 0; i < qname_list.Length; i++)
            {
                // An empty prefix is the default namespace, which the collection stores under the
                // display prefix "[Default]"; OnFinishNamespaceUpdate and ChangeDefaultNamespace
                // both look for that exact text.
                if (qname_list[i].Name.Length == 0)
                {	
					SchemaNamespaceSimple_Impl ns_simple = new SchemaNamespaceSimple_Impl("[Default]", qname_list[i].Namespace);
					m_ns_collection.Add(ns_simple);
                }
                else if (qname_list[i].Name == "xs")
                {
					// The xs entry is stored with the standard XML Schema namespace, not with
					// whatever namespace the schema declared for that prefix.
					SchemaNamespaceSimple_Impl ns_simple = new SchemaNamespaceSimple_Impl("xs", "http://www.w3.org/2001/XMLSchema");
					m_ns_collection.Add(ns_simple);
                    has_xs = true;
                }
                else
                {
                    SchemaNamespace_Impl  ns_impl = new SchemaNamespace_Impl(qname_list[i].Name, qname_list[i].Namespace);
					m_ns_collection.Add(ns_impl);
                }
            }

            // Ensures the collection holds an xs entry even when the schema declared none, so a
            // rebuild from the collection always declares the prefix.
            if (!has_xs)
            {
				SchemaNamespaceSimple_Impl ns_simple = new SchemaNamespaceSimple_Impl("xs", "http://www.w3.org/2001/XMLSchema");
				m_ns_collection.Add(ns_simple);
            }

            // For a new schema the collection is written straight back, so m_schema gains the
            // added xs declaration at once; an existing schema keeps its declarations until the
            // collection itself reports a change. The handler is not yet subscribed here, so it is
            // called directly.
            if (isNew)
                this.OnFinishNamespaceUpdate();

            // Sorts the schema's external references by type into the import and include
            // collections; entries that are neither imports nor includes are not copied into
            // either collection.
            for (i = 0; i < m_schema.Includes.Count; i++)
            {
                if (m_schema.Includes[i] is XmlSchemaImport )
                {
                    XmlSchemaImport import = (XmlSchemaImport)m_schema.Includes[i];

                    SchemaImport_Impl impl = new SchemaImport_Impl(import);

                    m_import_collection.Add(impl);
                }
                else if (m_schema.Includes[i] is XmlSchemaInclude)
                {
                    XmlSchemaInclude include = (XmlSchemaInclude)m_schema.Includes[i];

                    SchemaInclude_Impl impl = new SchemaInclude_Impl(include);

                    m_include_collection.Add(impl);
                }
            }

            //=== GET Annotation
            if ((m_schema.Items != null) && (m_schema.Items.Count > 0))
            {
                XmlSchemaObject nSObj;
                XmlSchemaObjectEnumerator enumerator = m_schema.Items.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    nSObj = enumerator.Current;
                    // The loop does not stop at the first match, so if the schema holds several
                    // annotations the last one found is the one edited through Description.
                    if (nSObj is XmlSchemaAnnotation)
                        annotated.Annotation = (XmlSchemaAnnotation)nSObj;
                }
            }

            #endregion
            //=== enable the commit change handler for individual changes to this object...
            m_ns_collection.OnFinishCollectionUpdate += new OnFinishCollectionUpdateEventHandler(OnFinishNamespaceUpdate);
            // Subscribing only after the collections are filled means none of the rebuild handlers
            // can run during construction.
            m_import_collection.OnFinishCollectionUpdate += new OnFinishCollectionUpdateEventHandler(OnFinishImportUpdate);
            m_include_collection.OnFinishCollectionUpdate += new OnFinishCollectionUpdateEventHandler(OnFinishIncludeUpdate);
        }

        /// <summary>
        /// The finish of the schema update call
        /// </summary>
        public void FinishSchemaUpdate()
        {
            // Raised only when a listener is attached; the import and include rebuilds call this
            // once Includes has been rebuilt.
            if (this.OnFinishSchemaUpdate != null) 
                this.OnFinishSchemaUpdate();
        }

        /// <summary>
        /// Detaches the collection update handlers
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // Any exception thrown while detaching is swallowed, and the finally block still marks
            // the object as disposed.
            try
            {
                if (!this.disposedValue)
                {
                    if (disposing)
                    {
                        // Each removal builds a new delegate for the same method on this instance,
                        // which matches and removes the one added in the constructor.
                        if (m_ns_collection != null)
                            m_ns_collection.OnFinishCollectionUpdate -= new OnFinishCollectionUpdateEventHandler(OnFinishNamespaceUpdate);
                        if (m_import_collection != null)
                            m_import_collection.OnFinishCollectionUpdate -= new OnFinishCollectionUpdateEventHandler(OnFinishImportUpdate);
                        if (m_include_collection != null)
                            m_include_collection.OnFinishCollectionUpdate -= new OnFinishCollectionUpdateEventHandler(OnFinishIncludeUpdate);
                    }
                }
            }
            catch { }
            finally
            {
                // Marked disposed whether or not detaching succeeded.
                this.disposedValue = true;
                if (disposing)
                {
                    GC.SuppressFinalize(this);
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// Mandatory, e.g. WDD1, UDD1
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Mandatory")]
        [System.ComponentModel.Description("Mandatory; For example: 'WDD1', 'UDD1'")]
        public string TargetNamespace
        {
            get
            {
                return this.m_schema.TargetNamespace;
            }
            // The default namespace is rewritten first, so the check below finds value whenever a
            // "[Default]" entry exists. Example: with [Default] set to a, setting b renames that
            // entry to b, retargets type names from a to b, finds b and stores it. With no
            // [Default] entry and no entry already set to b, the warning is shown instead.
            set
            {
                //=== step 1
                //=== change the targetname space namespace from default to namespace		
                ChangeDefaultNamespace(value);
                //=== step 2
                //=== the targetnamespace should equal to one of the namespaces
                bool is_found = false;

                for (int i = 0; i < m_ns_collection.Count; i++)
                {
                    if (m_ns_collection[i].Namespace.Equals(value))
                    {
                        is_found = true;
                        break;
                    }
                }

                if (!is_found)
                {
                    #region Msg using System.Windows.Forms.DialogResult.showMessageBox
                    Evnevia.AppSettingConfiguration.AppConfigSetting aSetting = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();
                    string defaultMsgText = "One of the namespaces must equal to the TargetNamespace!";
                    // The warning text is looked up by message code in the language caption table
                    // when app settings are available, with defaultMsgText passed as the fallback.
                    if (aSetting != null) defaultMsgText = Common.DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(
                                                                                                                                aSetting.LanguageCaptionDataTable, aSetting.LanguageCode, 
                                                                                                                                aSetting.ApplicationName, "E-2535"), defaultMsgText);
                    // Reaching this branch means no "[Default]" entry existed, so step 1 changed
                    // nothing and m_schema.TargetNamespace keeps its previous value.
                    MessageBoxComponent.MsgBox.Show(defaultMsgText, DialogType.Warning, "Validation", false);
                    #endregion
                }
                else
                    m_schema.TargetNamespace = value;

            }
        }

        /// <summary>
        /// Optional
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Optional")]
        public string Version
        {
            get
            {
                return this.m_schema.Version;
            }
            set
            {
                // Passed straight through to the schema with no checks.
                this.m_schema.Version = value;
            }
        }

        /// <summary>
        /// The id of the schema
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Optional")]
        public string Id
        {
            get
            {
                return this.m_schema.Id;
            }
            set
            {
                // Values the helper reports as null or empty are stored as null, so no empty id
                // value is kept on the schema.
                if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(value)) value = null;
                this.m_schema.Id = value;
            }
        }

        /// <summary>
        /// The namespace collection
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Optional")]
        [System.ComponentModel.TypeConverter(typeof(NamespaceCollectionConverter))]
        [System.ComponentModel.Editor(typeof(NamespaceCollectionUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public NamespaceCollection Namespace
        {
            get
            {
                // Returns the live collection; its grid display and editor come from the
                // attributes above, and its edits reach the schema only through its finish-update
                // event.
                return this.m_ns_collection;
            }
        }

        /// <summary>
        /// The schema import collection
        /// </summary>
        [System.ComponentModel.Editor(typeof(SchemaImportCollectionUIEditor), typeof(UITypeEditor))]
        [System.ComponentModel.CategoryAttribute("Optional")]
        [System.ComponentModel.TypeConverterAttribute(typeof(SchemaImportCollectionConverter))]
        public SchemaImportCollection Import
        {
            get
            {
                // The import editor form receives this same collection, so its edits reach
                // m_schema.Includes only when the collection raises its finish-update event.
                return m_import_collection;
            }
        }

        /// <summary>
        /// The schema include collection
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Optional")]
        [System.ComponentModel.Editor(typeof(SchemaIncludeCollectionUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.TypeConverterAttribute(typeof(SchemaIncludeCollectionConverter))]
        public SchemaIncludeCollection Include
        {
            get
            {
                // The include editor form receives this same collection, and edits reach
                // m_schema.Includes through OnFinishIncludeUpdate.
                return m_include_collection;
            }
        }

        /// <summary>
        /// The attribute form default
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Optional")]
        public XmlSchemaForm AttributeFormDefault
        {
            get
            {
                return this.m_schema.AttributeFormDefault;
            }
            set
            {
                this.m_schema.AttributeFormDefault = value;
            }
        }

        /// <summary>
        /// The element form default
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Optional")]
        public XmlSchemaForm ElementFormDefault
        {
            get { return this.m_schema.ElementFormDefault; }
            set { this.m_schema.ElementFormDefault = value; }
        }

        /// <summary>
        /// The description from the annotation documentation
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Schema Description")]
        [Editor( typeof( DescriptionUIEditor ) , typeof( System.Drawing.Design.UITypeEditor ) )]
        public string Description
        {
            // Reads from the annotation found by the constructor, or from the one created on the
            // first set.
            get { return SchemaCommon.GetDescription( annotated ); }
            set {
                // The first edit on a schema that has no annotation creates one and adds it to the
                // schema items so it becomes part of the schema; later edits reuse the same
                // annotation.
                if (annotated.Annotation == null)
                {
                    annotated.Annotation = new XmlSchemaAnnotation();
                    if (m_schema.Items != null)
                        m_schema.Items.Add(annotated.Annotation);
                }
                SchemaCommon.SetDescription( annotated , value ); 
            }
        }

        /// <summary>
        /// The instance of the schema
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public XmlSchema SchemaObject
        {
            get
            {
                // Exposes the same instance given to the constructor; it is hidden from the grid
                // and passed to the import and include editor forms.
                return this.m_schema;
            }
        }

        /// <summary>
        /// Retargets type references from old_ns to new_ns inside one complex type. It covers the
        /// type names of its direct attributes and of elements placed directly in a sequence
        /// particle; other particle kinds are left unchanged.
        /// </summary>
        private void ChangeSchemaNamespaceComplexType(XmlSchemaComplexType elm, string old_ns, string new_ns)
        {
            int i = 0;

            //=== attribute
            for (i = 0; i < elm.Attributes.Count; i++)
            {
                // The attribute list can also hold attribute group references, which the as cast
                // turns into null so they are skipped.
                XmlSchemaAttribute attr = elm.Attributes[i] as XmlSchemaAttribute;
                if (attr != null && attr.SchemaTypeName != null)
                {
                    if (attr.SchemaTypeName.Namespace.Equals(old_ns))
                    {
                        // A new qualified name is built that keeps the local name, so {a}Code with
                        // old namespace a and new namespace b becomes {b}Code.
                        XmlQualifiedName name = new XmlQualifiedName(attr.SchemaTypeName.Name, new_ns);
                        attr.SchemaTypeName = name; 
                    }
                }
            }

            //=== particle
            if (elm.Particle != null)
            {
                // Only a sequence particle is walked, and only elements directly inside it.
                if (elm.Particle is XmlSchemaSequence)
                {
                    XmlSchemaSequence seq = (XmlSchemaSequence)elm.Particle;

                    for (int j = 0; j < seq.Items.Count; j++)
                    {
                        if (seq.Items[j] is XmlSchemaElement)
                        {
                            // An element with an inline complex type leads back into
                            // ChangeSchemaNamespaceComplexType, so nested anonymous types are
                            // followed to any depth.
                            ChangeSchemaNamespaceElement((XmlSchemaElement)seq.Items[j], old_ns, new_ns);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An element either names its type or defines it inline. A named type in old_ns is
        /// retargeted, an inline complex type is walked, and an inline simple type is left
        /// unchanged.
        /// </summary>
        private void ChangeSchemaNamespaceElement(XmlSchemaElement elm, string old_ns, string new_ns)
        {
            if (elm.SchemaType == null)
            {
                if (elm.SchemaTypeName != null)
                {
                    if (elm.SchemaTypeName.Namespace.Equals(old_ns))
                    {
                        XmlQualifiedName name = new XmlQualifiedName(elm.SchemaTypeName.Name, new_ns);
                        elm.SchemaTypeName = name;
                    }
                }
            }
            else 
            {
                if (elm.SchemaType is XmlSchemaComplexType)
                {
                    ChangeSchemaNamespaceComplexType((XmlSchemaComplexType)elm.SchemaType, old_ns, new_ns);
                }
            }
        }

        /// <summary>
        /// Walks the top-level items; only complex types and elements are changed, and every other
        /// kind of item is passed over.
        /// </summary>
        private void ChangeSchemaNamespaceItems(string old_ns, string new_ns)
        {
            int i = 0;
            for (i = 0; i < m_schema.Items.Count; i++)
            {
                XmlSchemaObject item = (XmlSchemaObject)m_schema.Items[i];

                if (item is XmlSchemaComplexType)
                {
                    XmlSchemaComplexType complex = (XmlSchemaComplexType)item;
                    ChangeSchemaNamespaceComplexType(complex, old_ns, new_ns);
                }
                else if (item is XmlSchemaSimpleType)
                {
                    continue; //== Nothing to do here
                }
                else if (item is XmlSchemaElement)
                {
                    XmlSchemaElement elm = (XmlSchemaElement)item;
                    ChangeSchemaNamespaceElement(elm, old_ns, new_ns);
                }
                else if (item is XmlSchemaAttributeGroup)
                {
                    continue; // Nothing to do here
                }
                else if (item is XmlSchemaAttribute)
                {
                }
  
            }
        }

        /// <summary>
        /// Replaces m_schema.Namespaces with the collection's entries, mapping "[Default]" back to
        /// the empty prefix, and retargets type references from the previous default namespace to
        /// the new one.
        /// </summary>
        private void OnFinishNamespaceUpdate()
        {
            int i = 0;

            // The old default namespace must be read before the declarations are replaced. If none
            // was declared it stays empty, so only type references with an empty namespace are
            // retargeted.
            XmlQualifiedName[] qname_list = this.m_schema.Namespaces.ToArray();

            string default_ns = string.Empty;
            for (i = 0; i < qname_list.Length; i++)
            {
                if (qname_list[i].Name.Length == 0)
                {
                    default_ns = qname_list[i].Namespace;
                    break;
                }
            }

            // The declarations are rebuilt from scratch, so entries removed from the collection
            // disappear from the schema.
            this.m_schema.Namespaces = new XmlSerializerNamespaces();

            try
            {
                //=== re-add and save the namespace
                for (i = 0; i < this.m_ns_collection.Count; i++)
                {
                    string prefix = this.m_ns_collection[i].Prefix;

                    if (prefix.Equals("[Default]")) prefix = string.Empty;

                    this.m_schema.Namespaces.Add(prefix, this.m_ns_collection[i].Namespace);

                    // Example: with old default a and a "[Default]" entry now set to b, an element
                    // typed {a}Item becomes {b}Item.
                    if (prefix.Length == 0)
                    {
                        ChangeSchemaNamespaceItems(default_ns, this.m_ns_collection[i].Namespace);
                    }
                }
            }
            catch (Exception)
            {
                // On failure the snapshot declarations are added on top of any entries already
                // re-added before the exception; type names already retargeted stay changed.
                for (i = 0; i < qname_list.Length; i++)
                {
                    this.m_schema.Namespaces.Add(qname_list[i].Name, qname_list[i].Namespace);
                }
            }
        }

        /// <summary>
        /// Removes every XmlSchemaImport from Includes and then appends a fresh one for each
        /// collection entry, so includes stay where they were and the rebuilt imports follow them.
        /// </summary>
        private void OnFinishImportUpdate()
        {
            int i = 0;

            // Matches are gathered first and removed in a second pass, because removing while
            // indexing forward through the same list would skip entries.
            ArrayList rs = new ArrayList();
            for (i = 0; i < m_schema.Includes.Count; i++)
            {
                if (m_schema.Includes[i] is XmlSchemaImport)
                    rs.Add(m_schema.Includes[i]);
            }
            for (i = 0; i < rs.Count; i++)
            {
                m_schema.Includes.Remove((XmlSchemaImport)rs[i]);
            }

            //fill in again
            for (i = 0; i < this.m_import_collection.Count; i++)
            {
                // Each import is a new object with no loaded schema, carrying only the Id,
                // Namespace and SchemaLocation copied from the collection entry.
                XmlSchemaImport import = new XmlSchemaImport();
                import.Schema = null;
                import.Id = m_import_collection[i].Id;
                import.Namespace = m_import_collection[i].Namespace;
                import.SchemaLocation = m_import_collection[i].SchemaLocation;

                this.m_schema.Includes.Add(import);
            }

            // Listeners are notified only after Includes holds the rebuilt imports.
            this.FinishSchemaUpdate();
        }

        /// <summary>
        /// Same two-pass rebuild as OnFinishImportUpdate, but for XmlSchemaInclude entries, copying
        /// only Id and SchemaLocation from each collection entry.
        /// </summary>
        private void OnFinishIncludeUpdate()
        {
            int i = 0;

            ArrayList rs = new ArrayList();
            for (i = 0; i < m_schema.Includes.Count; i++)
            {
                if (m_schema.Includes[i] is XmlSchemaInclude)
                    rs.Add(m_schema.Includes[i]);
            }
            for (i = 0; i < rs.Count; i++)
            {
                m_schema.Includes.Remove((XmlSchemaInclude)rs[i]);
            }

            //fill in again
            for (i = 0; i < this.m_include_collection.Count; i++)
            {
                XmlSchemaInclude include = new XmlSchemaInclude();
                include.Schema = null;
                include.Id = m_include_collection[i].Id;
                include.SchemaLocation = m_include_collection[i].SchemaLocation;

                this.m_schema.Includes.Add(include);
            }

            // Listeners are notified only after Includes holds the rebuilt includes.
            this.FinishSchemaUpdate();
        }

        /// <summary>
        /// Sets the first "[Default]" entry to ns and, if such an entry exists, rebuilds the
        /// declarations. old_ns serves only as a found flag; the namespace used for retargeting is
        /// read from m_schema.Namespaces by OnFinishNamespaceUpdate. With no "[Default]" entry
        /// nothing changes.
        /// </summary>
        private void ChangeDefaultNamespace(string ns)
        {
            string old_ns = null;
            for (int i = 0; i < m_ns_collection.Count; i++)
            {
                if (m_ns_collection[i].Prefix.Equals("[Default]"))
                {
                    old_ns = m_ns_collection[i].Namespace;
                    m_ns_collection[i].Namespace = ns;
                    break;
                }
            }
            if (old_ns != null)
                OnFinishNamespaceUpdate();
        }

        /// <summary>
        /// Disposes of the instance
        /// </summary>
        public void Dispose()
        {
            // Passing true detaches the collection handlers and suppresses finalization.
            Dispose( true ); 
        }
    }

}
