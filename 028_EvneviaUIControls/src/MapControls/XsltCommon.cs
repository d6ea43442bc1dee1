/*
 * Static helpers for generating XSLT. Two build variable names: one from a tree node's ancestor
 * path, one from a data component id. One appends a template under the stylesheet root unless a
 * template with that name exists, and one tests whether an XPath matches.
 */
using System;
using System.Xml;
using System.Text;
using System.Resources;
using System.Runtime.InteropServices;

namespace Evnevia.UI.Controls.MapControls
{
	public class XsltCommon
	{
		public static string XSL_NAMESPACE_URI = "http://www.w3.org/1999/XSL/Transform";
		public static string XSL_PREFIX = "xsl";

		public XsltCommon()
		{
		}

		public static string GetVariableName( System.Windows.Forms.TreeNode node )
		{
			StringBuilder nomenclature = new StringBuilder();

			if( node != null )
			{
				// Walks up to the root, prepending each ancestor's text, so node "c" under "b"
				// under "a" yields "a_b_c"; a null node yields an empty string.
				for( System.Windows.Forms.TreeNode currentNode = node.Parent; currentNode != null; currentNode = currentNode.Parent )
				{
					nomenclature.Insert( 0, currentNode.Text + "_" );
				}
				nomenclature.Append( node.Text );
			}

			return nomenclature.ToString();
		}

		public static string GetVariableName( IDataComponent node )
		{
			// Strips every hyphen, so id "ab-12" becomes "result_ab12".
			return  "result_" + node.DataComponentId.Replace("-", "");
		}

		public static void FindAndAddTemplateName( XmlNode node, string name, XmlNode node_to_add )
		{
			bool found = false;
			XmlNode ownerDocument = node.OwnerDocument;
			// Only runs for a node whose document has no parent; the document element is
			// taken as the stylesheet root, and its direct children are searched for a template
			// whose name attribute equals name.
			if( ownerDocument.ParentNode == null )
			{
				ownerDocument = node.OwnerDocument.DocumentElement;
				for( XmlNode n1 = ownerDocument.FirstChild; n1  != null; n1 = n1.NextSibling )
				{
					// Matches by local name only, so a template element in any namespace counts.
					if( n1.LocalName.Equals("template") )
					{
						for( int i1 = 0; i1 < n1.Attributes.Count; i1++ )
						{
							XmlAttribute attr1 = n1.Attributes[i1];
							if( attr1.LocalName.Equals("name") && attr1.Value.Equals(name) )
							{
								found = true;
								break;
							}
						}
						if( found ) break;
					}
				}

				if( !found )
					ownerDocument.AppendChild( node_to_add );
			}
		}

		public static bool FindXPath( string xpath, XmlDocument document, XmlNode node )
		{
			XmlNamespaceManager manager = new XmlNamespaceManager(document.NameTable);
			manager.AddNamespace(XSL_PREFIX, XSL_NAMESPACE_URI);
			manager.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");

			// True when at least one node matches; the manager lets the XPath use xsl and xsi
			// prefixes.
			return (node.SelectSingleNode( xpath, manager ) != null);
		}
	}
}
