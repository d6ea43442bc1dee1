/*
 * Declares four void delegate types, each taking a single matching event-args object, for pass,
 * sector, wipe-done and wipe-error handlers.
 */
namespace Common.FileHelper
{
	public delegate void PassInfoEventHandler(PassInfoEventArgs e);

	public delegate void SectorInfoEventHandler(SectorInfoEventArgs e);

	public delegate void WipeDoneEventHandler(WipeDoneEventArgs e);

	public delegate void WipeErrorEventHandler(WipeErrorEventArgs e);
}
