/*
 * Delegate signatures for change notifications: namespace, import and element collection edits,
 * type renames, property grid refreshes, and the end of a collection update.
 */
using System.Windows.Forms;
using Evnevia.Composer.Schema.Gui;

namespace Evnevia.Composer.Schema
{
	public delegate void OnNamespaceChangeEventHandler(NamespaceCollection sender);
	public delegate void OnImportChangeEventHandler(SchemaImportCollection sender);
	public delegate void OnElementChangeEventHandler(SchemaImportCollection sender);
	public delegate void OnSchemaTypeNameChangeEventHandler(object sender);
	public delegate void OnPropertyGridRefreshEventHandler(object sender);
	public delegate void OnFinishCollectionUpdateEventHandler();
}
