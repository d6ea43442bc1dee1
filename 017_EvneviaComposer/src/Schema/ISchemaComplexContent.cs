namespace Evnevia.Composer.Schema
{
	/// <summary>
	/// Summary description for ISchemaComplexContent.
	/// </summary>
	public interface ISchemaComplexContent : ISchemaDefaultComplexContent
	{
		/// <summary>
		/// Adds attributes to the default element content.
		/// </summary>
		SchemaAttributeCollection Attributes
		{ get; }
	}
}
