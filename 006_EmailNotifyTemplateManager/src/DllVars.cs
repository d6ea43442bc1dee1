using System;

namespace EmailNotifyTemplateManager
{
	/// <summary>
	/// This class holds the constant variables within this assembly.
	/// </summary>
	public sealed class DllVars
	{
		/// <summary>
		/// Message Constant for Email Notification Body Intro Text.
		/// </summary>
		public const string WmsBodyTextIntro = "This is notification email from EVNEVIA Message System (WMS).  You have got a EVNEVIA Message.\r\nThe following section provides you with more information regarding this message.\r\n";
		/// <summary>
		/// Message Constant for Email Notification Body Intro Text.
		/// </summary>
		public const string WebtBodyTextIntro = "This is notification email from EVNEVIA Bridging Tool (WEBT).  You have got a EVNEVIA Message.\r\nThe following section provides you with more information regarding this message.\r\n";
		/// <summary>
		/// Message Constant for Email Notification Body Intro Text.
		/// </summary>
		public const string SdctBodyTextIntro = "This is notification email from Standalone Data Conversion Tool (SDCT).  You have got a EVNEVIA Message.\r\nThe following section provides you with more information regarding this message.\r\n";

		/// <summary>
		/// Sortable DateTime String Format Constant.
		/// </summary>
		public const string SortableDateTimePattern = "s";

		/// <summary>
		/// Universial Sortable DateTime String Format Constant.
		/// </summary>
		public const string UniversialSortableDateTimePattern = "u";

		/// <summary>
		/// Passed Status
		/// </summary>
		public const string PassedStatus = "Passed";

		/// <summary>
		/// Dissemination File extension
		/// </summary>
		public const string DisseminationFileExtension = ".dis";
		
		/// <summary>
		/// A parameterless constructor.
		/// </summary>
		private DllVars()
		{
		}
	}
}
