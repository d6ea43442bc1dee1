/*
 * Names the side a string is filled from, stored as a short.
 */
namespace Common.StringHelper
{
	public enum FillStringDirection : short
	{
		FromLeft = 0,
		FromRight = 1
	}
}
