namespace Evnevia.AppSettingConfiguration
{
	#region ******************** AppConfigSetting class ********************
	/// <summary>
	/// Single shared settings object. The private constructor forces all access through
	/// GetInstance.
	/// </summary>
	public class AppConfigSetting : AppConfigSettingVO
	{
		private static AppConfigSetting mObj;
		private static bool mCheckFlag;

		#region class constructor
		private AppConfigSetting(){}
		#endregion

		/// <summary>
		/// AppConfigSetting GetInstance() : 
		/// Provide GetInstance() method to access the singleton object AppConfigSetting
		/// </summary>
		/// <returns>singleton AppConfigSetting object</returns>
		public static AppConfigSetting GetInstance()
		{
			// The flag check and the assignment are not synchronized. Two threads entering
			// together can each create an object, and one of them keeps a copy that is never
			// stored.
			if(!mCheckFlag)
			{
				mObj = new AppConfigSetting();
				mCheckFlag = true;
				return mObj;
			}
			else
				return mObj;
		}
	}
	#endregion
}
