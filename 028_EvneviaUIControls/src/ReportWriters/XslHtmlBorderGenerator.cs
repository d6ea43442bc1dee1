using log4net;
using Common.LoggerHelper;
using Common.ObjectHelper;

namespace Evnevia.UI.Controls.ReportWriters
{
	/// <summary>
	/// This mainly sets the report generation html table border number.
	/// </summary>
	public class XslHtmlBorderGenerator : XslHtmlTableGenerationVO
	{
		#region Singleton Implementation and Private Constructors
		private static XslHtmlBorderGenerator mObj;

		private static bool mCheckFlag;

		private XslHtmlBorderGenerator()
		{
			// do nothing
		}

		/// <summary>
		/// The first call creates the single shared instance and every later call returns it. All
		/// TableHelper calls read and overwrite its properties.
		/// </summary>
		public static XslHtmlBorderGenerator GetInstance()
		{
			if (mCheckFlag == false)
			{
				mObj = new XslHtmlBorderGenerator();
				mCheckFlag = true;

				return mObj;
			}
			else
				return mObj;
		}
		#endregion
	}
}
