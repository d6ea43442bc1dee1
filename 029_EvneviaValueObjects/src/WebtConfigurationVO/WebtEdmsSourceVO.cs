/*
 * Pairs an ID with a source code and description. WebtAppConfigSettingVO rejects repeated IDs and
 * finds entries by ID or by SourceCode without regard to case.
 */
using System;

namespace Evnevia.ValueObjects.WebtConfigurationVO
{
	/// <summary>
	/// WebtEdmsSourceVO 的摘要描述。
	/// </summary>
	[Serializable()]
	public class WebtEdmsSourceVO : AbstractValueObject
	{
		private int		voID			= 0;
		private string	sourceCode		= string.Empty;
		private string	sourceDesc		= string.Empty;

		public WebtEdmsSourceVO()
		{
		}

		#region Properties

		public int ID
		{
			get { return voID; }
			set
			{
				voID	= value;
				RenewalModifiedDate();
			}
		}

		public string SourceCode
		{
			get { return sourceCode; }
			set
			{
				sourceCode	= value;
				RenewalModifiedDate();
			}
		}

		public string SourceDescription
		{
			get { return sourceDesc; }
			set
			{
				sourceDesc = value;
				RenewalModifiedDate();
			}
		}
		#endregion
	}
}
