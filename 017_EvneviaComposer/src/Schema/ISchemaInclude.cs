namespace Evnevia.Composer.Schema
{
	/// <summary>
	/// Summary description for IncludeSchemaInterface.
	/// </summary>
	public interface ISchemaInclude
	{
		/// <summary>
		/// An include has only an id and a location, with no namespace.
		/// </summary>
		string Id
		{ get; set;	}

		string SchemaLocation
		{ get; set;	}
	}
}
