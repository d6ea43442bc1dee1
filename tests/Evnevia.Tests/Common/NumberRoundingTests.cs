/*
 * Checks that switching a NumberRounding from round-up to normal rounding takes effect at once:
 * 2.341 becomes 2.35, then 2.34, and DecimalRoundUpValue stays at 5.
 */
using Common;
using Common.NumberRoundingHelper;
using Xunit;

namespace Evnevia.Tests.Common
{
	public class NumberRoundingTests
	{
		[Fact]
		public void PresetPolicyChangedAfterARoundUpRoundsNormally()
		{
			NumberRounding rounding = new NumberRounding();
			rounding.DecimalPlace = 2;
			rounding.RoundingPolicy = CustomEnums.RoundingPolicy.RoundUp;
			Assert.Equal(2.35, rounding.GetRoundValue(2.341));

			rounding.RoundingPolicy = CustomEnums.RoundingPolicy.NormalRounding;

			Assert.Equal(2.34, rounding.GetRoundValue(2.341));
			Assert.Equal(5, rounding.DecimalRoundUpValue);
		}
	}
}
