namespace Evnevia.Composer.Schema
{
	/// <summary>
	/// Summary description for ISchemaSimpleContent.
	/// </summary>
	public interface ISchemaSimpleContent : ISchemaContent
	{
		/// <summary>
		/// Name of the complex type that owns this content.
		/// </summary>
		string ComplexTypeName
		{ get; }
	}
}
