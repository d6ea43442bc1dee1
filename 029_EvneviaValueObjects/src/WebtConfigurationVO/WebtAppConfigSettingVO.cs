/*
 * Keeps application settings in one serializable object: a WebtConfigVO, eight lookup lists of
 * value objects, and a database connection string derived from that config. Callers fill the lists
 * through the Add methods, which skip null and duplicate items. They read single items back with
 * the Get...ById and Get...ByCodeValue methods; each is a linear scan that returns null when
 * nothing matches. Assigning WebtConfigInstance rebuilds the connection string, so assign it after
 * the config's logger database fields are filled. ClearContent, also run by Dispose, empties and
 * nulls every list; an Add method recreates its list on demand, and until then the list getter
 * returns null.
 */
using System;
using System.Collections;

namespace Evnevia.ValueObjects.WebtConfigurationVO
{
	/// <summary>
	/// WebtAppConfigSettingVO 的摘要描述。
	/// </summary>
	[Serializable()]
	public class WebtAppConfigSettingVO : AbstractValueObject
	{
		private WebtConfigVO	webtConfigVO						= null;
		/// <summary>
		/// Every list starts empty with room for 255 items; that number is only the initial
		/// capacity, and the list grows past it.
		/// </summary>
		private ArrayList		webtEmdsReferenceList				= new ArrayList(255);
		private ArrayList		webtMonitorFolderList				= new ArrayList(255);
		private ArrayList		webtEdmsDocumentStatusList			= new ArrayList(255);
		private ArrayList		webtEdmsIOTypeList					= new ArrayList(255);
		private ArrayList		webtEdmsCategoryList				= new ArrayList(255);
		private ArrayList		webtEdmsSourceList					= new ArrayList(255);
		private ArrayList		webtOrganizationEmailList			= new ArrayList(255);
		private ArrayList		webtPredefinedSubjectOfficerList	= new ArrayList(255);
		/// <summary>
		/// Set directly through DbConnectionString or overwritten whenever WebtConfigInstance is
		/// assigned; ClearContent leaves it untouched.
		/// </summary>
		private string			dbConnectString						= string.Empty;

		public WebtAppConfigSettingVO()
		{
		}

		#region Properties

		public string	DbConnectionString
		{
			get { return dbConnectString; }
			set
			{
				dbConnectString = value;
				RenewalModifiedDate();
			}
		}

		public WebtConfigVO   WebtConfigInstance
		{
			get { return webtConfigVO; }
			// Later changes to the config's own properties do not update dbConnectString; only
			// another assignment here, or storing a fresh BuildupDbConnectionString result, does.
			// Assigning null stores an empty string.
			set
			{
				webtConfigVO	= value;
				dbConnectString	= BuildupDbConnectionString();
				RenewalModifiedDate();
			}
		}

		/// <summary>
		/// The old list is cleared before a different reference is stored; passing the same
		/// instance back keeps its entries. The other list setters below work the same way.
		/// </summary>
		public ArrayList		WebtOrganizationEmailList
		{
			get { return webtOrganizationEmailList; }
			set
			{
				// Because the old list is emptied in place, any other code still holding that
				// ArrayList sees it become empty; assigning null clears and drops the current
				// list.
				if (!object.ReferenceEquals(webtOrganizationEmailList, value))
					ClearOrganizationEmailList();
				webtOrganizationEmailList = value;
				RenewalModifiedDate();
			}
		}

		public ArrayList		WebtPredefinedSubjectOfficerList
		{
			get { return webtPredefinedSubjectOfficerList; }
			set
			{
				if (!object.ReferenceEquals(webtPredefinedSubjectOfficerList, value))
					ClearPredefinedSubjectOfficerEmailList();
				webtPredefinedSubjectOfficerList = value;
				RenewalModifiedDate();
			}
		}

		public ArrayList	WebtEmdsReferenceList
		{
			get { return webtEmdsReferenceList; }
			set
			{
				if (!object.ReferenceEquals(webtEmdsReferenceList, value))
					ClearEmdsReferenceList();
				webtEmdsReferenceList = value;
				RenewalModifiedDate();
			}
		}

		public ArrayList    WebtMonitorFolderList
		{
			get { return webtMonitorFolderList; }
			set
			{
				if (!object.ReferenceEquals(webtMonitorFolderList, value))
					ClearMonitorFolderList();
				webtMonitorFolderList = value;
				RenewalModifiedDate();
			}
		}

		public ArrayList	WebtEdmsDocumentStatusList
		{
			get { return webtEdmsDocumentStatusList; }
			set
			{
				if (!object.ReferenceEquals(webtEdmsDocumentStatusList, value))
					ClearWebtEdmsDocumentStatusList();
				webtEdmsDocumentStatusList	= value;
				RenewalModifiedDate();
			}
		}

		public ArrayList	WebtEdmsIOTypeList
		{
			get { return webtEdmsIOTypeList; }
			set
			{
				if (!object.ReferenceEquals(webtEdmsIOTypeList, value))
					ClearWebtEdmsIOTypeList();
				webtEdmsIOTypeList	= value;
				RenewalModifiedDate();
			}
		}

		public ArrayList	WebtEdmsCategoryList
		{
			get { return webtEdmsCategoryList; }
			set
			{
				if (!object.ReferenceEquals(webtEdmsCategoryList, value))
					ClearWebtEdmsCategoryList();
				webtEdmsCategoryList	= value;
				RenewalModifiedDate();
			}
		}

		public ArrayList	WebtEdmsSourceList
		{
			get { return webtEdmsSourceList; }
			set
			{
				if (!object.ReferenceEquals(webtEdmsSourceList, value))
					ClearWebtEdmsSourceList();
				webtEdmsSourceList	= value;
				RenewalModifiedDate();
			}
		}

		#endregion

		#region Public ArrayList add information Method

		/// <summary>
		/// Adds a mapping unless one with the same ID is already stored. A null argument is
		/// ignored, and a null list is recreated with the item as its first entry. The modified
		/// date is renewed only when an item is actually added. Example: with mappings of ID 4 and
		/// 7 stored, adding another ID 7 leaves the list unchanged.
		/// </summary>
		public void AddEmdsReferenceMappingInfo(WebtEdmsReferenceMapperVO arg)
		{
			if (arg == null)	return;
			if (webtEmdsReferenceList == null)
			{
				webtEmdsReferenceList = new ArrayList(255);
				webtEmdsReferenceList.Add(arg);
				RenewalModifiedDate();
			}
			else
			{
				bool isTheElementNotYetInTheArrayList = true;
				// Every stored item must be a WebtEdmsReferenceMapperVO; the list setter accepts
				// any ArrayList, and an item of another type makes this cast throw
				// InvalidCastException.
				foreach ( WebtEdmsReferenceMapperVO obj in webtEmdsReferenceList )
				{
					if ( obj.ID == arg.ID )
					{
						isTheElementNotYetInTheArrayList = false;
						break;
					}
				}
				if (isTheElementNotYetInTheArrayList)
				{
					webtEmdsReferenceList.Add(arg);
					RenewalModifiedDate();
				}
			}
		}

		/// <summary>
		/// Same rule as AddEmdsReferenceMappingInfo, keyed on WebtFolderSettingVO.ID.
		/// </summary>
		public void AddMonitorFolderInfo(WebtFolderSettingVO arg)
		{
			if (arg == null)	return;
			if (webtMonitorFolderList == null)
			{
				webtMonitorFolderList = new ArrayList(255);
				webtMonitorFolderList.Add(arg);
				RenewalModifiedDate();
			}
			else
			{
				bool isTheElementNotYetInTheArrayList = true;
				foreach ( WebtFolderSettingVO obj in webtMonitorFolderList )
				{
					if ( obj.ID == arg.ID )
					{
						isTheElementNotYetInTheArrayList = false;
						break;
					}
				}
				if (isTheElementNotYetInTheArrayList)
				{
					webtMonitorFolderList.Add(arg);
					RenewalModifiedDate();
				}
			}
		}

		/// <summary>
		/// Same ID-based duplicate check for IO types; GetWebtEdmsIOTypeVOById depends on IDs
		/// staying unique, since it returns the first match.
		/// </summary>
		public void AddWebtEdmsIOTypeInfo(WebtEdmsIOTypeVO arg)
		{
			if (arg == null)	return;
			if (webtEdmsIOTypeList == null)
			{
				webtEdmsIOTypeList = new ArrayList(255);
				webtEdmsIOTypeList.Add(arg);
				RenewalModifiedDate();
			}
			else
			{
				bool isTheElementNotYetInTheArrayList = true;
				foreach ( WebtEdmsIOTypeVO obj in webtEdmsIOTypeList )
				{
					if ( obj.ID == arg.ID )
					{
						isTheElementNotYetInTheArrayList = false;
						break;
					}
				}
				if (isTheElementNotYetInTheArrayList)
				{
					webtEdmsIOTypeList.Add(arg);
					RenewalModifiedDate();
				}
			}
		}

		/// <summary>
		/// Unlike the ID-keyed Add methods, this one finds duplicates with ArrayList.Contains,
		/// which compares through the items' Equals. Two separate objects with the same ID can
		/// therefore both be stored unless Equals says otherwise.
		/// </summary>
		public void AddPredefinedSubjectOfficerEmailInfo(WebtPredefinedSubjectOfficerEmailVO arg)
		{
			if (arg == null)	return;
			if (webtPredefinedSubjectOfficerList == null)
			{
				webtPredefinedSubjectOfficerList = new ArrayList(255);
				webtPredefinedSubjectOfficerList.Add(arg);
				RenewalModifiedDate();
			}
			else
			{
				if ( !webtPredefinedSubjectOfficerList.Contains(arg) )
				{
					webtPredefinedSubjectOfficerList.Add(arg);
					RenewalModifiedDate();
				}
			}
		}

		/// <summary>
		/// Same Contains-based check as AddPredefinedSubjectOfficerEmailInfo.
		/// </summary>
		public void AddOrganizationEmailInfo(WebtOrganizationEmailVO arg)
		{
			if (arg == null)	return;
			if (webtOrganizationEmailList == null)
			{
				webtOrganizationEmailList = new ArrayList(255);
				webtOrganizationEmailList.Add(arg);
				RenewalModifiedDate();
			}
			else
			{
				if ( !webtOrganizationEmailList.Contains(arg) )
				{
					webtOrganizationEmailList.Add(arg);
					RenewalModifiedDate();
				}
			}
		}		

		#endregion

		#region Public Search Info Method

		/// <summary>
		/// Returns the first IO type whose ID equals id. It returns null when the list is null or
		/// empty, id is negative, or no item matches; ID 0 is searched like any other value.
		/// </summary>
		public WebtEdmsIOTypeVO GetWebtEdmsIOTypeVOById(int id)
		{
			WebtEdmsIOTypeVO obj = null;
			if ( (webtEdmsIOTypeList != null) && (webtEdmsIOTypeList.Count > 0) )
			{
				if (id >= 0)
				{
					foreach ( WebtEdmsIOTypeVO tmpObj in webtEdmsIOTypeList )
					{
						if ( tmpObj.ID == id )
						{
							obj = tmpObj;
							break;
						}
					}
				}
			}
			return obj;
		}

		/// <summary>
		/// Matches IOTypeCode against code ignoring case, so abc finds an item coded ABC. A code
		/// the helper reports as null or empty returns null without scanning.
		/// </summary>
		public WebtEdmsIOTypeVO GetWebtEdmsIOTypeVOByCodeValue(string code)
		{
			WebtEdmsIOTypeVO obj = null;
			if ( (webtEdmsIOTypeList != null) && (webtEdmsIOTypeList.Count > 0) )
			{
				if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(code))
				{
					foreach ( WebtEdmsIOTypeVO tmpObj in webtEdmsIOTypeList )
					{
						if ( string.Compare(tmpObj.IOTypeCode, code, true) == 0 )
						{
							obj = tmpObj;
							break;
						}
					}
				}
			}
			return obj;
		}

		/// <summary>
		/// Case-insensitive lookup on CategoryCode, with the same null returns as
		/// GetWebtEdmsIOTypeVOByCodeValue.
		/// </summary>
		public WebtEdmsCategoryVO GetWebtEdmsCategoryVOByCodeValue(string code)
		{
			WebtEdmsCategoryVO obj = null;
			if ( (webtEdmsCategoryList != null) && (webtEdmsCategoryList.Count > 0) )
			{
				if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(code))
				{
					foreach ( WebtEdmsCategoryVO tmpObj in webtEdmsCategoryList )
					{
						if ( string.Compare(tmpObj.CategoryCode, code, true) == 0 )
						{
							obj = tmpObj;
							break;
						}
					}
				}
			}
			return obj;
		}

		/// <summary>
		/// ID lookup for categories; a negative id returns null without a scan.
		/// </summary>
		public WebtEdmsCategoryVO GetWebtEdmsCategoryVOById(int id)
		{
			WebtEdmsCategoryVO obj = null;
			if ( (webtEdmsCategoryList != null) && (webtEdmsCategoryList.Count > 0) )
			{
				if (id >= 0)
				{
					foreach ( WebtEdmsCategoryVO tmpObj in webtEdmsCategoryList )
					{
						if ( tmpObj.ID == id )
						{
							obj = tmpObj;
							break;
						}
					}
				}
			}
			return obj;
		}

		/// <summary>
		/// Adds a category unless its ID is already present; null input is ignored and a null list
		/// is recreated.
		/// </summary>
		public void AddWebtEdmsCategoryInfo(WebtEdmsCategoryVO arg)
		{
			if (arg == null)	return;
			if (webtEdmsCategoryList == null)
			{
				webtEdmsCategoryList = new ArrayList(255);
				webtEdmsCategoryList.Add(arg);
				RenewalModifiedDate();
			}
			else
			{
				bool isTheElementNotYetInTheArrayList = true;
				foreach ( WebtEdmsCategoryVO obj in webtEdmsCategoryList )
				{
					if ( obj.ID == arg.ID )
					{
						isTheElementNotYetInTheArrayList = false;
						break;
					}
				}
				if (isTheElementNotYetInTheArrayList)
				{
					webtEdmsCategoryList.Add(arg);
					RenewalModifiedDate();
				}
			}
		}

		/// <summary>
		/// Returns the first source with a matching non-negative ID, else null.
		/// </summary>
		public WebtEdmsSourceVO GetWebtEdmsSourceVOById(int id)
		{
			WebtEdmsSourceVO obj = null;
			if ( (webtEdmsSourceList != null) && (webtEdmsSourceList.Count > 0) )
			{
				if (id >= 0)
				{
					foreach ( WebtEdmsSourceVO tmpObj in webtEdmsSourceList )
					{
						if ( tmpObj.ID == id )
						{
							obj = tmpObj;
							break;
						}
					}
				}
			}
			return obj;
		}

		/// <summary>
		/// Case-insensitive SourceCode lookup; a null or empty code returns null.
		/// </summary>
		public WebtEdmsSourceVO GetWebtEdmsSourceVOByCodeValue(string code)
		{
			WebtEdmsSourceVO obj = null;
			if ( (webtEdmsSourceList != null) && (webtEdmsSourceList.Count > 0) )
			{
				if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(code))
				{
					foreach ( WebtEdmsSourceVO tmpObj in webtEdmsSourceList )
					{
						if ( string.Compare(tmpObj.SourceCode, code, true) == 0 )
						{
							obj = tmpObj;
							break;
						}
					}
				}
			}
			return obj;
		}

		/// <summary>
		/// ID-keyed insert for sources, following the same null and duplicate rules as the other
		/// Add methods.
		/// </summary>
		public void AddWebtEdmsSourceInfo(WebtEdmsSourceVO arg)
		{
			if (arg == null)	return;
			if (webtEdmsSourceList == null)
			{
				webtEdmsSourceList = new ArrayList(255);
				webtEdmsSourceList.Add(arg);
				RenewalModifiedDate();
			}
			else
			{
				bool isTheElementNotYetInTheArrayList = true;
				foreach ( WebtEdmsSourceVO obj in webtEdmsSourceList )
				{
					if ( obj.ID == arg.ID )
					{
						isTheElementNotYetInTheArrayList = false;
						break;
					}
				}
				if (isTheElementNotYetInTheArrayList)
				{
					webtEdmsSourceList.Add(arg);
					RenewalModifiedDate();
				}
			}
		}

		/// <summary>
		/// Returns the first document status with a matching non-negative ID, else null.
		/// </summary>
		public WebtEdmsDocumentStatusVO GetWebtEdmsDocumentStatusVOById(int id)
		{
			WebtEdmsDocumentStatusVO obj = null;
			if ( (webtEdmsDocumentStatusList != null) && (webtEdmsDocumentStatusList.Count > 0) )
			{
				if (id >= 0)
				{
					foreach ( WebtEdmsDocumentStatusVO tmpObj in webtEdmsDocumentStatusList )
					{
						if ( tmpObj.ID == id )
						{
							obj = tmpObj;
							break;
						}
					}
				}
			}
			return obj;
		}

		/// <summary>
		/// Case-insensitive EdmsStatusCode lookup; a null or empty code returns null.
		/// </summary>
		public WebtEdmsDocumentStatusVO GetWebtEdmsDocumentStatusVOByCodeValue(string code)
		{
			WebtEdmsDocumentStatusVO obj = null;
			if ( (webtEdmsDocumentStatusList != null) && (webtEdmsDocumentStatusList.Count > 0) )
			{
				if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(code))
				{
					foreach ( WebtEdmsDocumentStatusVO tmpObj in webtEdmsDocumentStatusList )
					{
						if ( string.Compare(tmpObj.EdmsStatusCode, code, true) == 0 )
						{
							obj = tmpObj;
							break;
						}
					}
				}
			}
			return obj;
		}

		/// <summary>
		/// ID-keyed insert for document statuses, with the same null and duplicate rules.
		/// </summary>
		public void AddWebtEdmsDocumentStatusInfo(WebtEdmsDocumentStatusVO arg)
		{
			if (arg == null)	return;
			if (webtEdmsDocumentStatusList == null)
			{
				webtEdmsDocumentStatusList = new ArrayList(255);
				webtEdmsDocumentStatusList.Add(arg);
				RenewalModifiedDate();
			}
			else
			{
				bool isTheElementNotYetInTheArrayList = true;
				foreach ( WebtEdmsDocumentStatusVO obj in webtEdmsDocumentStatusList )
				{
					if ( obj.ID == arg.ID )
					{
						isTheElementNotYetInTheArrayList = false;
						break;
					}
				}
				if (isTheElementNotYetInTheArrayList)
				{
					webtEdmsDocumentStatusList.Add(arg);
					RenewalModifiedDate();
				}
			}
		}		

		#endregion

		#region Public Database Connect string Build up

		/// <summary>
		/// Builds a Jet OLE DB connection string from the config. LoggerDb fills Data Source and
		/// LoggerDbLoginId fills User Id. The database password is the stored LoggerDbLoginPassword
		/// decrypted with AESPrivateKey. The remaining placeholders take fixed literals, and
		/// string.Format writes false as False. Returns an empty string when no config is set.
		/// LoggerDbServer, LoggerDbPort and LoggerDbAccessLayer are not part of the result.
		/// </summary>
		public string BuildupDbConnectionString()
		{
			string result = string.Empty;
			if (webtConfigVO != null)
			{
				const string ORA_CONNECTION_STRING = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};User Id={1};Jet OLEDB:Database Password={2};Mode={3};Jet OLEDB:Database Locking Mode={4};Jet OLEDB:Global Partial Bulk Ops={5};Jet OLEDB:Global Bulk Transactions={6};Jet OLEDB:SFP={7}";
				result = string.Format(ORA_CONNECTION_STRING,
					webtConfigVO.LoggerDb,
					webtConfigVO.LoggerDbLoginId,
					ValueObjectHelper.EncryptDecryptHelper.AESDecryptValueFromBCS64(webtConfigVO.AESPrivateKey, webtConfigVO.LoggerDbLoginPassword),
					3,
					1,
					2,
					1,
					false);
			}
			return result;
		}
		#endregion

		#region Clear Content

		/// <summary>
		/// Drops the config and empties and nulls all eight lists, leaving dbConnectString as it
		/// was. A second call only renews the modified date, because each Clear method skips a list
		/// that is already null.
		/// </summary>
		public void ClearContent()
		{
			webtConfigVO = null;
			ClearEmdsReferenceList();
			ClearMonitorFolderList();
			ClearWebtEdmsDocumentStatusList();
			ClearWebtEdmsIOTypeList();
			ClearWebtEdmsCategoryList();
			ClearWebtEdmsSourceList();
			ClearOrganizationEmailList();
			ClearPredefinedSubjectOfficerEmailList();
			RenewalModifiedDate();
		}

		/// <summary>
		/// Each Clear method empties the list in place before dropping the reference, so other
		/// holders of the same ArrayList see it emptied; any exception is swallowed.
		/// </summary>
		protected void ClearEmdsReferenceList()
		{
			try
			{
				if (webtEmdsReferenceList != null)
				{
					webtEmdsReferenceList.Clear();
					webtEmdsReferenceList = null;
				}
			}
			catch{}
		}

		protected void ClearMonitorFolderList()
		{
			try
			{
				if (webtMonitorFolderList != null)
				{
					webtMonitorFolderList.Clear();
					webtMonitorFolderList = null;
				}
			}
			catch{}
		}

		protected void ClearWebtEdmsDocumentStatusList()
		{
			try
			{
				if (webtEdmsDocumentStatusList != null)
				{
					webtEdmsDocumentStatusList.Clear();
					webtEdmsDocumentStatusList = null;
				}
			}
			catch{}
		}

		protected void ClearWebtEdmsIOTypeList()
		{
			try
			{
				if (webtEdmsIOTypeList != null)
				{
					webtEdmsIOTypeList.Clear();
					webtEdmsIOTypeList = null;
				}
			}
			catch{}
		}

		protected void ClearWebtEdmsCategoryList()
		{
			try
			{
				if (webtEdmsCategoryList != null)
				{
					webtEdmsCategoryList.Clear();
					webtEdmsCategoryList = null;
				}
			}
			catch{}
		}

		protected void ClearWebtEdmsSourceList()
		{
			try
			{
				if (webtEdmsSourceList != null)
				{
					webtEdmsSourceList.Clear();
					webtEdmsSourceList = null;
				}
			}
			catch{}
		}

		protected void ClearOrganizationEmailList()
		{
			try
			{
				if (webtOrganizationEmailList != null)
				{
					webtOrganizationEmailList.Clear();
					webtOrganizationEmailList = null;
				}
			}
			catch{}
		}

		protected void ClearPredefinedSubjectOfficerEmailList()
		{
			try
			{
				if (webtPredefinedSubjectOfficerList != null)
				{
					webtPredefinedSubjectOfficerList.Clear();
					webtPredefinedSubjectOfficerList = null;
				}
			}
			catch{}
		}
		#endregion

		#region Dispose

		/// <summary>
		/// Clears the content only on the first dispose with disposing true; disposedValue comes
		/// from the base class. Exceptions from clearing are swallowed, and base.Dispose runs in
		/// the finally block whatever happens.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (!this.disposedValue)
				{
					if (disposing)
					{
						try
						{
							ClearContent();
						}
						catch{}
					}
				}
			}
			catch{}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion
	}
}
