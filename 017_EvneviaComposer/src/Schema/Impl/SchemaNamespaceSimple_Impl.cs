using System.ComponentModel;


namespace Evnevia.Composer.Schema.Impl
{
	/// <summary>
	/// Summary description for SchemaNamespaceSimple_Impl.
	/// </summary>
	public class SchemaNamespaceSimple_Impl : ISchemaNamespace
	{
		/// <summary>
		/// Namespace local variable
		/// </summary>
		private string m_namespace = string.Empty;

		/// <summary>
		/// The prefix is stored but hidden from the grid, so only the namespace can be edited.
		/// </summary>
		private string m_prefix = string.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="SchemaNamespaceSimple_Impl"/> class with the specified
		/// parameters;
		/// </summary>
		/// <param name="ns"></param>
		public SchemaNamespaceSimple_Impl(string ns)
		{
			m_namespace = ns;			
		}

		/// <summary>
		/// Unlike the other namespace class, there is no ToString override, so the grid shows the
		/// type name.
		/// </summary>
		public SchemaNamespaceSimple_Impl(string prefix, string ns)
		{
			m_prefix = prefix;
			m_namespace = ns;			
		}

		/// <summary>
		/// Gets or sets the namespace prefix.
		/// </summary>
		[BrowsableAttribute(false)]
		public string Prefix
		{
			get { return m_prefix;}
			set { m_prefix = value;}
		}

		/// <summary>
		/// Gets or sets the namespace.
		/// </summary>
		public string Namespace
		{
			get { return m_namespace;}
			set { m_namespace = value; }
		}
	}
}
