using System;
using System.Collections;

using Common.StringHelper;
using Common.ObjectHelper;
using Common.ExceptionHelper;
using Common.FileHelper;

namespace Evnevia.ValueObjects.WebtCommRemoteConfigurationVO
{
	/// <summary>
	/// Summary description for WebtCommAppConfigSettingVO.
	/// </summary>
	public class WebtCommAppConfigSettingVO : AbstractValueObject
	{
		#region "private instance variable"
		private Evnevia.ValueObjects.WebtCommRemoteConfigurationVO.WebtCommConfigVO webtCommConfig;
		private ArrayList webtCommUserProfileList = new ArrayList(255);
		#endregion
		#region "property"
		//webtCommConfig...
		public Evnevia.ValueObjects.WebtCommRemoteConfigurationVO.WebtCommConfigVO WebtCommConfig
		{
			get
			{
				return webtCommConfig;
			}	//end get
			set
			{
				using(TimedLock lck = TimedLock.Lock(syncRoot))
				{
					webtCommConfig = value;
					RenewalModifiedDate();
				}	//end using(TimedLock lck = TimedLock.Lock(syncRoot))
			}	//end set
		}	//end webtCommConfig

		//webtCommUserProfileList...
		public ArrayList WebtCommUserProfileList
		{
			get
			{
				return webtCommUserProfileList;
			}	//end get
			set
			{
				using(TimedLock lck = TimedLock.Lock(syncRoot))
				{
					webtCommUserProfileList = value;
					RenewalModifiedDate();
				}	//end using(TimedLock lck = TimedLock.Lock(syncRoot))
			}	//end set
		}	//end webtCommUserProfileList
		#endregion
		#region "indexer"
		#endregion
		#region "constructor"
		public WebtCommAppConfigSettingVO()
		{
		}	//end public WebtCommAppConfigSettingVO
		#endregion
		#region "instance methods"
		//add profile into userProfileList...
		public void AddUserProfileInfo(WebtCommUserProfileVO obj)
		{
			// Null profiles are ignored, and a user name already in the list, compared ignoring
			// case, is not added again.
			if (obj != null)
			{
				if (webtCommUserProfileList == null)
					webtCommUserProfileList = new ArrayList(255);

				// Despite its name this flag is true when no matching user was found, meaning the
				// profile may be added.
				Boolean userInstanceExists = true;

				foreach(WebtCommUserProfileVO vObj in webtCommUserProfileList)
				{
					if (string.Compare(vObj.UserName,obj.UserName,true) == 0)
					{
						userInstanceExists = false;
						break;
					}	//end if (string.Compare(vObj.UserName,obj.UserName,true) == 0)
				}	//end foreach(WebtCommUserProfileVO vObj in webtCommUserProfileList)

				if (userInstanceExists)
					webtCommUserProfileList.Add(obj);
			}	//end if (obj != null)
		}	//end public void AddUserProfileInfo...

		//clear content...
		public void ClearContent()
		{
			// Clears the list in place, so any caller holding the list from the property getter
			// sees it empty too.
			webtCommConfig = null;
			ClearUserProfileList();
		}	//end public void ClearContent...
		#endregion
		#region "protected methods"
		protected override void Dispose(bool disposing)
		{
			try 
			{
				if (!disposedValue)
				{
					// Content is cleared whether or not disposing is true, and any exception is
					// swallowed so the base Dispose always runs.
					ClearContent();
					
					if(disposing)
					{
					}	//end if(disposing)
				}	//end if (!disposedValue)
			}
			catch
			{
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion

		#region "private methods"
		//Clear userProfileList...
		private void ClearUserProfileList()
		{
			if (webtCommUserProfileList != null)
				webtCommUserProfileList.Clear();
		}	//end private void ClearUserProfileList()
		#endregion
	}	//end public class WebtCommAppConfigSettingVO 
}
