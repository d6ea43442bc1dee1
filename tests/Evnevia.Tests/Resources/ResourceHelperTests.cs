/*
 * Checks that message codes are read from the shipped resource, both as plain text and with a
 * quoted argument filled in.
 */
using Evnevia.Resources;
using Xunit;

namespace Evnevia.Tests.Resources
{
	public class ResourceHelperTests
	{
		[Fact]
		public void MessagesComeFromTheShippedResource()
		{
			Assert.Equal("The selected file is not a valid XML schema.", ResourceHelper.GetMessage("E-2524"));
			Assert.Contains("\"/maps/in.xml\"", ResourceHelper.GetFormattedMessage("E-4102", "/maps/in.xml"));
		}
	}
}
