/*
 * Holds the application's identity, the values read from its configuration file and the loaded
 * language caption table as plain get/set properties with no logic. AppConfigSetting derives from
 * it to give one shared instance, and AppConfigSettingHelper fills that instance from the config
 * file.
 */
using System.Data;

namespace Evnevia.AppSettingConfiguration
{
	public class AppConfigSettingVO
	{
		#region class level private variables
		/// <summary>
		/// Every string field starts as an empty string, not null, so a value never set reads as
		/// "". AppConfigSettingHelper tests these with its null-or-empty check.
		/// </summary>
		private string mAppPath = string.Empty;
		private string mAppName = string.Empty;
		private string mAppDisplayName = string.Empty;		
		private string mAppVersion = string.Empty;
		/// <summary>
		/// If this stays empty, AppConfigSettingHelper builds the file name from ApplicationPath
		/// and ApplicationName plus ".config".
		/// </summary>
		private string mAppConfigFile = string.Empty;
		private string mLangCode = string.Empty;
		private string mLog4netConfigFile = string.Empty;
		private string mLangCapFile = string.Empty;
		private string mLangCapDTName = string.Empty;
		/// <summary>
		/// The caption table stays null until a caption file and a matching table are both found.
		/// </summary>
		private DataTable mLangCapDT = null;
		private string mAttachmentDigitalSignatureFolder = string.Empty;
		private string mW3CNS = string.Empty;
		private string mW3CNamespace = string.Empty;
		private string mW3CNamespaceVariable = string.Empty;
		private string mEvneviaTargetNamespace = string.Empty;
		private string mXslTagPrefix = string.Empty;
		private string mW3CXslNamespaceUri = string.Empty;
		private string mW3CXsdNamespaceUri = string.Empty;
		#endregion

		#region class constructor
		public AppConfigSettingVO()
		{
		}		
		#endregion

		#region public access class properties
		/// <summary>
		/// The helper joins this path with ApplicationName, the log4net file name and the caption
		/// file name, so it must be set before loading.
		/// </summary>
		public string ApplicationPath
		{
			get {return this.mAppPath;}
			set {this.mAppPath = value;}
		}

		public string ApplicationName
		{
			get {return this.mAppName;}
			set {this.mAppName = value;}
		}

		public string ApplicationDisplayName
		{
			get {return this.mAppDisplayName;}
			set {this.mAppDisplayName = value;}
		}

		public string ApplicationVersion
		{
			get {return this.mAppVersion;}
			set {this.mAppVersion = value;}
		}

		/// <summary>
		/// Setting this before loading skips the name lookup and uses the given file directly.
		/// </summary>
		public string ApplicationConfigurationFile
		{
			get {return this.mAppConfigFile;}
			set {this.mAppConfigFile = value;}
		}

		public string LanguageCode
		{
			get {return this.mLangCode;}
			set {this.mLangCode = value;}
		}

		public string Log4NetConfigurationFile
		{
			get {return this.mLog4netConfigFile;}
			set {this.mLog4netConfigFile = value;}
		}

		public string LanguageCaptionFile
		{
			get {return this.mLangCapFile;}
			set {this.mLangCapFile = value;}
		}

		public string LanguageCaptionDataTableName
		{
			get {return this.mLangCapDTName;}
			set {this.mLangCapDTName = value;}
		}

		/// <summary>
		/// This receives the table returned by GetClonedDataTable, not the DataSet that was loaded
		/// from the caption file.
		/// </summary>
		public DataTable LanguageCaptionDataTable
		{
			get {return this.mLangCapDT;}
			set {this.mLangCapDT = value;}
		}

		public string AttachmentDigitalSignatureFolder
		{
			get {return this.mAttachmentDigitalSignatureFolder;}
			set {this.mAttachmentDigitalSignatureFolder = value;}
		}

		/// <summary>
		/// This is filled from the config column "W3CNS" and defaults to "xmlns".
		/// </summary>
		public string W3CXmlNS
		{
			get {return this.mW3CNS;}
			set {this.mW3CNS = value;}
		}

		public string W3CNamespace
		{
			get {return this.mW3CNamespace;}
			set {this.mW3CNamespace = value;}
		}

		/// <summary>
		/// This is filled from the config column "W3CNamespaceVariable" and defaults to "xsi".
		/// </summary>
		public string W3CXmlNSVariable
		{
			get {return this.mW3CNamespaceVariable;}
			set {this.mW3CNamespaceVariable = value;}
		}

		public string EvneviaTargetNamespace
		{
			get {return this.mEvneviaTargetNamespace;}
			set {this.mEvneviaTargetNamespace = value;}
		}

		public string XslTagPrefix
		{
			get {return this.mXslTagPrefix;}
			set {this.mXslTagPrefix = value;}
		}

		public string W3CXslNamespaceUri
		{
			get {return this.mW3CXslNamespaceUri;}
			set {this.mW3CXslNamespaceUri = value;}
		}

		public string W3CXsdNamespaceUri
		{
			get {return this.mW3CXsdNamespaceUri;}
			set {this.mW3CXsdNamespaceUri = value;}
		}
		#endregion
	}
}
