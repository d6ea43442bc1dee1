/*
 * Marks a distinct kind of value node; every member comes from ValueInstance.
 */
namespace Evnevia.Data.Xml.ValueInstances
{
	public class AnyValue : ValueInstance
	{
	}
}
