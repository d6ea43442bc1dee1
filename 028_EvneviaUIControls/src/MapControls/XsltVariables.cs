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
		/// Returns true when a node stored under var_name is the node itself or one of its
		/// ancestors, meaning the variable is in scope there. An unknown name returns false.
		/// </summary>
		public bool ExistsIn(XmlNode node, string var_name)
		{
            bool hasSameVar = false;
            ArrayList paths = null;
            if (m_variables.ContainsKey(var_name))
                paths = (ArrayList)m_variables[var_name];
            if (paths != null)
            {
                for (int i = 0; i < paths.Count; i++)
                {
                    if (IsWithin(node, (XmlNode)paths[i]))
                    {
                        hasSameVar = true;
                        break;
                    }
                }
            }
            return hasSameVar;
		}

		/// <summary>
		/// Records the node under var_name unless the node or an ancestor is already stored, so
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

            for (int i = 0; i < paths.Count; i++)
            {
                if (IsWithin(node, (XmlNode)paths[i]))
                {
                    chk_same = true;
                    break;
                }
            }

            if (!chk_same)
                paths.Add(node);
        }

        /// <summary>
        /// True when scope is the node itself or one of its ancestors; a sibling of the same
        /// name does not count.
        /// </summary>
        private bool IsWithin(XmlNode node, XmlNode scope)
        {
            for (; node != null; node = node.ParentNode)
                if (node == scope)
                    return true;
            return false;
        }

	}
}
