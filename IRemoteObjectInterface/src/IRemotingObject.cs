namespace IRemoteObjectInterface
{
	/// <summary>
	/// A remote object whose client asks it to stay alive between calls.
	/// </summary>
	public interface IRemotingObject
	{
		/// <summary>
		/// Requests the object to be kept alive (true) or let go (false) for the object's default
		/// renewal minutes.
		/// </summary>
		/// <param name="keepAliveFlag"></param>
		void KeepAlive(bool keepAliveFlag);

		/// <summary>
		/// Requests the object to be kept alive for the object's default renewal minutes.
		/// </summary>
		void KeepAlive();
	}
}
