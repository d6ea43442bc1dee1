/*
 * Presents the xs:sequence of a complex type as an editable collection of element wrappers. The
 * collection is the working copy. When it reports that an edit has finished, FinishElementUpdate
 * checks the names for duplicates, rewrites the sequence's element items to match the collection,
 * and recompiles the schema. Requests from editors to refresh the property grid are forwarded
 * through the PropertyGridRefresh event.
 */
using System;
using System.Xml.Schema;
using System.ComponentModel;        
using Common;
using Evnevia.Resources;
using log4net;
using Evnevia.Composer.Schema.Gui;
using Evnevia.Composer.Schema.Gui.Wizard;
using System.Collections;
using System.Drawing.Design;

namespace Evnevia.Composer.Schema.Impl
{
    public class SchemaDefaultComplexContent_Impl : ISchemaDefaultComplexContent
    {
        public event OnPropertyGridRefreshEventHandler propertyGridRefresh;

        private XmlSchema m_schema;
        private XmlSchemaComplexType m_complex_type;
        private XmlSchemaSequence m_seq;
        private SchemaElementCollection m_elements = new SchemaElementCollection();

        /// <summary>
        /// Starts a new, empty sequence and installs it as the complex type's particle, replacing
        /// whatever particle it had.
        /// </summary>
        public SchemaDefaultComplexContent_Impl(XmlSchema schema, XmlSchemaComplexType ct)
        {
            m_schema = schema;
            m_complex_type = ct;
            m_seq = new XmlSchemaSequence();
            m_complex_type.Particle = m_seq;
            m_elements.OnFinishCollectionUpdate += new OnFinishCollectionUpdateEventHandler(FinishElementUpdate);
        }

        /// <summary>
        /// Wraps an existing sequence without touching the complex type's particle. Each
        /// XmlSchemaElement item gets a wrapper flagged as a complex-type member, which makes its
        /// occurrence properties visible; other particles are left out of the collection.
        /// </summary>
        public SchemaDefaultComplexContent_Impl(XmlSchema schema, XmlSchemaComplexType ct, XmlSchemaSequence seq)
        {
            m_schema = schema;
            m_complex_type = ct;
            m_seq = seq;

            for (int i = 0; i < seq.Items.Count; i++)
                if (seq.Items[i] is XmlSchemaElement)
                {
                    XmlSchemaElement elm = (XmlSchemaElement)seq.Items[i];
                    SchemaElement_Impl ee = new SchemaElement_Impl(m_schema, elm);
                    ee.IsComplexType = true;
                    m_elements.Add(ee);
                }
            // The handler is attached only after loading, so the Add calls above cannot reach
            // FinishElementUpdate.
            m_elements.OnFinishCollectionUpdate += new OnFinishCollectionUpdateEventHandler(FinishElementUpdate);
        }


        /// <summary>
        /// Non-element items of the sequence survive the rebuild, but the collection's elements are
        /// appended after them: items [e1, any, e2] with collection [e2, e3] become [any, e2, e3].
        /// </summary>
        public void FinishElementUpdate()
        {
            int i = 0;
            ArrayList al = new ArrayList();


            Hashtable ht = new Hashtable();

            i = 0;
            while (i < m_elements.Count)
            {
                XmlSchemaElement elm = m_elements[i].SchemaElementObject;
                string o = elm.Name;
                // Unnamed elements, such as references whose Name the Reference setter cleared,
                // are not checked for duplicates.
                if (o != null)
                {
                    if (ht.ContainsKey(o))
                    {
                        // Throwing here, before the sequence is touched, leaves it as it was.
                        throw new Exception(ResourceHelper.GetFormattedMessage("E-2531", new object[] { elm.Name }));
                    }
                    ht.Add(o, "");
                }
                i++;
            }

            i = 0;
            // Items to drop are gathered first and removed afterwards, because removing inside
            // this loop would shift the indices being walked.
            while (i < m_seq.Items.Count)
            {
                if (m_seq.Items[i] is XmlSchemaElement)
                    al.Add(m_seq.Items[i]);
                i++;
            }
            for (i = 0; i < al.Count; i++)
                m_seq.Items.Remove((XmlSchemaElement)al[i]);


            for (i = 0; i < m_elements.Count; i++)
                m_seq.Items.Add(m_elements[i].SchemaElementObject);
            SchemaCommon.SchemaCompileAndCollection(m_schema);
        }


        #region ISchemaDefaultComplexContent Members

        [Browsable(false)]
        public XmlSchemaGroupBase Parent
        {
            get
            {
                return m_seq;
            }
        }

        [Category("Mandatory")]
        [TypeConverter(typeof(SchemaElementCollectionConverter))]
        [Editor(typeof(SchemaElementCollectionUIEditor), typeof(UITypeEditor))]
        public SchemaElementCollection Elements
        {
            get
            {
                return m_elements;
            }
            // Assignments are ignored: editors change the returned collection in place, so the
            // instance held here stays the one in use.
            set
            {
                //no action
            }
        }

        #endregion

        #region ISchemaContent Members

        [Browsable(false)]
        public XmlSchema SchemaObject
        {
            get
            {
                return m_schema;
            }
        }
        [Browsable(false)]
        public string ComplexTypeName
        {
            get
            {
                return m_complex_type.Name;                
            }
        }

        #endregion

        #region ISchemaPropertyDescriptor Members
        [Browsable(false)]
        public OnPropertyGridRefreshEventHandler PropertyGridRefresh
        {
            get
            {
                return propertyGridRefresh;
            }
            set
            {
                propertyGridRefresh = value;
            }
        }

        #endregion

        /// <summary>
        /// Stops at the first element whose Validate throws; later elements are not checked.
        /// </summary>
        public void Validate()
        {

            for (int i = 0; i < m_elements.Count; i++)
            {
                m_elements[i].Validate();                
            }
        }
        

        

        #region ISchemaContent Members

        /// <summary>
        /// The collection editor calls this when the element list becomes empty.
        /// </summary>
        public void OnPropertyGridRefresh(object sender)
        {
            if (propertyGridRefresh != null)
                propertyGridRefresh(sender);
        }
        #endregion
    }
}
