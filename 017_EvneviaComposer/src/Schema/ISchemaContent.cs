using System.Xml.Schema;

using Evnevia.Composer.Schema;
namespace Evnevia.Composer.Schema
{
	// for SchemaComplexType, SchemaComplexContent
	/// <summary>
	/// Summary description for ISchemaContent.
	/// </summary>
	public interface ISchemaContent
	{
		/// <summary>
		/// Listeners are notified when the property grid has to be redrawn.
		/// </summary>
		OnPropertyGridRefreshEventHandler PropertyGridRefresh
		{ get; set; }
		void OnPropertyGridRefresh(object sender);

		/// <summary>
		/// Checks that the content is consistent with its schema.
		/// </summary>
		void Validate();

		XmlSchema SchemaObject
		{ get; }
	}
}
