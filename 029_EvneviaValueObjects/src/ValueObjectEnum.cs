using System;

namespace Evnevia.ValueObjects
{
	/// <summary>
	/// ValueObjectEnum 的摘要描述。
	/// </summary>
	public class ValueObjectEnum
	{
		/// <summary>
		/// 建構式
		/// </summary>
		private ValueObjectEnum()
		{
		}

		/// <summary>
		/// ValueObject狀態列舉值
		/// </summary>		
		[Serializable]
		public enum ValueObjectStatus
		{
			/// <summary>
			/// The members start at 1, so the enum's default value 0 is not a defined status; treat
			/// 0 as uninitialised.
			/// </summary>
			IsGhost = 1,
			IsLoaded = 2,
			IsNewAdd = 3,
			IsEdited = 4,
			IsMarkDelete = 5,
			IsDeleted = 6,
			IsSelected = 7
		}
	}
}
