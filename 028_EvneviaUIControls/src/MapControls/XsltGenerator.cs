/*
 * Builds an XSLT 1.0 stylesheet, as an XmlDocument, from the mappings between a source schema tree
 * and a target schema tree. Generate creates a new document and walks the target tree depth first.
 * The first step writes the stylesheet, the template and the target root element through InitXslt.
 * After that, each target node's source mappings become xsl:for-each, xsl:variable, xsl:attribute
 * and xsl:value-of elements. Loops for unmapped source ancestors come from CreateAncestorForEach,
 * which works from the outermost ancestor inward. The helpers share the doc field and the
 * variables registry, which records the variable names declared under each emitted element so that
 * later steps can avoid declaring them again.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Xml;

using Evnevia.UI.Controls.MapControls.FunctionBoxes;
using Evnevia.UI.Controls.MapControls.NodePoints;


using log4net;

namespace Evnevia.UI.Controls.MapControls
{
    /// <summary>
    /// This class is used to auto generate xslt file based on tree node's source an target mapping.
    /// </summary>
    public class XsltGenerator
    {
        /// <summary>
        /// Root of the source schema tree. Its text becomes the template's match pattern, and
        /// ancestor-loop recursion stops when it reaches this node.
        /// </summary>
        private ISchemaTreeNode source_root = null;
        /// <summary>
        /// The target walk starts here. Generate never wraps this node in an intermediate element,
        /// because InitXslt has already created its literal element.
        /// </summary>
        private ISchemaTreeNode target_root = null;
        /// <summary>
        /// Every element and attribute is created through this document, so all appended nodes
        /// belong to the same owner document. It is replaced at the start of each Generate call.
        /// </summary>
        private XmlDocument doc = null;
        /// <summary>
        /// When non-empty, written as the default xmlns declaration on the generated target root
        /// element.
        /// </summary>
        private string target_namespace = null;
        /// <summary>
        /// When non-empty, emitted at run time as an xsl:attribute named xsi:schemaLocation on the
        /// target root element.
        /// </summary>
        private string target_schemaLocation = null;
        /// <summary>
        /// When non-empty, bound to ns_prefix on the stylesheet element, and source element names
        /// in match and select paths get that prefix.
        /// </summary>
        private string source_namespace = null;
        /// <summary>
        /// The same string appears in the xmlns declaration, in exclude-result-prefixes and in
        /// every path built through SourceNamespacePrefix.
        /// </summary>
        private string ns_prefix = "n1"; //初始化为"n1",写成变量即可与其他部分同步。

        /// <summary>
        /// Registry of declared xsl:variable names, keyed by the XSLT element they were added
        /// under. ExistsIn lookups against it decide whether a loop or variable must be emitted
        /// again. It lives as long as the generator instance.
        /// </summary>
        XsltVariables variables = new XsltVariables();

        /// <summary>
        /// The standard XSLT namespace. Elements created with it and XSL_PREFIX serialize as xsl:*
        /// instructions.
        /// </summary>
        private static string XSL_NAMESPACE_URI = "http://www.w3.org/1999/XSL/Transform";
        private static string XSL_PREFIX = "xsl";

        /// <summary>
        /// Used only in the catch blocks of the two Generate overloads and CreateFunction.
        /// </summary>
        private ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Construct function
        /// </summary>
        /// <param name="source_root"></param>
        /// <param name="target_root"></param>
        public XsltGenerator(ISchemaTreeNode source_root, ISchemaTreeNode target_root)
        {
            // Only the roots are stored here. The namespace and schemaLocation properties must be
            // set before Generate, because InitXslt reads them while it builds the stylesheet
            // header.
            this.source_root = source_root;
            this.target_root = target_root;
        }

        /// <summary>
        /// Get Source root node
        /// </summary>
        public ISchemaTreeNode SourceRoot
        {
            get
            {
                return source_root;
            }
        }

        /// <summary>
        /// Get Target root node
        /// </summary>
        public ISchemaTreeNode TargetRoot
        {
            get
            {
                return target_root;
            }
        }

        /// <summary>
        /// set/get target namespace
        /// </summary>
        public string TargetNamespace
        {
            get
            {
                return target_namespace;
            }
            set
            {
                // Read once per Generate, in InitXslt, both for the root xmlns and for the
                // exclude-result-prefixes comparison.
                target_namespace = value;
            }
        }

        /// <summary>
        /// set/get schemaLocation
        /// </summary>
        public string TargetSchemaLocation
        {
            get
            {
                return target_schemaLocation;
            }
            set
            {
                // Copied verbatim as the text of the xsl:attribute, so the value is used as given.
                target_schemaLocation = value;
            }
        }

        /// <summary>
        /// set/get source namespace
        /// </summary>
        public string SourceNamespace
        {
            get
            {
                return source_namespace;
            }
            set
            {
                // Also read by SourceNamespacePrefix each time a path is built, so changing it
                // during generation would mix prefixed and unprefixed paths.
                source_namespace = value;
            }
        }

        /// <summary>
        /// get source namespace with prefix
        /// </summary>
        public string SourceNamespacePrefix
        {
            get
            {
                // Returns "n1:" whenever a non-empty source namespace is set, otherwise an empty string, so
                // source paths stay unprefixed when there is no source namespace.
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(source_namespace))
                    return ns_prefix + ":";
                // Example: with a source namespace set and node text Order, paths become n1:Order;
                // without one they stay Order.
                return string.Empty;
            }
        }

        /// <summary>
        /// Generate xslt file based on source and target
        /// </summary>
        /// <returns></returns>
        public XmlDocument Generate()
        {
            // A fresh document each call, so earlier output is not reused; the registry in
            // variables is not reset here.
            doc = new XmlDocument();
            // Passing a null XML node marks the top-level call, which makes the recursive overload
            // build the stylesheet skeleton first.
            Generate(target_root, null, null);
            // The recursive overload catches its own exceptions, so the document is returned even
            // when part of the walk failed; it then holds whatever had been appended before the
            // failure.
            return doc;
        }

        // Recursive walk through target tree nodes and children
        private void Generate(ISchemaTreeNode target, XmlNode current_xml_node, MappedPathRecord path_records)
        {
            try
            {
                // Only the call from Generate() passes null here, so InitXslt and the empty
                // MappedPathRecord are created exactly once per run. InitXslt is given the root
                // fields, not the target parameter.
                if (current_xml_node == null)
                {
                    current_xml_node = InitXslt(source_root, target_root);
                    path_records = new MappedPathRecord();
                }

                // Insertion point for this node's output and for all of its children.
                // CreateForEach and CreateForEachValueOf can move it into a newly created loop or
                // element, and later mappings and every child of this node then nest there.
                XmlNode modified_xml_node = current_xml_node;
                int i = 0;

                string target_node_fullpath = target.Node.FullPath;

                // check all source mappings of current target node
                for (i = 0; i < target.SourceMappings.Count; i++)
                {
                    // Mappings are processed in list order, and each one starts from the insertion
                    // point left by the previous one.
                    IDataComponent source = target.SourceMappings[i];
                    if (source is ISchemaTreeNode)
                    {
                        ISchemaTreeNode node = (ISchemaTreeNode)source;
                        ISchemaTreeNode _parent = (ISchemaTreeNode)node.Node.Parent;
                        // A source with at least one non-attribute child gets a loop with the
                        // target element inside it. A source that is itself an attribute goes to
                        // CreateAttribute, which leaves the insertion point unchanged. Any other
                        // source, including one with only attribute children, is treated as a leaf
                        // and goes to CreateForEachValueOf.
                        if (HasChildNodes(node))
                            modified_xml_node = CreateForEach(node, target, modified_xml_node, path_records);
                        else if (node.IsAttribute == true)
                            CreateAttribute(node, target, modified_xml_node, path_records);
                        else
                            modified_xml_node = CreateForEachValueOf(node, target, modified_xml_node, path_records);
                    }
                    else if (source is IFunctionBoxBase)
                    {
                        IFunctionBoxBase func = (IFunctionBoxBase)source;
                        // The node returned by CreateFunction is discarded, so function output
                        // never changes where this node's children are written.
                        CreateFunction(func, target, modified_xml_node, path_records);
                    }
                }

                // An unmapped, non-root target node with children becomes a plain literal element.
                // This happens only when some descendant has a mapping, so target branches with
                // nothing mapped produce no output at all.
                if (target != target_root &&
                    target.SourceMappings.Count == 0 &&
                    target.Node.Nodes.Count > 0)
                {
                    if (HasSourceMappingInChildNode(target))
                    {
                        // The new element becomes the insertion point, so mapped descendants are
                        // written inside it.
                        XmlElement ele = doc.CreateElement(target.Node.Text);
                        modified_xml_node.AppendChild(ele);
                        modified_xml_node = ele;
                    }
                }

                // Children are handled in tree order. Each one receives its own Clone of the path
                // record rather than the shared instance passed to this node.
                for (i = 0; i < target.Node.Nodes.Count; i++)
                {
                    // copy mappedPathRecord to pass to child node
                    MappedPathRecord clonedPathRecords = (MappedPathRecord)path_records.Clone();
                    ISchemaTreeNode child_node = (ISchemaTreeNode)target.Node.Nodes[i];
                    Generate(child_node, modified_xml_node, clonedPathRecords);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged but not rethrown. The rest of this node's work and its
                // subtree are skipped, while the caller's loop continues with the next sibling.
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                
            }
        }

        /// <summary>
        /// Writes the stylesheet element with its namespace declarations, a template matching the
        /// source root, a variable bound to the matched node, and the literal target root element.
        /// The root element is returned as the first insertion point.
        /// </summary>
        private XmlNode InitXslt(ISchemaTreeNode current_source_tree_node, ISchemaTreeNode target_root)
        {
            XmlElement xsl_stylesheet = doc.CreateElement(XSL_PREFIX, "stylesheet", XSL_NAMESPACE_URI);

            XmlAttribute xsl_version = doc.CreateAttribute("version");
            xsl_version.Value = "1.0";
            xsl_stylesheet.Attributes.Append(xsl_version);

            // The xsi binding lets the xsi:schemaLocation name, emitted further down, resolve in
            // the stylesheet.
            XmlAttribute namespace_xsi = doc.CreateAttribute("xmlns:xsi");
            namespace_xsi.Value = "http://www.w3.org/2001/XMLSchema-instance";
            xsl_stylesheet.Attributes.Append(namespace_xsi);

            XmlAttribute namespace_wt = doc.CreateAttribute("xmlns:wt");
            namespace_wt.Value = "urn:evnevia";
            xsl_stylesheet.Attributes.Append(namespace_wt);

            // The wt prefix is always excluded from result elements. The source prefix is added
            // only when the source and target namespaces are the same string, which gives "wt n1";
            // otherwise the value stays "wt".
            string exclude_result_prefixes = "wt";
            if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(SourceNamespace))
            {
                namespace_xsi = doc.CreateAttribute("xmlns:" + ns_prefix);
                namespace_xsi.Value = SourceNamespace;
                xsl_stylesheet.Attributes.Append(namespace_xsi);
                // String Equals is an exact, case-sensitive comparison, so namespaces that differ
                // only in case do not trigger the exclusion.
                if (TargetNamespace != null && SourceNamespace.Equals(TargetNamespace))
                {
                    exclude_result_prefixes += " " + ns_prefix;
                }
            }

            XmlAttribute exclude_prefixes = doc.CreateAttribute("exclude-result-prefixes");
            exclude_prefixes.Value = exclude_result_prefixes;
            xsl_stylesheet.Attributes.Append(exclude_prefixes);

            // Becomes the document element; everything else is built beneath it.
            this.doc.AppendChild(xsl_stylesheet);

            XmlElement xsl_template = doc.CreateElement(XSL_PREFIX, "template", XSL_NAMESPACE_URI);
            XmlAttribute template_match = doc.CreateAttribute("match");
            // Absolute match on the source root, for example /n1:Order with a source namespace or
            // /Order without one.
            template_match.Value = "/" + SourceNamespacePrefix + current_source_tree_node.Node.Text;
            xsl_template.Attributes.Append(template_match);
            xsl_stylesheet.AppendChild(xsl_template);

            XmlElement variable = doc.CreateElement(XSL_PREFIX, "variable", XSL_NAMESPACE_URI);
            XmlAttribute variable_select = doc.CreateAttribute("select");
            variable_select.Value = ".";
            XmlAttribute variable_name = doc.CreateAttribute("name");
            // Later helpers build paths of the form $name/child from the variable name of a node's
            // parent, so this declaration anchors the first level below the source root.
            variable_name.Value = XsltCommon.GetVariableName(current_source_tree_node.Node);
            variable.Attributes.Append(variable_name);
            variable.Attributes.Append(variable_select);
            xsl_template.AppendChild(variable);
            // Registered against the template element, which is the scope in which the root
            // variable exists.
            variables.Add(xsl_template, variable_name.Value);

            // Created without a namespace URI. The target namespace is supplied only through the
            // xmlns attribute added below, when one is set.
            XmlElement root_element = doc.CreateElement(target_root.Node.Text);
            xsl_template.AppendChild(root_element);
            if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(target_namespace))
            {
                XmlAttribute xmlns = doc.CreateAttribute("xmlns");
                xmlns.Value = target_namespace;
                root_element.Attributes.Append(xmlns);
            }

            if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(target_schemaLocation))
            {
                //生成xsi:schemaLocation属性.
                XmlElement xsl_attribute = doc.CreateElement(XSL_PREFIX, "attribute", XSL_NAMESPACE_URI);

                XmlAttribute attribute_name = doc.CreateAttribute("name");
                attribute_name.Value = "xsi:schemaLocation";
                xsl_attribute.Attributes.Append(attribute_name);

                xsl_attribute.InnerText = target_schemaLocation;

                root_element.AppendChild(xsl_attribute);
            }

            // Mapping output for the target root's children is placed inside this element.
            return root_element;
        }

        /// <summary>
        /// Returns true only when at least one child is not an attribute. A node whose children are
        /// all attributes, or that has none, counts as a leaf. Every child is cast to
        /// ISchemaTreeNode, so the tree must contain only such nodes.
        /// </summary>
        private bool HasChildNodes(ISchemaTreeNode node)
        {
            bool result = false;
            if (node.Node.Nodes.Count > 0)
            {
                for (int i = 0; i < node.Node.Nodes.Count; i++)
                {
                    ISchemaTreeNode child = (ISchemaTreeNode)node.Node.Nodes[i];
                    if (!child.IsAttribute)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Depth-first search that stops at the first descendant with any source mapping; the node
        /// passed in is not checked itself. A node with no children returns false, and null
        /// children are skipped.
        /// </summary>
        private bool HasSourceMappingInChildNode(ISchemaTreeNode target_node)
        {
            bool result = false;
            for (int i = 0; i < target_node.Node.Nodes.Count; i++)
            {
                ISchemaTreeNode child_node = (ISchemaTreeNode)target_node.Node.Nodes[i];
                if (child_node != null)
                {
                    if (child_node.SourceMappings.Count > 0)
                        result = true;
                    else
                        result = HasSourceMappingInChildNode(child_node);
                    if (result)
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Create for-each statement when current source node has child node.
        /// </summary>
        /// <param name="current_source_tree_node">source node</param>
        /// <param name="target_node">target node</param>
        /// <param name="current_xml_node">current xml node</param>
        /// <returns></returns>
        private XmlNode CreateForEach(ISchemaTreeNode current_source_tree_node, ISchemaTreeNode target_node, XmlNode current_xml_node, MappedPathRecord path_records)
        {
            // Loops for unmapped source ancestors are emitted first. A null result means none were
            // needed, and the loop then goes directly under the incoming insertion point.
            XmlNode node = current_xml_node;
            node = CreateAncestorForEach((ISchemaTreeNode)current_source_tree_node.Node.Parent, node, path_records);
            if (node == null)
                node = current_xml_node;

            // create for-each element
            XmlElement for_each_element = doc.CreateElement(XSL_PREFIX, "for-each", XSL_NAMESPACE_URI);

            // create select attribute & add to for-each element
            XmlAttribute select = doc.CreateAttribute("select");
            // The select is relative, for example n1:Item, so it is evaluated against the current
            // context node rather than through a $variable.
            select.Value = this.SourceNamespacePrefix + current_source_tree_node.Node.Text;
            for_each_element.Attributes.Append(select);
            node.AppendChild(for_each_element);

            // create target element
            XmlElement modified_xml_node = doc.CreateElement(target_node.Node.Text);
            string var_name = XsltCommon.GetVariableName(current_source_tree_node.Node);
            // The loop variable binds the current source item, so nested selects can start from
            // $name. It is declared only when the name is not already registered for this loop.
            if (!variables.ExistsIn(for_each_element, var_name))
            {
                XmlElement vari_element = doc.CreateElement(XSL_PREFIX, "variable", XSL_NAMESPACE_URI);

                XmlAttribute vari_select = doc.CreateAttribute("select");
                vari_select.Value = ".";

                XmlAttribute vari_name = doc.CreateAttribute("name");
                vari_name.Value = var_name;
                vari_element.Attributes.Append(vari_name);
                vari_element.Attributes.Append(vari_select);
                for_each_element.AppendChild(vari_element);
                variables.Add(for_each_element, var_name);
            }
            // Appended after the variable so that the binding is in scope for everything the
            // target element contains.
            for_each_element.AppendChild(modified_xml_node);
            return modified_xml_node;
        }

        /// <summary>
        /// Create All ancestor for-each from node passed in.
        /// The node passed in is a source tree node which target mapping is empty,maybe it don't need to be mapped
        /// or it just a intermediate node.
        /// </summary>
        /// <param name="current_source_tree_node"></param>
        /// <param name="node"></param>
        /// <param name="path_records"></param>
        /// <returns></returns>
        private XmlNode CreateAncestorForEach(ISchemaTreeNode current_source_tree_node, XmlNode node, MappedPathRecord path_records)
        {
            // The null result means no loop was created. Otherwise the innermost loop created is
            // returned, and the caller nests its own output there.
            XmlNode parent_node = null;
            // The recursion stops at the source root, whose variable is declared by the template
            // in InitXslt.
            if (current_source_tree_node != null && current_source_tree_node != source_root)
            {
                ISchemaTreeNode parent_schema_node = (ISchemaTreeNode)current_source_tree_node.Node.Parent;
                // Higher ancestors are handled before this one, so loops are emitted outermost
                // first. For example, with root R, then A, then B, all unmapped, a call for B
                // first emits the loop for A under node, then the loop for B inside it.
                if (parent_schema_node != null && parent_schema_node != source_root)
                    parent_node = CreateAncestorForEach(parent_schema_node, node, path_records);

                // Only ancestors with no target mappings get a loop here. A mapped ancestor emits
                // nothing, and the result then comes only from the recursion above it.
                if (current_source_tree_node != null && current_source_tree_node.TargetMappings.Count == 0)
                {
                    string _var_name = XsltCommon.GetVariableName(current_source_tree_node.Node);
                    // this sub-loop has not been output and the current source node is in the loop
                    if (!variables.ExistsIn(node, _var_name) && current_source_tree_node.Node.Parent != null)
                    {
                        // Paths start from the parent's variable, for example $A/n1:B, so that
                        // variable must be declared by an enclosing loop or by the template.
                        string from = "$" + XsltCommon.GetVariableName(current_source_tree_node.Node.Parent) + "/";

                        // create a for-each element
                        XmlElement _for_each = doc.CreateElement(XSL_PREFIX, "for-each", XSL_NAMESPACE_URI);
                        XmlAttribute _select = doc.CreateAttribute("select");
                        _select.Value = from + this.SourceNamespacePrefix + current_source_tree_node.Node.Text;
                        _for_each.Attributes.Append(_select);
                        // Nests inside the loop created for the parent, if the recursion made one;
                        // otherwise goes directly under the caller's insertion point.
                        if (parent_node != null)
                            parent_node.AppendChild(_for_each);
                        else
                            node.AppendChild(_for_each);

                        // create a variable element
                        XmlElement _variable = doc.CreateElement(XSL_PREFIX, "variable", XSL_NAMESPACE_URI);
                        XmlAttribute _variable_select = doc.CreateAttribute("select");
                        _variable_select.Value = ".";
                        XmlAttribute _variable_name = doc.CreateAttribute("name");
                        _variable_name.Value = _var_name;
                        _variable.Attributes.Append(_variable_name);
                        _variable.Attributes.Append(_variable_select);
                        _for_each.AppendChild(_variable);
                        // Registered against the new loop, so later lookups on that loop find the
                        // name.
                        variables.Add(_for_each, _var_name);

                        parent_node = _for_each;
                    }
                }
            }
            return parent_node;
        }

        /// <summary>
        /// Create all ancestor for-each elements, tracking the mapped paths.
        /// </summary>
        /// <param name="current_source_tree_node"></param>
        /// <param name="node"></param>
        /// <param name="path_records"></param>
        /// <returns></returns>
        private XmlNode CreateAncestorForEach_old(ISchemaTreeNode current_source_tree_node, XmlNode node, MappedPathRecord path_records)
        {
            // Same shape as CreateAncestorForEach, but duplicates are detected by the source
            // node's full path in path_records rather than by the variable registry. Higher
            // ancestors are delegated to CreateAncestorForEach, not to this method.
            XmlNode parent_node = null;
            if (current_source_tree_node != null && current_source_tree_node != source_root)
            {
                ISchemaTreeNode parent_schema_node = (ISchemaTreeNode)current_source_tree_node.Node.Parent;
                if (parent_schema_node != null && parent_schema_node != source_root)
                    parent_node = CreateAncestorForEach(parent_schema_node, node, path_records);

                if (current_source_tree_node != null && current_source_tree_node.TargetMappings.Count == 0)
                {
                    string from = "$" + XsltCommon.GetVariableName(current_source_tree_node.Node.Parent) + "/";
                    string select_from = current_source_tree_node.Node.FullPath;
                    string parent_path = current_source_tree_node.Node.FullPath;
                    // The full path is the duplicate key. A path already in this record skips the
                    // loop and returns what the higher ancestors produced.
                    if (path_records.FindMappedPath(parent_path) == false)
                    {
                        // Recorded before the loop is built, so a second request for the same path
                        // through this record emits nothing.
                        path_records.AddPath(parent_path);

                        XmlElement _for_each = doc.CreateElement(XSL_PREFIX, "for-each", XSL_NAMESPACE_URI);
                        XmlAttribute _select = doc.CreateAttribute("select");
                        _select.Value = from + this.SourceNamespacePrefix + current_source_tree_node.Node.Text;
                        _for_each.Attributes.Append(_select);
                        if (parent_node != null)
                            parent_node.AppendChild(_for_each);
                        else
                            node.AppendChild(_for_each);

                        string _var_name = XsltCommon.GetVariableName(current_source_tree_node.Node);
                        if (!variables.ExistsIn(_for_each, _var_name))
                        {
                            XmlElement _variable = doc.CreateElement(XSL_PREFIX, "variable", XSL_NAMESPACE_URI);
                            XmlAttribute _variable_select = doc.CreateAttribute("select");
                            _variable_select.Value = ".";
                            XmlAttribute _variable_name = doc.CreateAttribute("name");
                            _variable_name.Value = _var_name;
                            _variable.Attributes.Append(_variable_name);
                            _variable.Attributes.Append(_variable_select);
                            _for_each.AppendChild(_variable);
                            variables.Add(_for_each, _var_name);
                        }
                        parent_node = _for_each;
                    }
                }
            }
            return parent_node;
        }

        /// <summary>
        /// Handles a leaf source mapping. It loops over that source node from its parent's variable
        /// and writes either an xsl:attribute or a literal element, each holding a value-of of the
        /// current item.
        /// </summary>
        private XmlNode CreateForEachValueOf(ISchemaTreeNode current_source_tree_node, ISchemaTreeNode target_node, XmlNode current_xml_node, MappedPathRecord path_records)
        {
            XmlNode node = current_xml_node;
            node = CreateAncestorForEach((ISchemaTreeNode)current_source_tree_node.Node.Parent, node, path_records);
            if (node == null)
                node = current_xml_node;

            XmlElement for_each_element = doc.CreateElement(XSL_PREFIX, "for-each", XSL_NAMESPACE_URI);
            XmlAttribute select = doc.CreateAttribute("select");
            // For example $Order/n1:Name, which depends on the parent's variable being in scope at
            // the insertion point.
            string from = "$" + XsltCommon.GetVariableName(current_source_tree_node.Node.Parent) + "/";
            select.Value = from + this.SourceNamespacePrefix + current_source_tree_node.Node.Text;
            for_each_element.Attributes.Append(select);

            if (target_node.IsAttribute == true)
            {
                // Placed first because XSLT requires attributes to be added before any child
                // content of the result element. InsertBefore with a null reference child appends,
                // which covers an empty insertion point.
                node.InsertBefore(for_each_element, node.FirstChild);

                XmlElement attribute_element = doc.CreateElement(XSL_PREFIX, "attribute", XSL_NAMESPACE_URI);
                XmlAttribute name = doc.CreateAttribute("name");
                name.Value = target_node.Node.Text;
                attribute_element.Attributes.Append(name);

                XmlElement valueof = doc.CreateElement(XSL_PREFIX, "value-of", XSL_NAMESPACE_URI);
                XmlAttribute value_select = doc.CreateAttribute("select");
                value_select.Value = ".";
                valueof.Attributes.Append(value_select);

                attribute_element.AppendChild(valueof);
                for_each_element.AppendChild(attribute_element);
            }
            else
            {
                node.AppendChild(for_each_element);

                XmlElement target_element = doc.CreateElement(target_node.Node.Text);

                // A target with no element children receives the value. When it has only attribute
                // children, it also becomes the insertion point, so those attributes are later
                // inserted inside it, ahead of the value-of.
                if (HasChildNodes(target_node) == false)
                {
                    XmlElement valueof = doc.CreateElement(XSL_PREFIX, "value-of", XSL_NAMESPACE_URI);
                    XmlAttribute value_select = doc.CreateAttribute("select");
                    value_select.Value = ".";
                    valueof.Attributes.Append(value_select);

                    target_element.AppendChild(valueof);
                    if (target_node.Node.Nodes.Count > 0)
                    {
                        node = target_element;
                    }
                }
                else
                {
                    // A target with element children gets no value-of and becomes the insertion
                    // point for them.
                    node = target_element;
                }

                for_each_element.AppendChild(target_element);
            }

            // Either the new target element or the enclosing loop or element. A plain leaf target
            // returns the enclosing node, so the next sibling mapping continues at the same level.
            return node;
        }

        /// <summary>
        /// Create Function accourding to the function passed in
        /// </summary>
        /// <param name="func"></param>
        /// <param name="target"></param>
        /// <param name="current_xml_node"></param>
        /// <returns></returns>
        private XmlNode CreateFunction(IFunctionBoxBase func, IDataComponent target, XmlNode current_xml_node, MappedPathRecord path_records)
        {
            // Collects one parameter per input in mapping order, calls the function's Calculation
            // to produce an XPath for a variable, and then writes that variable plus the target
            // output. A schema-node input adds a loop and a variable for the input; a function
            // input recurses, with this function as the target.
            try
            {
                // holds the position for target element
                ArrayList _ps = new ArrayList();

                int i = 0;
                XmlNode node = current_xml_node;
                XmlNode modified_node = doc.CreateElement("Temp");
                XmlNode _position_node = modified_node;
                ISchemaTreeNode schemaTreeNode = null;

                // Parent of the incoming insertion point, captured before node moves. Later it
                // decides whether the variable is appended and where an attribute target is
                // placed.
                XmlNode old_current_xml_node = null;
                if (current_xml_node != null && current_xml_node.ParentNode != null)
                {
                    old_current_xml_node = current_xml_node.ParentNode;
                }


                // check all source mappings of current target node
                for (i = 0; i < func.SourceMappings.Count; i++)
                {
                    IDataComponent source = func.SourceMappings[i];
                    if (source is ISchemaTreeNode)
                    {
                        schemaTreeNode = (ISchemaTreeNode)source;
                        // Loops for unmapped ancestors of the input come first. When any are
                        // created, the innermost one becomes the insertion point for this input.
                        modified_node = CreateAncestorForEach((ISchemaTreeNode)schemaTreeNode.Node.Parent, node, path_records);
                        if (modified_node != null)
                            node = modified_node;

                        string from_name = XsltCommon.GetVariableName(schemaTreeNode.Node);

                        if (variables.ExistsIn(node, from_name) == false)
                        {
                            string select_from = null;
                            // Attribute inputs are selected without the namespace prefix, for
                            // example $Item/@id. Element inputs use it, for example
                            // $Item/n1:Price.
                            if (schemaTreeNode.IsAttribute == true)
                                select_from = string.Format("${0}/@{1}", XsltCommon.GetVariableName(schemaTreeNode.Node.Parent), schemaTreeNode.Node.Text);
                            else
                                select_from = string.Format("${0}/{1}", XsltCommon.GetVariableName(schemaTreeNode.Node.Parent), this.SourceNamespacePrefix + schemaTreeNode.Node.Text);

                            XmlElement for_each_element = doc.CreateElement(XSL_PREFIX, "for-each", XSL_NAMESPACE_URI);
                            XmlAttribute for_each_select = doc.CreateAttribute("select");
                            for_each_select.Value = select_from;
                            for_each_element.Attributes.Append(for_each_select);

                            XmlElement variable = doc.CreateElement(XSL_PREFIX, "variable", XSL_NAMESPACE_URI);
                            XmlAttribute variable_name = doc.CreateAttribute("name");
                            variable_name.Value = from_name;
                            variable.Attributes.Append(variable_name);
                            XmlAttribute variable_select = doc.CreateAttribute("select");
                            variable.Attributes.Append(variable_select);
                            variable_select.Value = ".";
                            for_each_element.AppendChild(variable);

                            node.AppendChild(for_each_element);
                            variables.Add(for_each_element, from_name);
                            // Later inputs nest inside this loop, so several new inputs produce
                            // nested loops, one inside the other.
                            node = for_each_element;
                        }
                        // Added whether or not a loop was emitted, so the list always holds
                        // exactly one entry per source mapping, in order.
                        _ps.Add(from_name);
                    }
                    else if (source is IFunctionBoxBase)
                    {
                        IFunctionBoxBase _func = (IFunctionBoxBase)source;
                        // The nested function's variable goes at the insertion point it returns,
                        // and this function refers to it by the same GetVariableName name.
                        node = CreateFunction(_func, func, node, path_records);
                        _ps.Add(XsltCommon.GetVariableName(_func));
                    }
                }

                current_xml_node = node;

                // With no inputs, the function box's constant value is the only parameter.
                if (func.SourceMappings.Count == 0)
                    _ps.Add(func.ConstantValue);

                // can't extend function box to ports
                if (target is ISchemaTreeNode)
                {
                    string variable_name = XsltCommon.GetVariableName(func);
                    // Guards against declaring the same variable twice within the same insertion
                    // point.
                    if (variables.ExistsIn(current_xml_node, variable_name) == false)
                    {
                        XmlElement _variable = doc.CreateElement(XSL_PREFIX, "variable", XSL_NAMESPACE_URI);
                        XmlAttribute _variable_name = doc.CreateAttribute("name");
                        _variable_name.Value = variable_name;
                        _variable.Attributes.Append(_variable_name);

                        CalculationCallBackParameter _para = new CalculationCallBackParameter();
                        _para.Doc = doc;
                        _para.CurrentXmlNode = current_xml_node;
                        _para.ParameterList = _ps;
                        _para.CurrentWorkingXmlNode = _variable;
                        _para.CurrentFunction = func;
                        _para.TargetTreeNode = (ISchemaTreeNode)target;
                        // The callback receives the document, the insertion point, the parameter
                        // names and the variable element being built. When it returns null, no
                        // select attribute is added.
                        string _select_exps = func.Calculation.OnCalculation(_para);
                        if (_select_exps != null)
                        {
                            XmlAttribute _select = doc.CreateAttribute("select");
                            _variable.Attributes.Append(_select);
                            _select.Value = _select_exps;
                        }

                        // For Calculation_If, nothing beyond the OnCalculation call happens in
                        // this branch: the variable is neither appended nor registered, and no
                        // target output is created.
                        if (!(func.Calculation is Calculation_If))
                        {
                            ISchemaTreeNode _target_node = (ISchemaTreeNode)target;
                            // The variable goes after the loop variables and the helper
                            // variables of the calculation that it reads.
                            if (old_current_xml_node != null)
                                current_xml_node.AppendChild(_variable);
                            // Registered even when it was not appended, so later ExistsIn checks
                            // at this insertion point will report it.
                            variables.Add(current_xml_node, variable_name);

                            XmlElement _target_element = null;
                            if (_target_node.IsAttribute == true)
                            {
                                _target_element = doc.CreateElement(XSL_PREFIX, "attribute", XSL_NAMESPACE_URI);
                                XmlAttribute _target_element_name = doc.CreateAttribute("name");
                                _target_element_name.Value = _target_node.Node.Text;
                                _target_element.Attributes.Append(_target_element_name);

                                XmlElement _target_element_valueof = doc.CreateElement(XSL_PREFIX, "value-of", XSL_NAMESPACE_URI);
                                XmlAttribute _target_element_valueof_select = doc.CreateAttribute("select");

                                // The attribute's value is the function result, read through
                                // $name.
                                _target_element_valueof_select.Value = "$" + variable_name;
                                _target_element_valueof.Attributes.Append(_target_element_valueof_select);
                                _target_element.AppendChild(_target_element_valueof);

                                // Move the attribute element after the first valueof element.
                                if (old_current_xml_node != null)
                                {
                                    // When the insertion point is that first child, for example a
                                    // target element whose first content is a value-of, the
                                    // attribute is appended and the value-of is moved after it.
                                    // The attribute is then generated before any text.
                                    XmlNode _child = old_current_xml_node.FirstChild;
                                    if (_child != null)
                                    {
                                        XmlNode _grandchild = _child.FirstChild;
                                        if (_grandchild != null)
                                        {
                                            if (_grandchild.LocalName.ToLower().Trim().Equals("value-of"))
                                            {
                                                current_xml_node.AppendChild(_target_element);
                                                _child.RemoveChild(_grandchild);
                                                _child.AppendChild(_grandchild);
                                            }
                                            else
                                                current_xml_node.InsertAfter(_target_element, _variable);
                                        }
                                        else
                                            current_xml_node.AppendChild(_target_element);
                                    }
                                    else
                                        current_xml_node.AppendChild(_target_element);
                                }
                                else
                                    current_xml_node.AppendChild(_target_element);
                            }
                            else
                            {
                                // An element target becomes a literal element holding a value-of
                                // of the function's variable, appended at the insertion point.
                                _target_element = doc.CreateElement(_target_node.Node.Text);
                                XmlElement _target_element_valueof = doc.CreateElement(XSL_PREFIX, "value-of", XSL_NAMESPACE_URI);
                                XmlAttribute _target_element_valueof_select = doc.CreateAttribute("select");
                                _target_element_valueof_select.Value = "$" + variable_name;
                                _target_element_valueof.Attributes.Append(_target_element_valueof_select);
                                _target_element.AppendChild(_target_element_valueof);
                                current_xml_node.AppendChild(_target_element);
                            }
                        }
                    }
                }
                else if (target is IFunctionBoxBase)
                {
                    // A function feeding another function produces only its variable. The outer
                    // call adds the same name to its parameter list.
                    string variable_name = XsltCommon.GetVariableName(func);
                    if (variables.ExistsIn(current_xml_node, variable_name) == false)
                    {
                        XmlElement _variable = doc.CreateElement(XSL_PREFIX, "variable", XSL_NAMESPACE_URI);
                        XmlAttribute _variable_name = doc.CreateAttribute("name");
                        _variable_name.Value = variable_name;
                        _variable.Attributes.Append(_variable_name);

                        CalculationCallBackParameter _para = new CalculationCallBackParameter();
                        _para.Doc = doc;
                        _para.CurrentXmlNode = current_xml_node;
                        _para.ParameterList = _ps;
                        _para.CurrentWorkingXmlNode = _variable;
                        _para.CurrentFunction = func;

                        string _select_exps = func.Calculation.OnCalculation(_para);
                        if (_select_exps != null)
                        {
                            XmlAttribute _select = doc.CreateAttribute("select");
                            _variable.Attributes.Append(_select);
                            _select.Value = _select_exps;
                        }
                        current_xml_node.AppendChild(_variable);
                        variables.Add(current_xml_node, variable_name);
                    }
                }
                // Returns the insertion point left by the input loops. A calling CreateFunction
                // continues there; Generate ignores it.
                return node;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                // Unlike Generate, this rethrows after logging. A failure in a nested function
                // therefore reaches the calling CreateFunction and ends up in Generate's catch.
                throw;
            }
        }

        /// <summary>
        /// Create attribute based on the current_source_tree_node and target_node.
        /// This is special when the current_source_tree_node is element but target node is attribute.
        /// </summary>
        /// <param name="current_source_tree_node"></param>
        /// <param name="target_node"></param>
        /// <param name="current_xml_node"></param>
        /// <returns></returns>
        private void CreateAttribute(ISchemaTreeNode current_source_tree_node, ISchemaTreeNode target_node, XmlNode current_xml_node, MappedPathRecord path_records)
        {
            // Handles a source that is an attribute. It loops over that attribute and writes
            // either an xsl:attribute or a literal element holding its value.
            XmlNode node = current_xml_node;
            node = CreateAncestorForEach((ISchemaTreeNode)current_source_tree_node.Node.Parent, node, path_records);
            if (node == null)
                node = current_xml_node;

            XmlElement for_each_element = doc.CreateElement(XSL_PREFIX, "for-each", XSL_NAMESPACE_URI);

            XmlAttribute select = doc.CreateAttribute("select");
            string var_name = XsltCommon.GetVariableName(current_source_tree_node.Node.Parent);
            string var_name_prefix = string.Empty;
            // When the parent element's variable is registered at the insertion point, the path is
            // $Item/@id. Otherwise the parent element is reached through the grandparent's
            // variable, for example $Order/n1:Item/@id.
            if (variables.ExistsIn(node, var_name))
            {
                var_name_prefix = "$" + var_name + "/";
            }
            else
            {
                var_name_prefix = "$" + XsltCommon.GetVariableName(current_source_tree_node.Node.Parent.Parent)
                    + "/" + this.SourceNamespacePrefix + current_source_tree_node.Node.Parent.Text + "/";
            }
            select.Value = var_name_prefix + @"@" + current_source_tree_node.Node.Text;
            for_each_element.Attributes.Append(select);

            // An attribute target becomes xsl:attribute with a value-of of the current item; an
            // element target becomes a literal element holding that value.
            if (target_node.IsAttribute == true)
            {
                XmlElement attribute_element = doc.CreateElement(XSL_PREFIX, "attribute", XSL_NAMESPACE_URI);

                XmlAttribute name = doc.CreateAttribute("name");
                name.Value = target_node.Node.Text;
                attribute_element.Attributes.Append(name);

                XmlElement valueof = doc.CreateElement(XSL_PREFIX, "value-of", XSL_NAMESPACE_URI);
                XmlAttribute value_select = doc.CreateAttribute("select");
                value_select.Value = ".";
                valueof.Attributes.Append(value_select);

                attribute_element.AppendChild(valueof);
                for_each_element.AppendChild(attribute_element);
            }
            else
            {
                XmlElement target_element = doc.CreateElement(target_node.Node.Text);
                XmlElement valueof = doc.CreateElement(XSL_PREFIX, "value-of", XSL_NAMESPACE_URI);
                XmlAttribute value_select = doc.CreateAttribute("select");
                value_select.Value = ".";
                valueof.Attributes.Append(value_select);
                target_element.AppendChild(valueof);
                for_each_element.AppendChild(target_element);
            }
            // Appended at the end of the insertion point. No new insertion point is returned, so
            // later mappings and children are written at the same level.
            node.AppendChild(for_each_element);
        }
    }
}
