namespace Evnevia.Composer.Schema
{
	/// <summary>
	/// Simple content that extends a base type: the owning complex type's name with the base type
	/// and the attributes the extension adds.
	/// </summary>
	public interface ISchemaSimpleContentExtension : ISchemaSimpleContent, ISchemaExtension
	{
	}
}
