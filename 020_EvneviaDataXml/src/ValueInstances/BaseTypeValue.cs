/*
 * Marks a distinct kind of value node; every member comes from ValueInstance.
 */
using System.Xml.Schema;
using Evnevia.Data.Xml.SchemaInstances;

namespace Evnevia.Data.Xml.ValueInstances
{
	public class BaseTypeValue : ValueInstance
	{
	}
}
