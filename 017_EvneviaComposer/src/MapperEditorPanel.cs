using Evnevia.Composer.Configuration;

namespace Evnevia.Composer
{
	/// <summary>
	/// The Composer's data conversion mapper document (.cnv) over the Composer's schema folder.
	/// </summary>
	public class MapperEditorPanel : Evnevia.Designer.MapperEditorPanel
	{
		protected override string GetSchemaRootDirectory()
		{
			return ComposerConfigHelper.GetSchemaRootDirectory();
		}
	}
}
