/*
 * Builds Windows Forms tree nodes that show an XmlSchema's global simple types, complex types and
 * elements grouped by namespace, and answers lookup questions about those declarations. Callers
 * pass an OR of the bit flags below to choose which categories to include. GetSchemaTypeNames
 * gathers declarations into per-namespace Hashtables, first from schema.Items and then from the
 * compiled SchemaTypes and Elements tables. It sorts each group and nests an entry under a
 * file-name node when GetSchemaFileNameBySchemaType finds it in a direct import or include. It
 * then calls ClassifyElementTypeInComplexTypes to bold and move up the types that elements refer
 * to. The remaining builders create editor tree roots, and SetCategorizedNode and
 * SetSequentialNode bold the type nodes that element nodes point at.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using Evnevia.Composer.Schema.Gui;
using System.Resources;

namespace Evnevia.Composer.Schema.Impl {
    internal class SchemaTypeHelper {
        /// <summary>
        /// Category flags; each is a single distinct bit (1, 16, 256 and 4096), so flags combine
        /// with | and are tested with (type &amp; FLAG) &gt; 0 throughout this class.
        /// </summary>
        internal static int COMPLEX_TYPE = 0x001;
        internal static int SIMPLE_TYPE  = 0x010;
        internal static int ELEMENT_TYPE = 0x100;
        internal static int W3C_TYPE     = 0x1000;
        /// <summary>
        /// Ready-made combinations; for example, COMPLEX_W3C_TYPE is 0x1001, which requests complex
        /// types plus the built-in XSD names.
        /// </summary>
        internal static int COMPLEX_W3C_TYPE = COMPLEX_TYPE | W3C_TYPE; 
        internal static int SIMPLE_W3C_TYPE  = SIMPLE_TYPE | W3C_TYPE;
        /// <summary>
        /// ALL_TYPE is 0x1111 and sets all four category bits.
        /// </summary>
        internal static int ALL_TYPE     = COMPLEX_TYPE | SIMPLE_TYPE | ELEMENT_TYPE | W3C_TYPE; 
        
        /// <summary>
        /// Returns a "Types" root with a "Document", "Complex Types" and/or "Simple Types" child
        /// for each requested bit, each holding one node per namespace. Entries equal to
        /// currentType are left out. The result comes from three collection passes, an optional W3C
        /// step, three render loops and a final reordering pass.
        /// </summary>
        internal static SelectTypeTreeNode GetSchemaTypeNames(XmlSchema schema, int type, 
                                                              XmlQualifiedName currentType) {
            SelectTypeTreeNode root = null;
            SelectTypeTreeNode nodeForSimple = null;
            SelectTypeTreeNode nodeForComplex = null;
            SelectTypeTreeNode nodeForElement = null;
            
            root = new SelectTypeTreeNode("Types");
            // A category node exists only when its bit is set, so the later "!= null" checks on
            // these nodes both skip unrequested categories and guard against null.
            if((type & SIMPLE_TYPE) > 0)
                nodeForSimple = new SelectTypeTreeNode("Simple Types");
            if((type & COMPLEX_TYPE) > 0)
                nodeForComplex = new SelectTypeTreeNode("Complex Types");
            if((type & ELEMENT_TYPE) > 0)
                nodeForElement = new SelectTypeTreeNode("Document");
            // nodeForXXX is always non-null, so the branch that uses it runs for every element
            // whenever nodeForElement is null, that is, whenever ELEMENT_TYPE was not requested.
            SelectTypeTreeNode nodeForXXX = new SelectTypeTreeNode("Document");
            
            Hashtable hash_SimpleType = new Hashtable();
            Hashtable hash_ComplexType = new Hashtable();
            Hashtable hash_Element = new Hashtable();
            // Holds the elements that have no inline type, grouped by namespace, for
            // ClassifyElementTypeInComplexTypes. It is filled only when the Document category is
            // absent, so with ELEMENT_TYPE set that final pass finds it empty and does nothing.
            Hashtable hashX_Element = new Hashtable(255);
            
            // First pass over the declarations as written. It works even on an uncompiled schema,
            // where QualifiedName is still empty.
            XmlSchemaObjectEnumerator items = schema.Items.GetEnumerator();
            while(items.MoveNext()) {
                if(nodeForSimple != null && items.Current is XmlSchemaSimpleType) {
                    XmlSchemaSimpleType simpleType = (XmlSchemaSimpleType)items.Current;
                    XmlQualifiedName qname = simpleType.QualifiedName;
                    // An empty QualifiedName means the schema has not been compiled, so the key is
                    // rebuilt from Name and the schema's TargetNamespace. For example, Name
                    // "Price" with target "urn:a" gets the key "urn:a".
                    if(qname.IsEmpty)
                        qname = new XmlQualifiedName(simpleType.Name, 
                                                     schema.TargetNamespace);
                    
                    // Each Hashtable maps a namespace string to an ArrayList of schema objects;
                    // the first object for a namespace creates its list.
                    if (hash_SimpleType.Contains(qname.Namespace)) {
                        ArrayList _list = (ArrayList) hash_SimpleType[qname.Namespace];
                        _list.Add (simpleType); 
                    } else {
                        ArrayList _list = new ArrayList();
                        _list.Add (simpleType); 
                        hash_SimpleType.Add (qname.Namespace, _list);
                    }
                } else if(nodeForComplex != null && items.Current is XmlSchemaComplexType) {
                    XmlSchemaComplexType complexType = (XmlSchemaComplexType)items.Current;
                    XmlQualifiedName qname = complexType.QualifiedName;
                    if(qname.IsEmpty)
                        qname = new XmlQualifiedName(complexType.Name,
                                                     schema.TargetNamespace);

                    if (hash_ComplexType.Contains(qname.Namespace)) {
                        ArrayList _list = (ArrayList) hash_ComplexType[qname.Namespace];
                        _list.Add (complexType); 
                    } else {
                        ArrayList _list = new ArrayList();
                        _list.Add (complexType); 
                        hash_ComplexType.Add (qname.Namespace, _list);
                    }
                } else if(nodeForElement != null && items.Current is XmlSchemaElement) {
                    XmlSchemaElement element = (XmlSchemaElement)items.Current;
                    XmlQualifiedName qname = element.QualifiedName;
                    if(qname.IsEmpty)
                        qname = new XmlQualifiedName(element.Name,
                                                     schema.TargetNamespace);

                    if (hash_Element.Contains(qname.Namespace)) {
                        ArrayList _list = (ArrayList) hash_Element[qname.Namespace];
                        _list.Add (element); 
                    } else {
                        ArrayList _list = new ArrayList();
                        _list.Add (element); 
                        hash_Element.Add (qname.Namespace, _list);
                    }
                }
            }

            // Second pass over the compiled type table, which can hold entries not found in Items.
            // Unlike the first pass, it uses QualifiedName.Namespace with no fallback.
            IDictionaryEnumerator types = schema.SchemaTypes.GetEnumerator();
            while(types.MoveNext()) {
                if(nodeForSimple != null && types.Value is XmlSchemaSimpleType) {
                    XmlSchemaSimpleType simpleType = (XmlSchemaSimpleType)types.Value;
                    if (hash_SimpleType.Contains(simpleType.QualifiedName.Namespace)) {
                        ArrayList _list = (ArrayList)hash_SimpleType[simpleType.QualifiedName.Namespace];
                        // Skips objects the first pass already added, so a type that appears in
                        // both Items and SchemaTypes is listed once.
                        if (! _list.Contains (simpleType))
                            _list.Add (simpleType); 
                    } else {
                        ArrayList _list = new ArrayList();
                        _list.Add (simpleType); 
                        hash_SimpleType.Add (simpleType.QualifiedName.Namespace, _list);
                    }
                } else if(nodeForComplex != null && types.Value is XmlSchemaComplexType) {
                    XmlSchemaComplexType complexType = (XmlSchemaComplexType)types.Value;
                    if (hash_ComplexType.Contains(complexType.QualifiedName.Namespace)) {
                        ArrayList _list = (ArrayList)hash_ComplexType[complexType.QualifiedName.Namespace];
                        if (! _list.Contains (complexType))
                            _list.Add (complexType); 
                    } else {
                        ArrayList _list = new ArrayList();
                        _list.Add (complexType); 
                        hash_ComplexType.Add (complexType.QualifiedName.Namespace, _list);
                    }
                }
            }
            
            // Third pass over the compiled global elements, reusing the same enumerator variable.
            types = schema.Elements.GetEnumerator();
            while(types.MoveNext()) {
                if(nodeForElement != null && types.Value is XmlSchemaElement) {
                    XmlSchemaElement element = (XmlSchemaElement)types.Value;
                    if (hash_Element.Contains(element.QualifiedName.Namespace)) {
                        ArrayList _list = (ArrayList)hash_Element[element.QualifiedName.Namespace];
                        if (! _list.Contains (element))
                            _list.Add (element); 
                    } else {
                        ArrayList _list = new ArrayList();
                        _list.Add (element); 
                        hash_Element.Add (element.QualifiedName.Namespace, _list);
                    }
                } else if(nodeForXXX != null && types.Value is XmlSchemaElement) {
                    XmlSchemaElement element = (XmlSchemaElement)types.Value;
                    // Elements with an anonymous inline type are skipped, because only a named
                    // type reference can be matched to a type node later. Unlike the branch above,
                    // this branch does not check for duplicates.
                    if (element.SchemaType == null)
                        if (hashX_Element.Contains(element.QualifiedName.Namespace)) {
                            ArrayList _list = (ArrayList)hashX_Element[element.QualifiedName.Namespace];
                            _list.Add (element); 
                        } else {
                            ArrayList _list = new ArrayList();
                            _list.Add (element); 
                            hashX_Element.Add (element.QualifiedName.Namespace, _list);
                        }
                }
            }

            // Adds the built-in XSD type names as XmlQualifiedName values rather than schema
            // objects. They are shown only if SIMPLE_TYPE is also set, because rendering needs
            // nodeForSimple.
            if((type & W3C_TYPE) > 0) {
                string strNameSpace = "http://www.w3.org/2001/XMLSchema";
                String[] basicTypes = (new SchemaBasicTypes()).All;
                ArrayList list      = new ArrayList();
                for(int i=0; i<basicTypes.Length; i++)
		          	list.Add (new XmlQualifiedName(basicTypes[i], strNameSpace));
                // Hashtable.Add throws if the XSD namespace key is already present from the
                // earlier passes.
                hash_SimpleType.Add (strNameSpace, list);
            }
            
            // Renders the Document category. Namespace groups come out in Hashtable enumeration
            // order, and only the entries inside a group are sorted.
            if(nodeForElement != null && hash_Element.Count > 0) {
                foreach(string strNameSpace in hash_Element.Keys) {  
                    String tmpNameSpace = strNameSpace;  
                    // The empty namespace, meaning no target namespace, is labelled "[Current
                    // Schema]", but QName keeps the empty namespace.
                    if (tmpNameSpace.Length == 0) tmpNameSpace = "[Current Schema]";
                    SelectTypeTreeNode currentNameSpace = new SelectTypeTreeNode(tmpNameSpace);

                    ArrayList array = (ArrayList)hash_Element[strNameSpace];
                    XmlSchemaElement[] xse_array = new XmlSchemaElement[array.Count];
                    for (int i=0; i<array.Count;i++)
                        xse_array [i] = (XmlSchemaElement) array[i];
                    // EQComparator decides the order of the entries within the namespace.
                    Array.Sort (xse_array, new EQComparator());

                    for (int i=0; i<xse_array.Length; i++) { 
                        XmlQualifiedName xse_qn = xse_array[i].QualifiedName;
                        if (xse_qn.IsEmpty)
                            xse_qn = new XmlQualifiedName(xse_array[i].Name, schema.TargetNamespace);
                        SelectTypeTreeNode typeName= new SelectTypeTreeNode(xse_qn.Name);
                        typeName.QName = xse_qn;
                        typeName.ImageIndex = 3;
                        // Entries with an empty name, and the entry equal to currentType, are not
                        // added to the tree.
                        if(! typeName.QName.IsEmpty && typeName.QName != currentType) {
                            // If a direct import or include declares the entry, it is nested under
                            // a child named after that file. For example, an element in "urn:a"
                            // imported from "schemas/a.xsd" ends up under the "urn:a" node, then
                            // the "a.xsd" node.
                            String fileName = GetSchemaFileNameBySchemaType (schema, typeName.QName, ELEMENT_TYPE);
                            if (fileName != null) {
                                SelectTypeTreeNode parent = GetInsertedChildNode (currentNameSpace, fileName);
                                parent.Nodes.Add(typeName);
                            } else
                                currentNameSpace.Nodes.Add(typeName);
                        }
                    }
                    nodeForElement.Nodes.Add(currentNameSpace);
                }
            }
            
            // Renders the Simple Types category in the same way as the elements, with image index
            // 2.
            if(nodeForSimple != null && hash_SimpleType.Count > 0) {
                foreach(string strNameSpace in hash_SimpleType.Keys) { 
                    String tmpNameSpace = strNameSpace;  
                    if (tmpNameSpace.Length == 0) tmpNameSpace = "[Current Schema]";
                    SelectTypeTreeNode currentNameSpace = new SelectTypeTreeNode(tmpNameSpace); 

                    ArrayList array = (ArrayList) hash_SimpleType[strNameSpace];
                    XmlQualifiedName[] qname_array = new XmlQualifiedName[array.Count];
                    XmlSchemaSimpleType[] xsst_array = new XmlSchemaSimpleType[array.Count];  

                    // Each list holds at least one object because it was created with one, so
                    // array[0] is safe. Its runtime type tells the W3C list of XmlQualifiedName
                    // values apart from the lists of XmlSchemaSimpleType objects.
                    if (array[0] is XmlQualifiedName ) {
                        for (int i=0; i<array.Count;i++)
                            qname_array [i] = (XmlQualifiedName) array[i];
                        Array.Sort (qname_array, new EQComparator());
                        for(int i=0; i<qname_array.Length; i++) { 
                            SelectTypeTreeNode typeName= new SelectTypeTreeNode(qname_array[i].Name);
                            typeName.QName = qname_array[i];
                            typeName.ImageIndex = 2;
                            if(! typeName.QName.IsEmpty && typeName.QName != currentType) {
                                String fileName = GetSchemaFileNameBySchemaType (schema, typeName.QName, SIMPLE_TYPE);
                                if (fileName != null) {
                                    SelectTypeTreeNode parent = GetInsertedChildNode (currentNameSpace, fileName);
                                    parent.Nodes.Add(typeName);
                                } else
                                    currentNameSpace.Nodes.Add(typeName);
                            }
                        }
                    } else if (array[0] is XmlSchemaSimpleType) {
                        for (int i=0; i<array.Count;i++)
                            xsst_array [i] = (XmlSchemaSimpleType) array[i];
                        Array.Sort (xsst_array, new EQComparator());
                        for(int i=0; i<xsst_array.Length; i++) {     
                            XmlQualifiedName xsst_qn = xsst_array[i].QualifiedName;
                            if (xsst_qn.IsEmpty)
                                xsst_qn = new XmlQualifiedName(xsst_array[i].Name, schema.TargetNamespace);
                            SelectTypeTreeNode typeName= new SelectTypeTreeNode(xsst_qn.Name);
                            typeName.QName = xsst_qn;
                            typeName.ImageIndex = 2;
                            if(! typeName.QName.IsEmpty && typeName.QName != currentType) {
                                String fileName = GetSchemaFileNameBySchemaType (schema, typeName.QName, SIMPLE_TYPE);
                                if (fileName != null) {
                                    SelectTypeTreeNode parent = GetInsertedChildNode (currentNameSpace, fileName);
                                    parent.Nodes.Add(typeName);
                                } else
                                    currentNameSpace.Nodes.Add(typeName);
                            }
                        }
                    }
                    nodeForSimple.Nodes.Add(currentNameSpace);
                }
            }
            
            // Renders the Complex Types category with image index 1, but it handles empty names
            // differently from the other two categories.
            if(nodeForComplex != null && hash_ComplexType.Count > 0) {
                foreach(string strNameSpace in hash_ComplexType.Keys) {    
                    String tmpNameSpace = strNameSpace;  
                    if (tmpNameSpace.Length == 0) tmpNameSpace = "[Current Schema]";               
                    SelectTypeTreeNode currentNameSpace = new SelectTypeTreeNode(tmpNameSpace);                 
                                         

                    ArrayList array = (ArrayList) hash_ComplexType[strNameSpace];
                    XmlSchemaComplexType[] xsct_array = new XmlSchemaComplexType[array.Count];
                    for (int i=0; i<array.Count;i++)
                        xsct_array [i] = (XmlSchemaComplexType) array[i];
                    Array.Sort (xsct_array, new EQComparator());

                    for(int i=0; i<xsct_array.Length; i++) {  
                        SelectTypeTreeNode typeName= new SelectTypeTreeNode(xsct_array[i].QualifiedName.Name);
                        typeName.QName = xsct_array[i].QualifiedName;
                        typeName.ImageIndex = 1;
                        // Here the QName is taken straight from QualifiedName, so the
                        // non-empty-and-not-current test fails both for the currentType entry and
                        // for every uncompiled type.
                        if(! typeName.QName.IsEmpty && typeName.QName != currentType) {
                            String fileName = GetSchemaFileNameBySchemaType (schema, typeName.QName, COMPLEX_TYPE);
                            if (fileName != null) {
                                SelectTypeTreeNode parent = GetInsertedChildNode (currentNameSpace, fileName);
                                parent.Nodes.Add(typeName);
                            } else
                                currentNameSpace.Nodes.Add(typeName);
                        } else {
                            // Only the empty-name case is rebuilt from Name and TargetNamespace
                            // and then added. An entry equal to currentType has a non-empty
                            // QualifiedName, so it falls through and is left out.
                            XmlQualifiedName typeName_qn = xsct_array[i].QualifiedName;
                            if (typeName_qn.IsEmpty) {
                                typeName_qn = new XmlQualifiedName(xsct_array[i].Name, 
                                                             schema.TargetNamespace);
                                typeName= new SelectTypeTreeNode(typeName_qn.Name);
                                typeName.QName = typeName_qn;
                                typeName.ImageIndex = 1;
                                String fileName = GetSchemaFileNameBySchemaType (schema, typeName.QName, COMPLEX_TYPE);
                                if (fileName != null) {
                                    SelectTypeTreeNode parent = GetInsertedChildNode (currentNameSpace, fileName);
                                    parent.Nodes.Add(typeName);
                                } else
                                    currentNameSpace.Nodes.Add(typeName);
                            }
                        }
                    }
                    nodeForComplex.Nodes.Add(currentNameSpace);
                }
            }
            
            // The categories are attached in a fixed order, Document, Complex Types, Simple Types,
            // whatever order the bits are in. Each is expanded.
            if ((type & ELEMENT_TYPE) > 0) {
                root.Nodes.Add (nodeForElement);
                nodeForElement.Expand();
            }
            if ((type & COMPLEX_TYPE) > 0) {
                root.Nodes.Add (nodeForComplex);
                nodeForComplex.Expand();
            }
            if ((type & SIMPLE_TYPE) > 0) {
                root.Nodes.Add (nodeForSimple);
                nodeForSimple.Expand();
            }

            // Runs only after all categories are attached, because it walks root's descendants and
            // moves nodes within them.
            ClassifyElementTypeInComplexTypes (ref root, hashX_Element);
            root.Expand();
            
            return root;
        }
        
        /* Make sure new nodes inserted after normal nodes not expandable */
        internal static int CheckInsertNodeLocation (SelectTypeTreeNode root) {
            // Returns the index of the first child that has no children of its own. If none
            // qualifies it returns the last index, and for an empty root it returns 0. For
            // example, child counts [3, 2, 0, 0] give 2, and [3, 2] give 1.
            int i = 0;
            SelectTypeTreeNode node = null;
            // GetInsertedChildNode puts file-group nodes, which have children, at the front and
            // appends type leaves after them. The first leaf index is therefore the spot just
            // after the groups.
            for (int i1 = 0; i1<root.Nodes.Count; i1++) {
                node = root.Nodes[i1] as SelectTypeTreeNode;
                i = i1;
                if (node.Nodes.Count <= 0) { 
                    break;
                }
            }
            return i;
        }

        /* Look in the NameSpaces that have no type declared */
        internal static void ClassifyElementTypeInComplexTypes (ref SelectTypeTreeNode root, Hashtable hash_Element) {
            // Walks the tree recursively. A type node is bolded and moved to the top of the leaves
            // in its parent when an element in the same namespace, with no inline type, names that
            // type.
            if (root != null && hash_Element != null && hash_Element.Count > 0) {
                
                SelectTypeTreeNode node = null;
                // insertLocation is computed once per parent and advanced after each move, so
                // moved nodes keep the order in which they were found.
                int insertLocation = CheckInsertNodeLocation (root);
                for (int i = 0; i<root.Nodes.Count; i++) {
                    node = root.Nodes[i] as SelectTypeTreeNode;
                    // The lookup key is the node's namespace, so the element and the type must
                    // share a namespace. After that, only the local names are compared.
                    if (hash_Element.Contains (node.QName.Namespace)) {
                        ArrayList _list = hash_Element[node.QName.Namespace] as ArrayList;
                        if (_list != null && _list.Count > 0) {
                            foreach (XmlSchemaElement _xse in _list) {
                                // For example, an element declared with type="PurchaseOrder" in
                                // "urn:a" matches the "PurchaseOrder" node under the "urn:a"
                                // namespace node.
                                if (_xse.SchemaType == null && string.Equals(_xse.SchemaTypeName.Name, node.QName.Name))  {
                                    node.Remove();
                                    node.BoldFont = true;
                                    // The node is detached first, because Insert on the same
                                    // collection needs a node that has no parent.
                                    root.Nodes.Insert (insertLocation, node);
                                    insertLocation ++;
                                }
                            }
                        }
                    }
                        
                    // Recurses into any node that has children, so the walk goes from the root to
                    // the categories, namespaces and file groups, down to the type leaves.
                    if (node.Nodes.Count > 0 )
                        ClassifyElementTypeInComplexTypes (ref node, hash_Element);
                }
            }
        }

        /// <summary>
        /// Returns the child whose Text equals node_name, creating it when absent. A new group is
        /// inserted at index 0, which keeps file groups ahead of the type leaves appended later.
        /// </summary>
        private static SelectTypeTreeNode GetInsertedChildNode (SelectTypeTreeNode node, string node_name) {
            SelectTypeTreeNode result = null;
            
            for (int i = 0; i<node.Nodes.Count; i++) {
                SelectTypeTreeNode child = (SelectTypeTreeNode) node.Nodes[i];
                if (child.Text == node_name) {
                    result = child;
                    break;
                }
            } 
                
            if (result == null) {
                result = new SelectTypeTreeNode (node_name);
                node.Nodes.Insert (0, result);
            }
            
            return result;
        }
        
        /// <summary>
        /// Searches only the top-level Items of the given schema for a declaration of a requested
        /// kind whose QualifiedName equals name. A null schema returns false.
        /// </summary>
        private static bool FindQNameInSchema (XmlSchema schema, XmlQualifiedName name, int schema_type) {
            bool result = false;
            // The else-if chain stops at the first kind that matches both the flag and the runtime
            // type, so each item is tested against one kind at most.
            for (int i = 0; schema != null && i < schema.Items.Count; i++) {
                if ((schema_type & COMPLEX_TYPE) > 0 && schema.Items[i] is XmlSchemaComplexType) {
                    XmlSchemaComplexType ct = (XmlSchemaComplexType) schema.Items[i];
                    if (ct.QualifiedName == name) {
                        result = true;
                        break;  
                    }
                } else if ((schema_type & SIMPLE_TYPE) > 0 && schema.Items[i] is XmlSchemaSimpleType) {
                    XmlSchemaSimpleType st = (XmlSchemaSimpleType) schema.Items[i];
                    if (st.QualifiedName == name) {
                        result = true;
                        break;  
                    }
                } else if ((schema_type & ELEMENT_TYPE) > 0 && schema.Items[i] is XmlSchemaElement) {
                    XmlSchemaElement xe = (XmlSchemaElement) schema.Items[i];
                    if (xe.QualifiedName == name) {
                        result = true;
                        break;  
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Returns the file name part of the SchemaLocation of the first direct import or include
        /// that declares name, or null if none does. Nested includes of those schemas are not
        /// searched.
        /// </summary>
        private static string GetSchemaFileNameBySchemaType (XmlSchema schema, XmlQualifiedName name, 
                                                             int schema_type) {
            string FileName = null;       
            for (int i = 0; schema != null && i < schema.Includes.Count; i ++) {
                if ( schema.Includes [i] is XmlSchemaImport) {
                    XmlSchemaImport sh_import = (XmlSchemaImport) schema.Includes[i];
                    // An import matches only if its Namespace equals the name's namespace and its
                    // loaded Schema declares the name. An unloaded Schema makes FindQNameInSchema
                    // return false.
                    if ( sh_import.Namespace == name.Namespace && FindQNameInSchema (sh_import.Schema, name, schema_type)) {
                        // Path.GetFileName drops the directory part, so "schemas/a.xsd" becomes
                        // "a.xsd", which is the label GetInsertedChildNode looks for.
                        FileName = Path.GetFileName (sh_import.SchemaLocation);
                        break;
                    } 
                } else if ( schema.Includes [i] is XmlSchemaInclude) {
                    XmlSchemaInclude sh_include = (XmlSchemaInclude) schema.Includes[i];
                    // An include shares the including schema's target namespace, so the name must
                    // be in that namespace before the included schema is searched.
                    if ( name.Namespace == schema.TargetNamespace 
                        &&  FindQNameInSchema (sh_include.Schema, name, schema_type)) {
                        FileName = Path.GetFileName (sh_include.SchemaLocation);
                        break;
                    }
                }
            }
            return FileName; 
        }
        
        /// <summary>
        /// Returns true when ct is in a namespace that starts with etwb_ns_prefix and is a
        /// simple-content restriction of a base type in a namespace starting with root_ns_prefix,
        /// adding no attributes and no facets. Otherwise it follows a complex base type and asks
        /// the same question of it.
        /// </summary>
        private static bool NeedFilterForETWBSchema(XmlSchema schema, XmlSchemaComplexType ct, string etwb_ns_prefix, string root_ns_prefix) {
            bool result = false;
            if (ct.QualifiedName.Namespace.StartsWith(etwb_ns_prefix) 
                && ct.ContentModel != null && ct.ContentModel is XmlSchemaSimpleContent) {
                XmlSchemaSimpleContent content = (XmlSchemaSimpleContent) ct.ContentModel;
                if (content.Content is XmlSchemaSimpleContentRestriction) {
                    XmlSchemaSimpleContentRestriction schemaRestriction = (XmlSchemaSimpleContentRestriction)content.Content;
                    // All three conditions must hold together. A restriction that adds even one
                    // facet or attribute moves the check to the base type.
                    if (schemaRestriction.BaseTypeName.Namespace.StartsWith (root_ns_prefix) 
                        && schemaRestriction.Attributes.Count == 0 
                        && schemaRestriction.Facets.Count == 0)
                        result = true;
                    else {
                        // The base type is looked up in the compiled SchemaTypes table. Recursion
                        // stops when the base is missing or is not a complex type, and the result
                        // is then false.
                        XmlSchemaObject baseType = schema.SchemaTypes [ schemaRestriction.BaseTypeName];
                        if (baseType != null && baseType is XmlSchemaComplexType) {
                            result = NeedFilterForETWBSchema (schema, (XmlSchemaComplexType) baseType, etwb_ns_prefix, root_ns_prefix);
                        }
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Maps each namespace URI to its declared prefix, using schema.Namespaces, whose entries
        /// carry the prefix in Name and the URI in Namespace.
        /// </summary>
        internal static Hashtable GetNamespacePrefixHash (XmlSchema schema) {
            Hashtable hash_NSPrefix = new Hashtable();
            XmlQualifiedName[] qName_array = schema.Namespaces.ToArray();
            for (int i = 0; i < qName_array.Length; i ++ ) { 
                // Entries with an empty URI are skipped. Two prefixes bound to the same URI make
                // Hashtable.Add throw.
                if (qName_array[i].Namespace.Length != 0 )
                    hash_NSPrefix.Add (qName_array[i].Namespace, qName_array[i].Name);
            }
            return hash_NSPrefix;
        }
        
        /// <summary>
        /// Builds a flat "Complex Types" root. Types from every namespace sit directly under it,
        /// sorted within each namespace by CTComparator, with the given image index.
        /// </summary>
        internal static SchemaComplexTypeRootTreeNode BuildComplexTypeNames(XmlSchema schema, int img_index) {
            SchemaComplexTypeRootTreeNode root = new SchemaComplexTypeRootTreeNode(schema, "Complex Types");
            Hashtable hash_ComplexType = new Hashtable();
            XmlSchemaObjectEnumerator items = schema.Items.GetEnumerator();
            while(items.MoveNext()) {
                if(items.Current is XmlSchemaComplexType) {
                    XmlSchemaComplexType complexType = (XmlSchemaComplexType)items.Current;
                    if (hash_ComplexType.Contains(complexType.QualifiedName.Namespace)) {
                        ArrayList _list = (ArrayList) hash_ComplexType[complexType.QualifiedName.Namespace];
                        // Putting sequence-particle types first affects only the order handed to
                        // Array.Sort. The final order is the comparator's.
                        if (complexType.Particle is XmlSchemaSequence)
                            _list.Insert (0, complexType);  // make sequence complex type ahead of others
                        else 
                            _list.Add (complexType); 
                    } else {
                        ArrayList _list = new ArrayList();
                        _list.Add (complexType); 
                        hash_ComplexType.Add (complexType.QualifiedName.Namespace, _list);
                    }
                }
            }

            if (hash_ComplexType.Count > 0) {
                // Namespaces follow Hashtable enumeration order. No namespace node is created, so
                // groups from different namespaces follow one another directly under root.
                foreach(String strNameSpace in hash_ComplexType.Keys) {       
                    String tmpNameSpace = strNameSpace;  
                    if (tmpNameSpace.Length == 0) tmpNameSpace = "[Current Schema]";               
                   
                    ArrayList array = (ArrayList) hash_ComplexType[strNameSpace];
                    XmlSchemaComplexType[] complexType_array = new XmlSchemaComplexType[array.Count];
                    for (int i = 0; i <array.Count; i ++){
                        complexType_array [i] = (XmlSchemaComplexType)array [i];
                    }
                    Array.Sort (complexType_array, new CTComparator() );
                    for(int i=0; i<complexType_array.Length; i++) {        
                        SchemaComplexTypeTreeNode typeName = new SchemaComplexTypeTreeNode(schema, complexType_array[i]);
                        typeName.ImageIndex = img_index;
                        root.Nodes.Add(typeName);
                    }
                }
            }
            root.Expand();
            return root;
        }
        
        /// <summary>
        /// Wraps the schema in a "Schema" root node with the given image; isNew is passed through
        /// to the node.
        /// </summary>
        internal static SchemaRootTreeNode BuildSchemaRoot(XmlSchema schema, int img_index, bool isNew) {
            SchemaRootTreeNode root = new SchemaRootTreeNode(schema, "Schema", isNew);
            root.ImageIndex = img_index;
            return root;
        }
        
        /// <summary>
        /// Same as the overload above, without the isNew argument.
        /// </summary>
        internal static SchemaRootTreeNode BuildSchemaRoot(XmlSchema schema, int img_index) {
            SchemaRootTreeNode root = new SchemaRootTreeNode(schema, "Schema");
            root.ImageIndex = img_index;
            return root;
        }
        
        /// <summary>
        /// Builds a flat "Simple Types" root in the same way as BuildComplexTypeNames, with no
        /// sequence-first step.
        /// </summary>
        internal static SchemaSimpleTypeRootTreeNode BuildSimpleTypeNames(XmlSchema schema, int img_index) {
            SchemaSimpleTypeRootTreeNode root = new SchemaSimpleTypeRootTreeNode(schema, "Simple Types");
            Hashtable hash_SimpleType = new Hashtable();
            XmlSchemaObjectEnumerator items = schema.Items.GetEnumerator();
            while(items.MoveNext()) {
                if(items.Current is XmlSchemaSimpleType) {
                    XmlSchemaSimpleType simpleType = (XmlSchemaSimpleType)items.Current;	
                    if (hash_SimpleType.Contains(simpleType.QualifiedName.Namespace)) {
                        ArrayList _list = (ArrayList) hash_SimpleType[simpleType.QualifiedName.Namespace];
                        _list.Add (simpleType); 
                    } else {
                        ArrayList _list = new ArrayList();
                        _list.Add (simpleType); 
                        hash_SimpleType.Add (simpleType.QualifiedName.Namespace, _list);
                    }	               	
                }
            }

            if (hash_SimpleType.Count > 0) {
                foreach(String strNameSpace in hash_SimpleType.Keys) {       
                    String tmpNameSpace = strNameSpace;  
                    if (tmpNameSpace.Length == 0) tmpNameSpace = "[Current Schema]";               
                   
                    ArrayList array = (ArrayList) hash_SimpleType[strNameSpace];
                    XmlSchemaSimpleType[] simpleType_array = new XmlSchemaSimpleType[array.Count];
                    for (int i = 0; i <array.Count; i ++){
                        simpleType_array [i] = (XmlSchemaSimpleType)array [i];
                    }
                    Array.Sort (simpleType_array, new CTComparator() );
                    for(int i=0; i<simpleType_array.Length; i++) {
                        SchemaSimpleTypeTreeNode typeName = new SchemaSimpleTypeTreeNode(schema, simpleType_array[i]);
                        typeName.ImageIndex = img_index;
                        root.Nodes.Add(typeName);
                    }
                }
            }

            root.Expand();
            return root;
        }
        
        /// <summary>
        /// Appends one node per top-level element, simple type or complex type to parent, in Items
        /// order and unsorted. It uses the fixed images 3, 2 and 1, the same as GetSchemaTypeNames.
        /// </summary>
        internal static void BuildSchemaNames(XmlSchema schema, TreeNode parent, Hashtable img_index) {
            XmlSchemaObjectEnumerator items = schema.Items.GetEnumerator();
            while(items.MoveNext()) {
                if(items.Current is XmlSchemaElement) {
                    XmlSchemaElement element = (XmlSchemaElement)items.Current;		
                    SchemaElementTreeNode typeName = new SchemaElementTreeNode(schema, element);		
                    typeName.ImageIndex = 3;
                    parent.Nodes.Add(typeName);            	
                } else if(items.Current is XmlSchemaSimpleType) {
                    XmlSchemaSimpleType simpleType = (XmlSchemaSimpleType)items.Current;				
                    SchemaSimpleTypeTreeNode typeName = new SchemaSimpleTypeTreeNode(schema, simpleType);
                    typeName.ImageIndex = 2;
                    parent.Nodes.Add(typeName);                
                } else if(items.Current is XmlSchemaComplexType) {
                    XmlSchemaComplexType complexType = (XmlSchemaComplexType)items.Current;
                    SchemaComplexTypeTreeNode typeName = new SchemaComplexTypeTreeNode(schema, complexType);
                    typeName.ImageIndex = 1;
                    parent.Nodes.Add(typeName);                    
                }
            }
        }
        
        /// <summary>
        /// Builds a flat "Document" root of element nodes grouped by namespace. Only when sort is
        /// true are the elements within each group sorted with EComparator; otherwise they keep
        /// Items order.
        /// </summary>
        internal static SchemaElementRootTreeNode BuildElementNames(XmlSchema schema, int img_index, bool sort) {
            SchemaElementRootTreeNode root = new SchemaElementRootTreeNode (schema, "Document");
            Hashtable hash_Element = new Hashtable();            
            XmlSchemaObjectEnumerator items = schema.Items.GetEnumerator();
            while(items.MoveNext()) {
                if(items.Current is XmlSchemaElement) {
                    XmlSchemaElement element = (XmlSchemaElement)items.Current;		                    
                    if (hash_Element.Contains(element.QualifiedName.Namespace)) {
                        ArrayList _list = (ArrayList) hash_Element[element.QualifiedName.Namespace];
                        _list.Add (element); 
                    } else {
                        ArrayList _list = new ArrayList();
                        _list.Add (element); 
                        hash_Element.Add (element.QualifiedName.Namespace, _list);
                    }            	               	
                }
            }
            
            if (hash_Element.Count > 0) {
                foreach(String strNameSpace in hash_Element.Keys) {       
                    String tmpNameSpace = strNameSpace;  
                    if (tmpNameSpace.Length == 0) tmpNameSpace = "[Current Schema]";               
                   
                    ArrayList array = (ArrayList) hash_Element[strNameSpace];
                    XmlSchemaElement[] element_array = new XmlSchemaElement[array.Count];
                    for (int i = 0; i <array.Count; i ++){
                        element_array [i] = (XmlSchemaElement)array [i];
                    }
                    if (sort)
                        Array.Sort (element_array, new EComparator() );
                    for(int i=0; i<element_array.Length; i++) {     
                        SchemaElementTreeNode typeName = new SchemaElementTreeNode(schema, element_array[i]);
                        typeName.ImageIndex = img_index;
                        root.Nodes.Add(typeName);
                    }
                }
            }

            root.Expand();
            return root;
        }
        
        /// <summary>
        /// Returns true if name refers to a built-in XSD type, a compiled element or type, or a
        /// top-level declaration of a requested kind.
        /// </summary>
        internal static bool ExistsInSchema(XmlSchema schema, XmlQualifiedName name, int type) {
            bool ret=false;
            // Any name in the XSD namespace counts as present without checking the local name.
            if(name.Namespace=="http://www.w3.org/2001/XMLSchema") {
                ret=true;
            } else if(schema.Elements.Contains(name)) {
                ret=true;
            } else if(schema.SchemaTypes.Contains(name)) {
                ret=true;
            } else {
                // This fallback works on uncompiled schemas by building each candidate name from
                // Name and TargetNamespace. Here the flags do restrict which kinds can match.
                XmlSchemaObjectEnumerator items = schema.Items.GetEnumerator();
                while(items.MoveNext()) {
                    XmlSchemaObject xsi = items.Current;
                    /* complexType */
                    if((type & COMPLEX_TYPE) > 0 && xsi is XmlSchemaComplexType) {
                        XmlSchemaComplexType xsi2 = (XmlSchemaComplexType)xsi;
                        XmlQualifiedName qn = new XmlQualifiedName(xsi2.Name, schema.TargetNamespace);
                        if(name==qn) {
                            ret=true;
                            break;
                        }
                    }
                                        
                    /* simpleType */
                    if(!ret && (type & SIMPLE_TYPE) > 0 && xsi is XmlSchemaSimpleType) {
                        XmlSchemaSimpleType xsi2 = (XmlSchemaSimpleType)xsi;
                        XmlQualifiedName qn = new XmlQualifiedName(xsi2.Name, schema.TargetNamespace);
                        if(name==qn) {
                            ret=true;
                            break;
                        }
                    }
                    
                    /* element */
                    if(!ret && (type & ELEMENT_TYPE) > 0 && xsi is XmlSchemaElement) {
                        XmlSchemaElement xsi2 = (XmlSchemaElement)xsi;
                        XmlQualifiedName qn = new XmlQualifiedName(xsi2.Name, schema.TargetNamespace);
                        if(name==qn) {
                            ret=true;
                            break;
                        }
                    }
                }
            }

            return ret;
        }
    
        /// <summary>
        /// Bolds each complex or simple type node whose object is the type of some element under n1
        /// and moves it to the front of its category. Bold is first cleared on every type node.
        /// Each foreach casts every child, so the children of n1, n2 and n3 must be of the node
        /// types named.
        /// </summary>
        internal static void SetCategorizedNode (TreeNode n1, TreeNode n2, TreeNode n3) {
            /* n1=n2=n3=(null|NODE) */
            
            /* n1 : Document */
            /* n2 : Complex Type */
            /* n3 : Simple Type */
            /* set bold font if they are catogorized as Document*/
            bool isDecID;
            ArrayList boldList2 = new ArrayList();
            ArrayList boldList3 = new ArrayList();
            
            /* refresh Complex Node */
            if (n2 != null) {
                // Clearing bold first means that a type no longer used by any element goes back to
                // normal weight.
                foreach (SchemaComplexTypeTreeNode n in n2.Nodes)
                    n.BoldFont = false;
            }
            
            /* refresh Simple Node */
            if (n3 != null) {
                foreach (SchemaSimpleTypeTreeNode n in n3.Nodes)
                    n.BoldFont = false;
            }
  

            /* catogorize Complex and Simple Node */
            if (n1 != null) { 
                // Each element's ElementType is compared with the type objects held in the node
                // Tags, using Equals.
                foreach (SchemaElementTreeNode node1 in n1.Nodes) {
                    isDecID = true;
                    SchemaElement_Impl se_imp = node1.Tag as SchemaElement_Impl;
                    Object xse = se_imp.SchemaElementObject.ElementType;
                    if (n2 != null) { 
                        foreach (SchemaComplexTypeTreeNode node2 in n2.Nodes) {
                            SchemaComplexType_Impl sim_o = node2.Tag as SchemaComplexType_Impl;
                            // The first complex match ends the search for this element and also
                            // skips the simple-type check.
                            if (sim_o.SchemaComplexTypeObject.Equals(xse)) {
                                boldList2.Add(node2);
                                isDecID = false;
                                break;
                            }
                        }
                    }
                    // Only elements that matched no complex type are checked against the simple
                    // types.
                    if (isDecID && n3 != null) { 
                        foreach (SchemaSimpleTypeTreeNode node3 in n3.Nodes) {
                            SchemaSimpleType_Impl sst_o = node3.Tag as SchemaSimpleType_Impl;
                            if (sst_o.SchemaSimpleTypeObject.Equals(xse)) {
                                boldList3.Add(node3); 
                                break; 
                            }
                        }
                    }
                }
            } 
            
            // Each node is inserted at index 0 in list order, so the last one collected ends up
            // first. For example, [A, B] becomes B, A, followed by the rest. These lists are
            // non-empty only when n2 or n3 is non-null.
            foreach(SchemaComplexTypeTreeNode node in boldList2) {
                node.BoldFont = true;
                node.Remove();
                n2.Nodes.Insert (0, node);
            }
            foreach(SchemaSimpleTypeTreeNode node in boldList3) {
                node.BoldFont = true;
                node.Remove();
                n3.Nodes.Insert (0,node);
            }
        }

        /// <summary>
        /// Works on one root whose children mix element, complex and simple type nodes. It bolds
        /// the type nodes used by elements but, unlike SetCategorizedNode, leaves every node in
        /// place.
        /// </summary>
        internal static void SetSequentialNode (TreeNode rootNode) {
            /* n1 : Document */ 
            /* n2 : Complex Type */
            /* n3 : Simple Type */
            /* set bold font if they are local catogorized */
            ArrayList node_list1 = new ArrayList();
            ArrayList node_list2 = new ArrayList();
            ArrayList node_list3 = new ArrayList();
            // Sorts the children into three lists by runtime type; children of other types are
            // ignored.
            foreach (TreeNode n in rootNode.Nodes)
                if (n is SchemaElementTreeNode)
                    node_list1.Add (n);
                else if (n is SchemaComplexTypeTreeNode)
                    node_list2.Add (n);
                else if (n is SchemaSimpleTypeTreeNode)
                    node_list3.Add (n);

            bool continueSearch;
            // Bold is cleared only on the element nodes before the type nodes are marked.
            foreach (SchemaElementTreeNode n in node_list1) n.BoldFont = false;

            /* catogorize Complex and Simple Node */
            foreach (SchemaElementTreeNode node1 in node_list1) { 
                continueSearch = true;
                SchemaElement_Impl se_imp = node1.Tag as SchemaElement_Impl;
                Object xse = se_imp.SchemaElementObject.ElementType;

                /* Check complex type */                
                foreach (SchemaComplexTypeTreeNode node2 in node_list2) {
                    // The first complex type whose object equals the element's type is bolded, and
                    // the simple-type search is skipped.
                    SchemaComplexType_Impl sim_o = node2.Tag as SchemaComplexType_Impl;
                    if (sim_o.SchemaComplexTypeObject.Equals ( xse )) {
                        node2.BoldFont = true;
                        continueSearch = false;
                        break;
                    }
                }
                /* Check simple type */     
                if (continueSearch) { 
                    // Only reached when no complex type matched; the first equal simple type is
                    // bolded.
                    foreach (SchemaSimpleTypeTreeNode node3 in node_list3) {
                        SchemaSimpleType_Impl sim_o = node3.Tag as SchemaSimpleType_Impl;
                        if ( sim_o.SchemaSimpleTypeObject.Equals( xse) ) {
                            node3.BoldFont = true;
                            break; 
                        }
                    }
                }
            }
        }
    }
}
