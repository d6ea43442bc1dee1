/*
 * Maps one XSD namespace to a local folder under an integer ID, and each setter stores its value
 * and calls RenewalModifiedDate. Instances are collected through
 * SdctAppConfigSettingVO.AddSchemaNamespaceToLocalFolderInfo, which skips an instance already in
 * its list.
 */
using Common.NumericHelper;

namespace Evnevia.ValueObjects.SdctConfigurationVO
{
	/// <summary>
	/// Summary description for SdctNamespaceToLocalFolder.
	/// </summary>
	public class SdctNamespaceToLocalFolder : AbstractValueObject
	{
		#region declaration
		private int voID = 0;
		private string xsdNamespace = string.Empty;
		private string localFolder = string.Empty;
		#endregion

		#region constructor
		public SdctNamespaceToLocalFolder()
		{
		}
		#endregion

		#region public methods
		public int ID
		{
			get{ return voID;}
			set{ 
				voID = value;
				RenewalModifiedDate();
			}
		}

		public string XsdNamepsace
		{
			get{ return xsdNamespace;}
			set{ 
				xsdNamespace = value;
				RenewalModifiedDate();
			}
		}

		public string LocalFolder
		{
			get{ return localFolder;}
			set{ 
				localFolder = value;
				RenewalModifiedDate();
			}
		}
		#endregion
	}
}
