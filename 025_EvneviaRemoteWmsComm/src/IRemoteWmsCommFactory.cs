namespace Evnevia.Remote.WmsComm
{
	/// <summary>
	/// Factory interface for remote wms comm instances.
	/// </summary>
	public interface IRemoteWmsCommFactory
	{
		/// <summary>
		/// Creates a new remote wms comm instance.
		/// </summary>
		/// <returns></returns>
		IRemoteWmsComm GetNewInstance();
	}
}
