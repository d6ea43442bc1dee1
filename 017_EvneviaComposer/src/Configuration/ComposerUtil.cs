/*
 * Holds the registry path and value names that ComposerConfigHelper reads and writes, plus file
 * locations built from the application's startup folder.
 */
using Microsoft.Win32;
using System.Windows.Forms;


namespace Evnevia.Composer.Configuration
{
	/// <summary>
	/// Summary description for ComposerUtil.
	/// </summary>
	public class ComposerUtil
	{
		public static string ConfigRegistryRoot = "SOFTWARE";
		public static string ConfigRegistryChild = "EVNEVIAComposer";
		/// <summary>
		/// Evaluates to SOFTWARE\EVNEVIAComposer, relative to whichever hive opens it.
		/// </summary>
		public static string ConfigRegistry = ConfigRegistryRoot + "\\" + ConfigRegistryChild;
		public static string SchemaRootFolderRegistryName = "SchemaRootFolder";
		public static string AgentCodeRegistryName = "AgentCode";
		public static string CountryCodeRegistryName = "CountryCode";
		public static string ShowMessageRegistryName = "ShowMessage";
		public static string CountryCodeFile = "CountryCode.xml";

		public static string AppicationDirectory = Application.StartupPath;
		/// <summary>
		/// Static fields initialize in textual order, so AppicationDirectory is already set when
		/// this line runs.
		/// </summary>
		public static string BatchConversionFile = AppicationDirectory + @"\BatchConversion.xml";
		
		public ComposerUtil()
		{
		}
	}
}
