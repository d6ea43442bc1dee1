/*
 * Holds process-wide settings as static members: one mutable flag behind a property and two fixed
 * constants.
 */
namespace Evnevia.Composer.GlobalVariables
{
	public class GlobalVars
	{
		private static bool mPrintRTFFormatDomainTemplateFlag = false;

		public static bool PrintRTFFormatDomainTemplateFlag
		{
			get
			{
				return mPrintRTFFormatDomainTemplateFlag;
			}
			set
			{
				mPrintRTFFormatDomainTemplateFlag = value;
			}
		}

		public const bool NoElementNodeForEmptySpaceValue = true;
		public const bool ShortTagFormForEmptySpaceValue = true;

		/// <summary>
		/// The private constructor blocks instances, so members are reached only through the class.
		/// </summary>
		private GlobalVars()
		{
		}
	}
}
