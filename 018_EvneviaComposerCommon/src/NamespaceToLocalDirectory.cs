/*
 * Pairs a namespace prefix with a local directory so that schema locations under that prefix can
 * be rewritten as local paths.
 */
using System;

namespace Evnevia.ComposerCommon
{
	/// <summary>
	/// Summary description for NamespaceToLocalDirectory.
	/// </summary>
	public class NamespaceToLocalDirectory
	{
		public NamespaceToLocalDirectory()
		{
		
		}
		public NamespaceToLocalDirectory(string ns, string dir)
		{
			m_ns = ns;
			m_dir = dir;
		}

		string m_ns;
		public string Namespace 
		{
			get
			{
				return m_ns;
			}
			set
			{
				m_ns = value;
			}
		}
		string m_dir;
		public string LocalDirectory 
		{
			get
			{
				return m_dir;
			}
			set
			{
				m_dir = value;
			}
		}
		/// <summary>
		/// Case-sensitive prefix test, while ReplaceNamespaceToLocalDirectory swaps every
		/// occurrence of Namespace. Both throw if Namespace is still null from the parameterless
		/// constructor.
		/// </summary>
		public bool MatchNamespace ( string schemaLocation ) { return schemaLocation.StartsWith ( Namespace );}
		public string ReplaceNamespaceToLocalDirectory ( string ns) 
		{return ns.Replace ( Namespace, LocalDirectory );} 
	}
}
