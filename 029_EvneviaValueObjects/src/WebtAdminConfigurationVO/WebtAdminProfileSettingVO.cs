using System;
using System.Data;
using System.Collections;
using System.Reflection;

using Common.StringHelper;

namespace Evnevia.ValueObjects.WebtAdminConfigurationVO
{
	/// <summary>
	/// Summary description for WebtAdminProfileSettingVO.
	/// </summary>
	public class WebtAdminProfileSettingVO : AbstractValueObject
	{
		#region "private instance variable"
		private WebtAdminConfigVO webtAdminConfigVO;
		private DataSet webtAdminConfigDS;
		private ArrayList webtLoginProfileList = new ArrayList(255);
		#endregion

		#region "property"
		//webtAdminConfigVO...
		public WebtAdminConfigVO WebtAdminConfigVO
		{
			get
			{
				return webtAdminConfigVO;
			}	//end get
			set
			{
				webtAdminConfigVO = value;
				RenewalModifiedDate(MethodInfo.GetCurrentMethod().Name);
			}	//end set
		}	//end webtAdminConfigVO

		//webtAdminConfigDS...
		public DataSet WebtAdminConfigDS
		{
			get
			{
				return webtAdminConfigDS;
			}	//end get
			set
			{
				webtAdminConfigDS = value;
				RenewalModifiedDate(MethodInfo.GetCurrentMethod().Name);
			}	//end set
		}	//end webtAdminConfigDS

		//webtLoginProfileList...
		public ArrayList LoginProfileList
		{
			get
			{
				return webtLoginProfileList;
			}	//end get
			set
			{
				// A different old list is emptied before the swap, so anyone holding a reference to it
				// sees it empty.
				if (!Object.ReferenceEquals(webtLoginProfileList, value))
					ClearLoginProfileList();
				webtLoginProfileList = value;
				RenewalModifiedDate(MethodInfo.GetCurrentMethod().Name);
			}	//end set
		}	//end webtLoginProfileList
		#endregion

		#region "constructor"
		public WebtAdminProfileSettingVO()
		{
		}	//end public WebtAdminProfileSettingVO
		#endregion
		#region "instance methods"
		//AddUserLoginProfileInfo...
		public void AddUserLoginProfileInfo(WebtAdminUserLoginProfileVO arg)
		{
			if (arg != null)
			{
				if (webtLoginProfileList == null)
				{
					webtLoginProfileList = new ArrayList(255);
					// Adding to a new list raises no change event; adding to an existing list
					// does.
					webtLoginProfileList.Add(arg);
				}	//end if (webtLoginProfileList == null)
				else
				{
					// Contains uses the profiles' Equals, so a second instance with the same
					// values is still added unless Equals is overridden.
					if (!webtLoginProfileList.Contains(arg))
					{
						webtLoginProfileList.Add(arg);
						RenewalModifiedDate(MethodInfo.GetCurrentMethod().Name);
					}	//end if (!webtLoginProfileList.Contains())
				}	//end else
			}	//end if (arg != null)
		}	//end public void AddUserLoginProfileInfo...

		//ClearContent...
		public void ClearContent()
		{
			ClearLoginProfileList();

			RenewalModifiedDate();
		}	//end public void ClearContent...

		#endregion
		#region "protected methods"
		//ClearLoginProfileList...
		protected void ClearLoginProfileList()
		{
			try
			{
				if (webtLoginProfileList != null)
				{
					webtLoginProfileList.Clear();
					// The list is set to null, not just emptied; AddUserLoginProfileInfo recreates
					// it, but LoginProfileList returns null until then.
					webtLoginProfileList = null;
				}	//end if (webtLoginProfileList != null)
			}
			catch
			{
			}
		}	//end protected void ClearLoginProfileList()

		//RenewalModifiedDate with changed propertyName...
		protected void RenewalModifiedDate(string changedPropertyName)
		{
			// The event carries the name of the property setter or method that made the change.
			RenewalModifiedDate();

			//trigger valueObject content changed handler
			if (ValueObjectContentChanged != null)
				ValueObjectContentChanged(this,new ValueObjectContentChangedEventArgs(changedPropertyName));
		}

		#endregion
		#region "EventHandler"
		public ValueObjectContentChangedHandler ValueObjectContentChanged;
		#endregion
		#region "pritected overrided methods"
		//Dispose...
		protected override void Dispose(bool disposing)
		{
			try 
			{
				if (!disposedValue)
				{
					if(disposing)
					{
						try
						{
							// Content is cleared only when disposing is true; exceptions are
							// swallowed so the base Dispose always runs.
							ClearContent();
						}
						catch
						{
						}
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
		}	//end protected override void Dispose(bool disposing)
		
		#endregion
	}	//end public class WebtAdminProfileSettingVO
}
