using Evnevia.Reader.Configuration;

namespace Evnevia.Reader
{
	/// <summary>
	/// The Reader's data conversion mapper document (.cnv) over the Reader's schema folder.
	/// </summary>
	public class RMapperEditorPanel : Evnevia.Designer.MapperEditorPanel
	{
		public RMapperEditorPanel()
		{
			this.Name = "RMapperEditorPanel";
		}

		protected override string GetSchemaRootDirectory()
		{
			return ReaderConfigHelper.GetSchemaRootDirectory();
		}
	}
}
