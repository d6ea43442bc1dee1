/*
 * Describes one folder entry with an ID, a name, a description, an effective date range and a
 * monitor flag.
 */
using System;

namespace Evnevia.ValueObjects.WebtConfigurationVO
{
	/// <summary>
	/// WebtFolderSettingVO 的摘要描述。
	/// </summary>
	[Serializable()]
	public class WebtFolderSettingVO : AbstractValueObject
	{
		private int		voID				= 0;
		private string	folderDesc			= string.Empty;
		private string	folderName			= string.Empty;
		/// <summary>
		/// By default the range runs from DateTime.MinValue to DateTime.MaxValue and monitorFlag is
		/// true, so a new entry has no date bounds. Nothing in this class checks that EffectiveFrom
		/// precedes EffectiveTo.
		/// </summary>
		private DateTime	effectiveFrom	= DateTime.MinValue;
		private DateTime	effectiveTo		= DateTime.MaxValue;
		private bool	monitorFlag			= true;

		public WebtFolderSettingVO()
		{
		}

		#region Properties
		/// <summary>
		/// AddMonitorFolderInfo skips a folder whose ID is already listed.
		/// </summary>
		public int ID
		{
			get { return voID; }
			set
			{
				voID	= value;
				RenewalModifiedDate();
			}
		}

		public string FolderDescription
		{
			get { return folderDesc; }
			set
			{
				folderDesc	= value;
				RenewalModifiedDate();
			}
		}

		public string FolderName
		{
			get { return folderName; }
			set
			{
				folderName = value;
				RenewalModifiedDate();
			}
		}

		public DateTime EffectiveFrom
		{
			get { return effectiveFrom; }
			set
			{
				effectiveFrom = value;
				RenewalModifiedDate();
			}
		}

		public DateTime EffectiveTo
		{
			get { return effectiveTo; }
			set
			{
				effectiveTo = value;
				RenewalModifiedDate();
			}
		}

		public bool MonitorFlag
		{
			get { return monitorFlag; }
			set
			{
				monitorFlag = value;
				RenewalModifiedDate();
			}
		}
		#endregion
	}
}
