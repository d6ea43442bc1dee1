/*
 * Hands out one shared settings object: the first GetInstance call builds it and sets mCheckFlag,
 * and every later call returns that same mObj.
 */
namespace Evnevia.ValueObjects.WebtConfigurationVO
{
	public class WebtAppConfigSetting : WebtAppConfigSettingVO
	{
		private static WebtAppConfigSetting mObj;
		private static bool mCheckFlag;

		private WebtAppConfigSetting()
		{
		}

		public static WebtAppConfigSetting GetInstance()
		{
			if (mCheckFlag == false)
			{
				mObj = new WebtAppConfigSetting();
				mCheckFlag = true;
				return mObj;
			}
			else
			{
				return mObj;
			}
		}
	}
}
