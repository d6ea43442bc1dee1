using System;

namespace Common.ObjectHelper
{
	/// <summary>
	/// Summary description for SerializeCloneObject.
	/// </summary>
	[Serializable]
	public sealed class SerializeCloneObject
	{
		/// <summary>
		/// Class's constructor
		/// </summary>
		private SerializeCloneObject()
		{

		}
		/// <summary>
		/// Clone object that Binary Formatter
		/// </summary>
		/// <param name="obj">object to be clone</param>
		public static object BinarySerializeCloneObject(object obj)
		{
			// This makes a deep copy through a serialize-then-deserialize round trip. Every object
			// in the graph must be serializable or the call fails.
			return StreamSerializeObject.BinaryDeserializeObject(StreamSerializeObject.BinarySerializeObject(obj));
		}
		/// <summary>
		/// Clone object that Soap Formatter
		/// </summary>
		/// <param name="obj">object to be clone</param>
		public static object SoapSerializeCloneObject(object obj)
		{
			// This makes a deep copy using SOAP format instead of binary. Every object in the
			// graph must be serializable.
			return StreamSerializeObject.SoapDeserializeObject(StreamSerializeObject.SoapSerializeObject(obj));
		}
	}
}
