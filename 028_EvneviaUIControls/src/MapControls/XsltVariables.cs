using System;
using System.Collections;
using System.Xml;


namespace Evnevia.UI.Controls.MapControls
{
	/// <summary>
	/// XsltVariables 的摘要描述。
	/// </summary>
	public class XsltVariables
	{
		private Hashtable m_variables = new Hashtable();

		public XsltVariables()
		{
		}

		/// <summary>
		/// Returns true when a path already stored under var_name is a prefix of the node's path,
		/// meaning an ancestor or the node itself already declared the variable. An unknown name
		/// returns false.
		/// </summary>
		public bool ExistsIn(XmlNode node, string var_name)
		{
            bool hasSameVar = false;
            ArrayList paths = null;
            if (m_variables.ContainsKey(var_name))
                paths = (ArrayList)m_variables[var_name];
            if (paths != null)
            {
                string path = GetVariablePath(node);

                for (int i = 0; i < paths.Count; i++)
                {
                    string p = (string)paths[i];
                    // The prefix test is plain string matching, so a stored "a/b" also matches a
                    // node at "a/bc".
                    if (path.StartsWith(p))
                    {
                        hasSameVar = true;
                        break;
                    }
                }
            }
            return hasSameVar;
		}

		/// <summary>
		/// Records the node's path under var_name unless an ancestor path is already stored, so
		/// only the outermost declaration is kept.
		/// </summary>
		public	void	Add(XmlNode node, string var_name)
		{
            ArrayList paths = null;
            if (m_variables.ContainsKey(var_name))
                paths = (ArrayList)m_variables[var_name];
            else
            {
                // The first use of a name creates its path list.
                paths = new ArrayList();
                m_variables.Add(var_name, paths);
            }

            bool chk_same = false;
            string path = GetVariablePath(node);

            for (int i = 0; i < paths.Count; i++)
            {
                string p = (string)paths[i];
                if (path.StartsWith(p))
                {
                    chk_same = true;
                    break;
                }
            }

            if (!chk_same)
                paths.Add(path);
        }

        /// <summary>
        /// Builds a slash-joined path of node names from the root down, for example
        /// "#document/root/item" for an item element under root.
        /// </summary>
        private string GetVariablePath(XmlNode node)
        {
            string paths = string.Empty;
            if (node.ParentNode != null)
                paths = GetVariablePath(node.ParentNode) + "/";
            paths += node.Name;
            return paths;
        }

	}
}
