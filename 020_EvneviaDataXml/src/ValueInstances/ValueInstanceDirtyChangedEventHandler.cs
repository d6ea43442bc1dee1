/*
 * A delegate that reports a change in a value instance's dirty flag, passing the new flag.
 */
namespace Evnevia.Data.Xml.ValueInstances
{
	public delegate void ValueInstanceDirtyChangedEventHandler(object sender,bool bDirty);
}
