/*
 * Represents a complex type whose content is an xs:choice of elements, and exposes the choice's
 * elements as an editable SchemaElementCollection in the property grid. The collection is built
 * either from the choice's existing element items or, for a new type, starts empty beside a fresh
 * choice set as the particle. After each collection update, FinishElementUpdate rewrites the
 * choice's element items from the collection and recompiles the schema. Property-grid refresh
 * requests are relayed to subscribers through a single stored delegate.
 */
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Drawing.Design;
using System.Xml.XPath;
using System.Collections;
using Evnevia.Resources;

namespace Evnevia.Composer.Schema.Impl
{
    public class SchemaChoiceComplexContent_Impl : ISchemaDefaultComplexContent
    {
        private XmlSchema m_schema = null;
        private XmlSchemaComplexType m_complex_type = null;
        private SchemaElementCollection m_elements = new SchemaElementCollection();
        private XmlSchemaChoice m_choice = null;
        private OnPropertyGridRefreshEventHandler m_handler = null;

        /// <summary>
        /// Replaces whatever particle the complex type had with a new empty choice.
        /// </summary>
        public SchemaChoiceComplexContent_Impl(XmlSchema schema, XmlSchemaComplexType ct)
        {
            m_schema = schema;
            m_complex_type = ct;

            m_choice = new XmlSchemaChoice();
            m_complex_type.Particle = m_choice;

            m_elements.OnFinishCollectionUpdate +=
                new OnFinishCollectionUpdateEventHandler(this.FinishElementUpdate);
        }
        public SchemaChoiceComplexContent_Impl(XmlSchema schema, XmlSchemaComplexType ct, XmlSchemaChoice choice)
        {
            m_schema = schema;
            m_complex_type = ct;
            m_choice = choice;

            // Only element items are wrapped; other particles stay in the choice but are not shown
            // in Elements.
            for (Int32 i = 0; i < choice.Items.Count; ++i)
            {
                if (choice.Items[i] is XmlSchemaElement)
                {
                    XmlSchemaElement obj = ((XmlSchemaElement)choice.Items[i]);
                    SchemaElement_Impl element = new SchemaElement_Impl(m_schema, obj);

                    element.IsComplexType = true;
                    m_elements.Add(element);

                }
            }
            m_elements.OnFinishCollectionUpdate +=
                new OnFinishCollectionUpdateEventHandler(this.FinishElementUpdate);
        }


        /// <summary>
        /// Reconciles the choice with the edited list. Duplicate names are rejected with E-2531
        /// before anything changes; then every element item is removed from the choice and the
        /// list's elements are appended in order, while unnamed elements are neither checked nor
        /// rejected. Example: the list a, b, a throws on the second a and leaves the choice as it
        /// was; the list b, a leaves the choice's non-element items first, followed by b and then
        /// a.
        /// </summary>
        public void FinishElementUpdate()
        {
            Int32 i = 0;

            // check names before the choice is changed
            Hashtable htbl_check = new Hashtable();
            for (i = 0; i < m_elements.Count; ++i)
            {
                String name = m_elements[i].SchemaElementObject.Name;
                if (name != null)
                {
                    if (htbl_check.ContainsKey(name))
                        throw new Exception(
							ResourceHelper.GetFormattedMessage("E-2531", new Object[] { name }) );
                    htbl_check.Add(name, "");
                }
            }

            // remove
            ArrayList items = new ArrayList();
            // Element items are gathered first and removed in a second loop, since removing while
            // walking the list by index would skip entries.
            for (i = 0; i < m_choice.Items.Count; ++i)
                if (m_choice.Items[i] is XmlSchemaElement)
                    items.Add(m_choice.Items[i]);

            for (i = 0; i < items.Count; ++i)
                m_choice.Items.Remove((XmlSchemaElement)items[i]);

            // insert
            Hashtable htbl_prop = new Hashtable();

            // Duplicate names were already rejected above, before the choice was changed.
            for (i = 0; i < m_elements.Count; ++i)
            {
                XmlSchemaElement item = m_elements[i].SchemaElementObject;

                if (item.Name != null)
                {
                    if (htbl_prop.ContainsKey(item.Name))
                        throw new Exception(
							ResourceHelper.GetFormattedMessage("E-2531", new Object[] { item.Name }) );

                    htbl_prop.Add(item.Name, "");
                }
                    // Each element is added, named or not.
                    m_choice.Items.Add(item);
            }
            SchemaCommon.SchemaCompileAndCollection(m_schema);
        }

        [Browsable(false)]
        public XmlSchemaGroupBase Parent 
        {
            get {return m_choice;} 
        }
        [Editor(typeof(SchemaElementCollectionUIEditor),typeof(UITypeEditor))]
        [Category("Mandatory")]
        [TypeConverter(typeof(SchemaElementCollectionConverter))]
        public SchemaElementCollection Elements 
        {
           get{ return m_elements;} 
        }
        [Editor(typeof(Evnevia.Composer.Schema.Impl.DescriptionUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Mandatory")]
        public String Description
        {
            get { return SchemaCommon.GetDescription(m_choice); }
            set { SchemaCommon.SetDescription(m_choice, value); }
        }

        [Browsable(false)]
        public XmlSchema SchemaObject 
        {
            get {return m_schema;} 
        }
        [Browsable( false)]
        public String ComplexTypeName
        {
            get { return m_complex_type.Name; }
        }

        /// <summary>
        /// Handlers are combined into m_handler, the same delegate that PropertyGridRefresh reads
        /// and can overwrite, so assigning that property replaces every subscriber.
        /// </summary>
        public event OnPropertyGridRefreshEventHandler propertyGridRefresh
        {
            add
            {
                m_handler = (OnPropertyGridRefreshEventHandler)
                    Delegate.Combine(m_handler, value);
            }
            remove
            {
                m_handler = (OnPropertyGridRefreshEventHandler)
                    Delegate.Remove(m_handler, value);
            }
        }
        [Browsable(false)]
        public OnPropertyGridRefreshEventHandler PropertyGridRefresh
        {
            get { return m_handler; }
            set { m_handler = value; }
        }

        /// <summary>
        /// Validates the elements in list order; a throw from any element stops the rest.
        /// </summary>
        public void Validate()
        {
            for (Int32 i = 0; i < m_elements.Count; ++i)
                m_elements[i].Validate();
        }
        /// <summary>
        /// Invokes the combined handlers with sender, and does nothing when none are attached.
        /// </summary>
        public void OnPropertyGridRefresh(Object sender)
        {
            if (m_handler != null)
                m_handler(sender);

        }
    }
}
