/*
 * Describes one conversion profile: an ID and name, the source folder and source file extension, a
 * mapping file, the output folder and extension, an XML root tag name, a schema location, a backup
 * folder, an effective date range and a monitor flag. Each setter stores its value and calls
 * RenewalModifiedDate. No setter checks a value or ties one field to another.
 */
using System;
using Common.NumericHelper;

namespace Evnevia.ValueObjects.SdctConfigurationVO
{
	/// <summary>
	/// Summary description for SdctConversionProfileVO.
	/// </summary>
	public class SdctConversionProfileVO : AbstractValueObject
	{
		#region declaration
		/// <summary>
		/// SdctAppConfigSettingVO.AddConversionProfileInfo detects duplicates with
		/// ArrayList.Contains rather than by comparing this ID.
		/// </summary>
		private int vID = 0;
		private string profileName = string.Empty;
		private string sourceFolder = string.Empty;
		/// <summary>
		/// Both dates start at DateTime.MinValue and are stored as given. No ordering is enforced
		/// between EffectiveFrom and EffectiveTo.
		/// </summary>
		private DateTime effectiveFrom = DateTime.MinValue;
		private DateTime effectiveTo = DateTime.MinValue;
		/// <summary>
		/// Starts as true, whereas the other fields start empty, zero or at MinValue.
		/// </summary>
		private bool monitorFlag = true;
		/// <summary>
		/// Extensions are stored exactly as given; nothing adds or strips a leading dot.
		/// </summary>
		private string convertFromSourceFileExtension = string.Empty;
		private string conversionMappingFile = string.Empty;
		private string outputFolder = string.Empty;
		private string	outputFileExtension = string.Empty;
		private string xmlRootTagName = string.Empty;
		private string schemaLocation = string.Empty;
		private string backupFolder = string.Empty;
		#endregion

		#region constructor
		public SdctConversionProfileVO()
		{
		}
		#endregion

		#region public methods
		public int ID
		{
			get{ return vID;}
			set{ 
				vID = value;
				RenewalModifiedDate();
			}
		}

		public string ProfileName
		{
			get{ return profileName;}
			set{ 
				profileName = value;
				RenewalModifiedDate();
			}
		}

		public string SourceFolder
		{
			get{ return sourceFolder;}
			set{ 
				sourceFolder = value;
				RenewalModifiedDate();
			}
		}

		public DateTime EffectiveFrom
		{
			get{ return effectiveFrom;}
			set{ 
				effectiveFrom = value;
				RenewalModifiedDate();
			}
		}

		public DateTime EffectiveTo
		{
			get{ return effectiveTo;}
			set{ 
				effectiveTo = value;
				RenewalModifiedDate();
			}
		}

		public bool MonitorFlag
		{
			get{ return monitorFlag;}
			set{ 
				monitorFlag = value;
				RenewalModifiedDate();
			}
		}

		public string ConvertFromSourceFileExtension
		{
			get{ return convertFromSourceFileExtension;}
			set{ 
				convertFromSourceFileExtension = value;
				RenewalModifiedDate();
			}
		}

		public string ConversionMappingFile
		{
			get{ return conversionMappingFile;}
			set{ 
				conversionMappingFile = value;
				RenewalModifiedDate();
			}
		}

		public string OutputFolder
		{
			get{ return outputFolder;}
			set{ 
				outputFolder = value;
				RenewalModifiedDate();
			}
		}

		public string OutputFileExtension
		{
			get{ return outputFileExtension;}
			set{ 
				outputFileExtension = value;
				RenewalModifiedDate();
			}
		}

		public string XmlRootTagName
		{
			get{ return xmlRootTagName;}
			set{ 
				xmlRootTagName = value;
				RenewalModifiedDate();
			}
		}

		public string SchemaLocation
		{
			get{ return schemaLocation;}
			set{ 
				schemaLocation = value;
				RenewalModifiedDate();
			}
		}

		public string BackupFolder
		{
			get{ return backupFolder;}
			set{ 
				backupFolder = value;
				RenewalModifiedDate();
			}
		}
		#endregion
	}
}
