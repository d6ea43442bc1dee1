/*
 * Holds a namespace URI with an optional prefix, and formats the pair for display.
 */
namespace Evnevia.Composer.Schema.Impl
{
	/// <summary>
	/// Summary description for SchemaNamespace_Impl.
	/// </summary>
	public class SchemaNamespace_Impl : ISchemaNamespace
	{
		private string m_prefix = string.Empty;
		private string m_namespace = string.Empty;

		public SchemaNamespace_Impl(string ns)
		{
			m_namespace = ns;
		}

		public SchemaNamespace_Impl(string prefix, string ns)
		{
			m_prefix = prefix;
			m_namespace = ns;
		}

		public string Prefix
		{
			get { return m_prefix; }
			set { m_prefix = value; }
		}

		public string Namespace
		{
			get { return m_namespace; }
			set { m_namespace = value; }
		}

		public override string ToString()
		{
			// Example: prefix "xs" with namespace "urn:a" gives "xs:urn:a". An empty prefix gives
			// just "urn:a".
			if (m_prefix.Length > 0)
				return m_prefix + ":" + m_namespace;

			return m_namespace;
		}
	}
}
