namespace Evnevia.Composer.Schema
{
	/// <summary>
	/// Summary description for ISchemaSimpleContentRestriction.
	/// </summary>
	public interface ISchemaSimpleContentRestriction : ISchemaSimpleContent
	{
		SchemaAttributeCollection Attributes
		{ get; }
				
		/// <summary>
		/// Facets applied to the base type.
		/// </summary>
		RestrictionCollection Restrictions
		{ get; }
	}
}
