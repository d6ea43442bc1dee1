/*
 * Lazily created single instance of WebtAdminProfileSettingVO. The private constructor blocks
 * other creation, so all callers share it through GetInstance.
 */
using Common.StringHelper;

namespace Evnevia.ValueObjects.WebtAdminConfigurationVO
{
	/// <summary>
	/// Summary description for WebtAdminAppProfileSetting.
	/// </summary>
	public class WebtAdminAppProfileSetting: WebtAdminProfileSettingVO
	{
		#region "Instance"
		private static WebtAdminAppProfileSetting mObj;
		private static bool mCheckFlag = false; 
		#endregion

		#region "constructor"
		private WebtAdminAppProfileSetting()
		{
		}	//end private WebtAdminAppProfileSetting()
		#endregion

		#region "instance methods"
		//GetInstance...
		public static WebtAdminAppProfileSetting GetInstance()
		{
			// mCheckFlag, not a null test on mObj, records creation. The first call builds the
			// object and every later call returns that same one.
			if(!mCheckFlag)
			{
				mObj = new WebtAdminAppProfileSetting();
				mCheckFlag = true;

				return mObj;
			}
			else
				return mObj;
		}	//end GetInstance()
		#endregion
	}
}
