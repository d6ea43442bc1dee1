/*
 * Extends WebtEdmsReferenceDO with an error message whose setter renews the modified date. Its
 * Dispose override adds no cleanup of its own and always calls the base Dispose.
 */
using System;

using Evnevia.ValueObjects.DomainObjects;

namespace Evnevia.ValueObjects.WebtStatisticValueObjects
{
	/// <summary>
	/// WebtStatisticEdmsReferenceInfoVO 的摘要描述。
	/// </summary>
	[Serializable()]
	public class WebtStatisticEdmsReferenceInfoVO : WebtEdmsReferenceDO
	{
		private string				errorMsg	= string.Empty;

		public WebtStatisticEdmsReferenceInfoVO()
		{
		}

		#region Properties

		public string ErrorMessage
		{
			get { return errorMsg; }
			set
			{
				errorMsg = value;
				RenewalModifiedDate();
			}
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			try
			{
			}
			catch{}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion
	}
}
