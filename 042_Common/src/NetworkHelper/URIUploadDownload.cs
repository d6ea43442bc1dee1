/*
 * Sends or fetches whole byte payloads at a URI through a new WebClient per call, which is
 * disposed before the call returns. Every public method first requires a non-empty string that
 * System.Uri accepts. Each returns null both when that check fails and when any exception is
 * raised, after logging the message and method name through the shared static logger. The
 * byte-array download builds on the stream download, which holds the full response in memory
 * before returning it.
 */
using System;
using System.Net;
using System.IO;
using System.Reflection;

using Common.StringHelper;
using Common.LoggerHelper;


namespace Common.NetworkHelper
{
	#region URIUploadDownload
	/// <summary>
	/// URI Upload Download class.
	/// </summary>
	[Serializable()]
	public sealed class URIUploadDownload
	{
		/// <summary>
		/// LoggerHelper for Catch(e.g. exception)
		/// </summary>
		private static log4net.ILog iLog = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Only static members are offered; the private constructor stops callers from creating
		/// instances.
		/// </summary>
		private URIUploadDownload()
		{
		}

		#region Download

		/// <summary>
		/// URIDownloadDataInByteArray
		/// </summary>
		/// <param name="uri"></param>
		/// <returns></returns>
		public static byte[] URIDownloadDataInByteArray(string uri)
		{
			byte[] bytes = null;
			Stream stream = null;

			try
			{
				stream = URIDownloadDataInStream(uri);

				if (stream != null)
				{
					// Length - 1 + 1 is simply Length, so a 300-byte response gives a 300-element
					// array; Convert.ToInt32 throws above int.MaxValue, and the catch then returns
					// null.
					bytes = new byte [Convert.ToInt32(stream.Length - 1) + 1];
					// The stream comes from a new MemoryStream at position 0, so a single Read
					// fills the whole array.
					stream.Read(bytes,0,Convert.ToInt32(stream.Length));
				}

				return bytes;
			}
			catch(Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ex.Message, MethodBase.GetCurrentMethod().Name);

				return null;
			}
			finally
			{
				try
				{
					if (stream != null)
					{
						// The stream is closed here on both success and failure, because the byte
						// array already holds the data.
						stream.Close();
						stream = null;
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// URIDownloadDataInStream
		/// if failed will return null
		/// https://msdn.microsoft.com/en-us/library/ewy2t5e0(v=vs.110).aspx
		/// </summary>
		/// <param name="uri">a valid uri address like:http://server.example/pages/page.html</param>
		/// <returns>MemoryStream</returns>
		public static Stream URIDownloadDataInStream(string uri)
		{
			WebClient webClient = null;

			MemoryStream ms = null;

			try
			{
				if (!CheckNullEmptyString.IsNullEmptyString(uri) && ValidateUri.IsValidUri(uri))
				{
					webClient = new WebClient();
					// DownloadData returns the complete body at once, and the MemoryStream
					// wrapping it outlives the WebClient, so the caller owns and must close the
					// returned stream.
					ms = new MemoryStream(webClient.DownloadData(uri));

					return ms;
				}

				return null;
			}
			catch(Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ex.Message, MethodBase.GetCurrentMethod().Name);

				return null;
			}
			finally
			{
				try
				{
					if (webClient != null)
					{
						webClient.Dispose();
						webClient = null;
					}
				}
				catch
				{
				}
			}
		}
		#endregion

		#region Upload

		/// <summary>
		/// URIUploadData
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="method"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		public static byte[] URIUploadData(string uri, string method, byte[] data)
		{
			WebClient webClient = null;
			byte[] retData = null;

			try
			{
				if (!CheckNullEmptyString.IsNullEmptyString(uri) && ValidateUri.IsValidUri(uri))
				{
					webClient = new WebClient();
					// method names the HTTP verb to send, for example "PUT", and the response body
					// is returned as bytes.
					retData = webClient.UploadData(uri, method, data);
					return retData;
				}

				return null;
			}
			catch(Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ex.Message, MethodBase.GetCurrentMethod().Name);

				return null;
			}
			finally
			{
				try
				{
					if (webClient != null)
					{
						webClient.Dispose();
						webClient = null;
					}
				}
				catch
				{
				}
			}
		}


		/// <summary>
		/// URIUploadData
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		public static byte[] URIUploadData(string uri, byte[] data)
		{
			WebClient webClient = null;
			byte[] retData = null;

			try
			{
				if (!CheckNullEmptyString.IsNullEmptyString(uri) && ValidateUri.IsValidUri(uri))
				{
					webClient = new WebClient();
					// With no method given, WebClient uses its default verb, which is POST for
					// HTTP.
					retData = webClient.UploadData(uri, data);
					return retData;
				}

				return null;
			}
			catch(Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ex.Message, MethodBase.GetCurrentMethod().Name);

				return null;
			}
			finally
			{
				try
				{
					if (webClient != null)
					{
						webClient.Dispose();
						webClient = null;
					}
				}
				catch
				{
				}
			}
		}
		#endregion
	}
	#endregion URIUploadDownload
}
