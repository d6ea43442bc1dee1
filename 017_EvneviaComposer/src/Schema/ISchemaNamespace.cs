namespace Evnevia.Composer.Schema
{
	/// <summary>
	/// Summary description for NamespaceSchemaInterface.
	/// </summary>
	public interface ISchemaNamespace
	{
		/// <summary>
		/// Prefix bound to Namespace.
		/// </summary>
		string Prefix
		{ get; set;	}

		string Namespace
		{ get; set;	}
	}
}
