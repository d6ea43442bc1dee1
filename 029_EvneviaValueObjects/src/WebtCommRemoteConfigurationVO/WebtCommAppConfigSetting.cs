/*
 * Single shared WebtCommAppConfigSettingVO. The private constructor blocks outside creation, and
 * GetInstance builds the object on its first call and returns that same object afterwards.
 */
using Common.StringHelper;

namespace Evnevia.ValueObjects.WebtCommRemoteConfigurationVO
{
	/// <summary>
	/// Summary description for WebtCommAppConfigSetting.
	/// </summary>
	public class WebtCommAppConfigSetting: WebtCommAppConfigSettingVO
	{
		private static WebtCommAppConfigSetting mObj;
		private static bool mCheckFlag = false;

		private WebtCommAppConfigSetting()
		{
		}

		//GetInstance...
		public static WebtCommAppConfigSetting GetInstance()
		{
			if(!mCheckFlag)
			{
				mObj = new WebtCommAppConfigSetting();
				mCheckFlag = true;

				return mObj;
			}
			else
				return mObj;
		}
	}	//end public class WebtCommAppConfigSetting
}
