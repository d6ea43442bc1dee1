/*
 * Gathers the application settings in one object: a SdctConfigVO, four ArrayLists (conversion
 * profiles, organization emails, predefined officer emails and namespace-to-folder entries) and a
 * database connection string. Assigning SdctConfigInstance rebuilds that string, decrypting the
 * stored database password with the config's AES private key. The Add methods recreate a list that
 * ClearContent or a Clear helper has set to null, and they skip items already present.
 * SdctAppConfigSetting derives from this value object and hands out one shared instance through
 * GetInstance.
 */
using System;
using System.Collections;
using Common.StringHelper;
using Common.NumericHelper;

namespace Evnevia.ValueObjects.SdctConfigurationVO
{
	#region SdctAppConfigSettingVO
	/// <summary>
	/// Summary description for SdctAppConfigSettingVO.
	/// </summary>
	public class SdctAppConfigSettingVO : AbstractValueObject
	{
		#region declaration
		/// <summary>
		/// Null until SdctConfigInstance is set, and null again after ClearContent. While it is
		/// null, BuildupDbConnectionString returns an empty string.
		/// </summary>
		private SdctConfigVO sdctConfigVO = null;
		private ArrayList sdctConversionProfileList = new ArrayList(255);
		private ArrayList sdctOrganizationEmailList = new ArrayList(255);
		private ArrayList sdctPredefinedSubjectOfficerList = new ArrayList(255);
		private ArrayList sdctSchemaNSToLocalFolderList = new ArrayList(255);
		/// <summary>
		/// Set directly through DbConnectionString or rebuilt whenever SdctConfigInstance is
		/// assigned, so whichever happens last wins. ClearContent leaves it unchanged.
		/// </summary>
		private string dbConnectString = string.Empty;
		#endregion

		#region constructor
		public SdctAppConfigSettingVO(){}
		#endregion

		#region public methods
		public string DbConnectionString
		{
			get{ return dbConnectString;}
			set{ 
				dbConnectString = value;
				RenewalModifiedDate();
			}
		}

		public SdctConfigVO SdctConfigInstance
		{
			get{ return sdctConfigVO;}
			set{ 
				// The field must be set before the rebuild below, because
				// BuildupDbConnectionString reads it. Assigning null leaves an empty connection
				// string.
				sdctConfigVO = value;
				// build up db connection string
				dbConnectString = BuildupDbConnectionString();
				RenewalModifiedDate();
			}
		}

		public ArrayList SdctConversionProfileList
		{
			get{ return sdctConversionProfileList;}
			set{ 
				// The old list is cleared before the new one is taken, so a caller that still
				// holds the old list sees it empty. Assigning the same list back keeps its contents.
				if ( !object.ReferenceEquals(value, sdctConversionProfileList) )
					ClearSdctConversionProfileList();
				sdctConversionProfileList = value;
				RenewalModifiedDate();
			}
		}

		public ArrayList SdctSchemaNamespaceToLocalFolderList
		{
			get{ return sdctSchemaNSToLocalFolderList;}
			set{ 
				if ( !object.ReferenceEquals(value, sdctSchemaNSToLocalFolderList) )
					ClearSdctSchemaNSToLocalFolderList();
				sdctSchemaNSToLocalFolderList = value;
				RenewalModifiedDate();
			}
		}

		public ArrayList SdctOrganizationEmailList
		{
			get{ return sdctOrganizationEmailList;}
			set{ 
				if ( !object.ReferenceEquals(value, sdctOrganizationEmailList) )
					ClearOrganizationEmailList();
				sdctOrganizationEmailList = value;
				RenewalModifiedDate();
			}
		}

		public ArrayList SdctPredefinedSubjectOfficerList
		{
			get{ return sdctPredefinedSubjectOfficerList;}
			set{ 
				if ( !object.ReferenceEquals(value, sdctPredefinedSubjectOfficerList) )
					ClearPredefinedSubjectOfficerEmailList();
				sdctPredefinedSubjectOfficerList = value;
				RenewalModifiedDate();
			}
		}

		/// <summary>
		/// A null argument is ignored. Duplicates are found with ArrayList.Contains, which compares
		/// items with Equals rather than by their ID.
		/// </summary>
		public void AddConversionProfileInfo(SdctConversionProfileVO arg)
		{
			if (arg != null)
			{
				// The list is null after ClearContent or a Clear helper, so it is recreated here
				// instead of throwing.
				if ( sdctConversionProfileList == null )
				{
					sdctConversionProfileList = new ArrayList(255);
					sdctConversionProfileList.Add(arg);
					RenewalModifiedDate();
				}
				else
				{
					if ( !sdctConversionProfileList.Contains(arg) )
					{
						sdctConversionProfileList.Add(arg);
						RenewalModifiedDate();
					}
				}
			}
		}

		public void AddOrganizationEmailInfo(SdctOrganizationEmailVO arg)
		{
			if (arg != null)
			{
				// Follows the same null-list and Contains rules as AddConversionProfileInfo. In
				// this first-item branch, RenewalModifiedDate is not called.
				if ( sdctOrganizationEmailList == null )
				{
					sdctOrganizationEmailList = new ArrayList(255);
					sdctOrganizationEmailList.Add(arg);
				}
				else
				{
					if ( !sdctOrganizationEmailList.Contains(arg) )
					{
						sdctOrganizationEmailList.Add(arg);
						RenewalModifiedDate();
					}
				}
			}
		}

		public void AddSchemaNamespaceToLocalFolderInfo(SdctNamespaceToLocalFolder arg)
		{
			if (arg != null)
			{
				if ( sdctSchemaNSToLocalFolderList == null )
				{
					sdctSchemaNSToLocalFolderList = new ArrayList(255);
					sdctSchemaNSToLocalFolderList.Add(arg);
				}
				else
				{
					if ( !sdctSchemaNSToLocalFolderList.Contains(arg) )
					{
						sdctSchemaNSToLocalFolderList.Add(arg);
						RenewalModifiedDate();
					}
				}
			}
		}

		public void AddPredefinedSubjectOfficerEmailInfo(SdctPredefinedSubjectOfficerEmailVO arg)
		{
			if (arg != null)
			{
				if ( sdctPredefinedSubjectOfficerList == null )
				{
					sdctPredefinedSubjectOfficerList = new ArrayList(255);
					sdctPredefinedSubjectOfficerList.Add(arg);
				}
				else
				{
					if ( !sdctPredefinedSubjectOfficerList.Contains(arg) )
					{
						sdctPredefinedSubjectOfficerList.Add(arg);
						RenewalModifiedDate();
					}
				}
			}
		}

		/// <summary>
		/// Returns an empty string when no SdctConfigVO is set. Otherwise it fills the eight
		/// placeholders of a Jet OLEDB 4.0 connection string: the data source, user id and password
		/// from the config, plus five fixed settings.
		/// </summary>
		public string BuildupDbConnectionString()
		{
			string rtnStr = string.Empty;
			if (sdctConfigVO != null)
			{
				string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};User Id={1};Jet OLEDB:Database Password={2};Mode={3};Jet OLEDB:Database Locking Mode={4};Jet OLEDB:Global Partial Bulk Ops={5};Jet OLEDB:Global Bulk Transactions={6};Jet OLEDB:SFP={7}";
				object[] param = new object[8];
				param[0] = sdctConfigVO.LoggerDb;
				param[1] = sdctConfigVO.LoggerDbLoginId;
				// LoggerDbLoginPassword is decrypted with AESPrivateKey, so the result holds the
				// decrypted password. An exception from the decryption is not caught here, so it
				// reaches the caller, including the SdctConfigInstance setter.
				param[2] = Evnevia.ValueObjects.ValueObjectHelper.EncryptDecryptHelper.AESDecryptValueFromBCS64(sdctConfigVO.AESPrivateKey, sdctConfigVO.LoggerDbLoginPassword);
				param[3] = "3";
				param[4] = "1";
				param[5] = "2";
				param[6] = "1";
				param[7] = "False";
				rtnStr = String.Format(connStr, param);
			}
			return rtnStr;
		}

		/// <summary>
		/// Sets the config and every list to null rather than emptying them, so the list getters
		/// return null until an Add method or a setter supplies a list. The old lists are also
		/// cleared in place.
		/// </summary>
		public void ClearContent()
		{
			sdctConfigVO = null; 
			ClearSdctConversionProfileList();
			ClearOrganizationEmailList();
			ClearPredefinedSubjectOfficerEmailList();
			ClearSdctSchemaNSToLocalFolderList();
			RenewalModifiedDate();
		}

		//	to clear all records retrieved from domain object
		// and dispose the object (to be call by GC)
		protected override void Dispose( bool disposing )
		{
			// Clearing runs only on a Dispose(true) call while disposedValue is false. Exceptions
			// are swallowed, and base.Dispose always runs from the finally block.
			try
			{
				if( !disposedValue )
				{
					if( disposing )
					{
						try
						{
							//  to dispose references here
							ClearContent();
						} 
						catch{}
					}
				}
			}
			catch {}
			finally
			{
				base.Dispose( disposing );
			}
		}		
		#endregion
		
		#region protected methods		
		/// <summary>
		/// Clear empties the list object itself, so any other reference to it also sees it empty.
		/// If Clear throws, for example on a read-only ArrayList wrapper, the exception is
		/// swallowed and the field keeps the list.
		/// </summary>
		protected void ClearSdctSchemaNSToLocalFolderList()
		{
			try
			{
				if ( sdctSchemaNSToLocalFolderList != null )
				{
					sdctSchemaNSToLocalFolderList.Clear();
					sdctSchemaNSToLocalFolderList = null;
				}
			} 
			catch{}
		}

		protected void ClearSdctConversionProfileList()
		{
			try
			{
				if ( sdctConversionProfileList != null )
				{
					sdctConversionProfileList.Clear();
					sdctConversionProfileList = null;
				}
			} 
			catch{}
		}

		protected void ClearOrganizationEmailList()
		{
			try
			{
				if ( sdctOrganizationEmailList != null )
				{
					sdctOrganizationEmailList.Clear();
					sdctOrganizationEmailList = null;
				}
			} 
			catch{}
		}

		protected void ClearPredefinedSubjectOfficerEmailList()
		{
			try
			{
				if ( sdctPredefinedSubjectOfficerList != null )
				{
					sdctPredefinedSubjectOfficerList.Clear();
					sdctPredefinedSubjectOfficerList = null;
				}
			} 
			catch{}
		}
		#endregion
	}
	#endregion

	#region SdctAppConfigSetting
	/// <summary>
	/// Summary description for SdctAppConfigSetting.
	/// </summary>
	public class SdctAppConfigSetting : SdctAppConfigSettingVO
	{
		private static SdctAppConfigSetting mObj;
		private static bool mCheckFlag = false;

		private SdctAppConfigSetting(){}

		/// <summary>
		/// The first call creates the instance and sets mCheckFlag, and later calls return that
		/// same object. The private constructor keeps other code from creating its own.
		/// </summary>
		public static SdctAppConfigSetting GetInstance()
		{
			if (mCheckFlag == false)
			{
				SdctAppConfigSetting.mObj	=	new SdctAppConfigSetting();
				SdctAppConfigSetting.mCheckFlag	=	true;
				return SdctAppConfigSetting.mObj;
			}
			else
				return SdctAppConfigSetting.mObj;
		}		
	}
	#endregion
}
