/*
 * Turns objects into SOAP or binary formatter output and back again. Each format is available as a
 * MemoryStream, a Base64 string or a file, and can be deflate-compressed through
 * CompressionHelper. Serializers build a MemoryStream and rewind it; the Base64 variants read that
 * stream whole into Convert.ToBase64String, and the file variants hand it to
 * WriteSerializedStreamToFile. Deserializers open the file or decode the Base64 into a stream,
 * rewind it, inflate it first for the compressed variants, then run the matching formatter. A null
 * object, empty name, missing file or invalid Base64 gives null, an empty string or false, while
 * formatter and I/O exceptions are rethrown.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;

using Common.StringHelper;

using log4net;
using System.Reflection;
namespace Common.ObjectHelper
{
	[Serializable]
	public sealed class StreamSerializeObject
	{
		private StreamSerializeObject()
		{
		}

		/// <summary>
		/// Copies ss from its current position into filename, so the caller must rewind the stream
		/// first; the serializers here already return it rewound. Any existing file is deleted
		/// before ss is checked, so a null stream still returns true but leaves no file. Only a
		/// null or empty filename returns false.
		/// </summary>
		public static bool WriteSerializedStreamToFile(string filename, Stream ss)
		{
			Stream snew = null;
			bool blnResult = true;

			try
			{
				if (!CheckNullEmptyString.IsNullEmptyString(filename))
				{
					if (File.Exists(filename))
						File.Delete(filename);

					if (ss != null)
					{
						snew = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite, FileShare.Write);

						// The loop ends when Read returns 0 at end of stream, and each pass writes
						// only the count actually read.
						byte[] data = new byte[1001];
						int size = ss.Read(data, 0, 1000);
						while (size > 0)
						{
							snew.Write(data, 0, size);
							size = ss.Read(data, 0, 1000);
						}

						snew.Flush();
					}
				}
				else
					blnResult = false;
			}
			catch (Exception ex)
			{
				// The message is logged and the original exception is rethrown with its stack; the
				// finally block still closes the file.
				if (iLog != null)
					iLog.Error(ex.Message);
				throw;
			}
			finally
			{
				try
				{
					if (snew != null)
					{
						snew.Close();
						snew = null;
					}
				}
				catch { }
			}

			return blnResult;

		}

		/// <summary>
		/// Serializes to a SOAP MemoryStream and writes it through WriteSerializedStreamToFile. A
		/// null object returns false; otherwise the result is that method's result.
		/// </summary>
		public static bool SoapSerializeObjectToFile(string filename, object obj)
		{
			Stream ss = null;
			bool blnResult = true;

			try
			{
				if (obj != null)
				{
					ss = StreamSerializeObject.SoapSerializeObject(obj);

					if (ss != null)
						blnResult = StreamSerializeObject.WriteSerializedStreamToFile(filename, ss);
					else
						blnResult = false;
				}
				else
					blnResult = false;

				return blnResult;
			}
			catch (Exception ex)
			{
				if (iLog != null)
					iLog.Error(ex.Message);
				blnResult = false;
				throw ex;
			}
		}
 
		/// <summary>
		/// Serialize an object and return a memory stream
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static Stream SoapSerializeObject(object obj)
		{
			SoapFormatter formatter = null;
			Stream ss = null;

			try
			{
				if (obj != null)
				{
					formatter = new SoapFormatter();

					ss = new MemoryStream();

					formatter.Serialize(ss, obj);
					// Rewound so that readers such as WriteSerializedStreamToFile, which start at
					// the current position, see the whole payload. A null obj skips this and
					// returns null.
					ss.Seek(0, System.IO.SeekOrigin.Begin);
				}
			}
			catch (Exception ex)
			{
				ss = null;
				throw ex;
			}
			finally
			{
				try
				{
					if (formatter != null)
						formatter = null;
				}
				catch { }
			}

			return ss;
		}

		public static string SoapSerializeObjectToBase64(object obj)
		{
			Stream ss = null;

			string strRet = string.Empty;

			try
			{
				if (obj != null)
				{
					ss = StreamSerializeObject.SoapSerializeObject(obj);

					if (ss != null)
					{
						// The stream is a MemoryStream, so a single Read returns all Length bytes.
						// Convert.ToInt32 throws OverflowException beyond int.MaxValue, and the
						// catch rethrows it.
						byte[] binarray = new byte[Convert.ToInt32(ss.Length)];
						ss.Read(binarray, 0, Convert.ToInt32(ss.Length));

						strRet = Convert.ToBase64String(binarray, 0, binarray.Length);
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				try
				{
					if (ss != null)
					{
						ss.Close();
						ss = null;
					}
				}
				catch { }
			}

			return strRet;
		}


		/// <summary>
		/// Serialize an object and return a memory stream
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static Stream SoapCompressedSerializeObject(object obj)
		{
			SoapFormatter formatter = null;
			Stream ss = null;
			Stream result = null;

			try
			{
				if (obj != null)
				{
					formatter = new SoapFormatter();

					ss = new MemoryStream();

					formatter.Serialize(ss, obj);
					ss.Seek(0, SeekOrigin.Begin);

					// The compressed copy is a separate rewound MemoryStream, so the uncompressed
					// ss can be closed in the finally block below.
					result = CompressionHelper.GetCompressedStreamCopy(ss);
				}
			}
			catch (Exception ex)
			{
				result = null;
				throw ex;
			}
			finally
			{
				try
				{
					if (formatter != null)
						formatter = null;

					if (ss != null)
					{
						ss.Close();
						ss = null;
					}
				}
				catch { }
			}

			return result;
		}

		/// <summary>
		/// Same as SoapSerializeObjectToBase64 but over the deflated bytes, so the string must be
		/// decoded with SoapDeserializeCompressedObjectFromBase64.
		/// </summary>
		public static string SoapCompressedSerializeObjectToBase64(object obj)
		{
			Stream ss = null;

			string strRet = string.Empty;

			try
			{
				if (obj != null)
				{
					ss = StreamSerializeObject.SoapCompressedSerializeObject(obj);

					if (ss != null)
					{
						byte[] binarray = new byte[Convert.ToInt32(ss.Length)];
						ss.Read(binarray, 0, Convert.ToInt32(ss.Length));

						strRet = Convert.ToBase64String(binarray, 0, binarray.Length);
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				try
				{
					if (ss != null)
					{
						ss.Close();
						ss = null;
					}
				}
				catch { }
			}

			return strRet;
		}

		/// <summary>
		/// Writes the deflated SOAP payload. Read it back with
		/// SoapDeserializeCompressedObjectFromFile, because the uncompressed reader would be handed
		/// deflate data instead of SOAP.
		/// </summary>
		public static bool SoapCompressedSerializeObjectToFile(string filename, object obj)
		{
			Stream ss = null;
			bool blnResult = true;

			try
			{
				if (obj != null)
				{
					ss = StreamSerializeObject.SoapCompressedSerializeObject(obj);

					if (ss != null)
						blnResult = StreamSerializeObject.WriteSerializedStreamToFile(filename, ss);
					else
						blnResult = false;
				}
				else
					blnResult = false;

				return blnResult;
			}
			catch (Exception ex)
			{
				blnResult = false;
				throw ex;
			}
		}

		/// <summary>
		/// Binary formatter counterpart of SoapCompressedSerializeObject: it serializes into a
		/// MemoryStream, rewinds it, deflates it into a new stream and closes the original.
		/// </summary>
		public static Stream BinaryCompressedSerializeObject(object obj)
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = null;
			Stream ss = null;
			Stream result = null;

			try
			{
				if (obj != null)
				{
					formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

					ss = new MemoryStream();

					formatter.Serialize(ss, obj);
					ss.Seek(0, SeekOrigin.Begin);

					result = CompressionHelper.GetCompressedStreamCopy(ss);
				}
			}
			catch (Exception ex)
			{
				result = null;
				throw ex;
			}
			finally
			{
				try
				{
					if (formatter != null)
						formatter = null;

					if (ss != null)
					{
						ss.Close();
						ss = null;
					}
				}
				catch { }
			}

			return result;
		}

		/// <summary>
		/// Base64 of the deflated binary payload; pair it with
		/// BinaryDeserializeCompressedObjectFromBase64. A null object gives String.Empty.
		/// </summary>
		public static string BinaryCompressedSerializeObjectToBase64(object obj)
		{
			Stream ss = null;

			string strRet = string.Empty;

			try
			{
				if (obj != null)
				{
					ss = StreamSerializeObject.BinaryCompressedSerializeObject(obj);

					if (ss != null)
					{
						byte[] binarray = new byte[Convert.ToInt32(ss.Length)];
						ss.Read(binarray, 0, Convert.ToInt32(ss.Length));

						strRet = Convert.ToBase64String(binarray, 0, binarray.Length);
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				try
				{
					if (ss != null)
					{
						ss.Close();
						ss = null;
					}
				}
				catch { }
			}

			return strRet;
		}

		/// <summary>
		/// Binary compressed counterpart of SoapCompressedSerializeObjectToFile; pair it with
		/// BinaryDeserializeCompressedObjectFromFile.
		/// </summary>
		public static bool BinaryCompressedSerializeObjectToFile(string filename, object obj)
		{
			Stream ss = null;
			bool blnResult = true;

			try
			{
				if (obj != null)
				{
					ss = StreamSerializeObject.BinaryCompressedSerializeObject(obj);

					if (ss != null)
						blnResult = StreamSerializeObject.WriteSerializedStreamToFile(filename, ss);
					else
						blnResult = false;
				}
				else
					blnResult = false;

				return blnResult;
			}
			catch (Exception ex)
			{
				blnResult = false;
				throw ex;
			}
		}

		/// <summary>
		/// Writes the uncompressed binary payload. A null object returns false without touching the
		/// file.
		/// </summary>
		public static bool BinarySerializeObjectToFile(string filename, object obj)
		{
			Stream ss = null;
			bool blnResult = true;

			try
			{
				if (obj != null)
				{
					ss = StreamSerializeObject.BinarySerializeObject(obj);

					if (ss != null)
						blnResult = StreamSerializeObject.WriteSerializedStreamToFile(filename, ss);
					else
						blnResult = false;
				}
				else
					blnResult = false;

				return blnResult;
			}
			catch (Exception ex)
			{
				blnResult = false;
				throw ex;
			}
		}

		/// <summary>
		/// Binary counterpart of SoapSerializeObject. The returned MemoryStream is rewound, is not
		/// closed here, and is null when obj is null.
		/// </summary>
		public static Stream BinarySerializeObject(object obj)
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = null;
			Stream ss = null;

			try
			{
				if (obj != null)
				{
					formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

					ss = new MemoryStream();

					formatter.Serialize(ss, obj);
					ss.Seek(0, SeekOrigin.Begin);
				}
			}
			catch (Exception ex)
			{
				ss = null;
				throw ex;
			}
			finally
			{
				try
				{
					if (formatter != null)
						formatter = null;
				}
				catch { }
			}

			return ss;
		}

		/// <summary>
		/// Reads the whole rewound binary MemoryStream into one array and Base64-encodes it; the
		/// stream is closed in finally.
		/// </summary>
		public static string BinarySerializeObjectToBase64(object obj)
		{
			Stream ss = null;

			string strRet = string.Empty;

			try
			{
				if (obj != null)
				{
					ss = StreamSerializeObject.BinarySerializeObject(obj);

					if (ss != null)
					{
						byte[] binarray = new byte[Convert.ToInt32(ss.Length)];
						ss.Read(binarray, 0, Convert.ToInt32(ss.Length));

						strRet = Convert.ToBase64String(binarray, 0, binarray.Length);
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				try
				{
					if (ss != null)
					{
						ss.Close();
						ss = null;
					}
				}
				catch { }
			}

			return strRet;
		}

		/// <summary>
		/// Returns null for an empty name or a missing file. FileShare.ReadWrite lets other handles
		/// keep the file open meanwhile. The finally block closes the file after
		/// SoapDeserializeObject has already produced the result.
		/// </summary>
		public static object SoapDeserializeObjectFromFile(string filename)
		{
			Stream ss = null;

			try
			{
				if (CheckNullEmptyString.IsNullEmptyString(filename))
					return null;

				if (File.Exists(filename))
				{
					ss = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

					return SoapDeserializeObject(ss);
				}
				else
					return null;
			}
			catch
			{
				throw;
			}
			finally
			{
				try
				{
					if (ss != null)
					{
						ss.Close();
						ss = null;
					}
				}
				catch { }
			}
		}

		/// <summary>
		/// Reconstruct an object from a stream
		/// </summary>
		/// <param name="sObj"></param>
		/// <returns></returns>
		public static object SoapDeserializeObject(Stream sObj)
		{
			SoapFormatter formatter = null;

			try
			{
				if (sObj != null)
				{
					formatter = new SoapFormatter();

					// Rewinding means the whole stream is read whatever its position, which the
					// Base64 readers rely on after writing into a MemoryStream. The stream must
					// therefore be seekable.
					sObj.Seek(0, System.IO.SeekOrigin.Begin);

					return formatter.Deserialize(sObj);
				}
				else
					return null;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				try
				{
					if (formatter != null)
						formatter = null;
				}
				catch { }
			}
		}

		/// <summary>
		/// Empty input, or text that fails CheckBase64.IsBase64String, returns null instead of
		/// throwing; deserialization errors are rethrown.
		/// </summary>
		public static object SoapDeserializeObjectFromBase64(string base64)
		{
			byte[] bin = null;

			
			object ret = null;

			try
			{
				if (!CheckNullEmptyString.IsNullEmptyString(base64))
				{
					if (CheckBase64.IsBase64String(base64, out bin))
					{
						MemoryStream ms = new MemoryStream();

						ms.Write(bin, 0, bin.Length);

						// After Write the position is at the end; SoapDeserializeObject rewinds
						// before reading.
						ret = SoapDeserializeObject(ms);

						ms.Close();
						ms = null;
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
			}

			return ret;
		}

		/// <summary>
		/// Binary counterpart of SoapDeserializeObjectFromFile, with the same null and file-sharing
		/// rules.
		/// </summary>
		public static object BinaryDeserializeObjectFromFile(string filename)
		{
			Stream ss = null;

			try
			{
				if (CheckNullEmptyString.IsNullEmptyString(filename))
					return null;

				if (File.Exists(filename))
				{
					ss = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

					return BinaryDeserializeObject(ss);
				}
				else
					return null;
			}
			catch
			{
				throw;
			}
			finally
			{
				try
				{
					if (ss != null)
					{
						ss.Close();
						ss = null;
					}
				}
				catch { }
			}
		}

		/// <summary>
		/// Reconstruct an object from a stream
		/// </summary>
		/// <param name="sObj"></param>
		/// <returns></returns>
		public static object BinaryDeserializeObject(Stream sObj)
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = null;

			try
			{
				if (sObj != null)
				{
					formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

					sObj.Seek(0, System.IO.SeekOrigin.Begin);

					// Deserializes from the rewound start. A null stream returns null rather than
					// throwing.
					return formatter.Deserialize(sObj);
				}
				else
					return null;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				try
				{
					if (formatter != null)
						formatter = null;
				}
				catch { }
			}
		}

		public static object BinaryDeserializeObjectFromBase64(string base64)
		{
			byte[] bin = null;

			
			object ret = null;

			try
			{
				if (!CheckNullEmptyString.IsNullEmptyString(base64))
				{
					if (CheckBase64.IsBase64String(base64, out bin))
					{
						MemoryStream ms = new MemoryStream();

						ms.Write(bin, 0, bin.Length);

						ret = BinaryDeserializeObject(ms);

						ms.Close();
						ms = null;
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
			}

			return ret;
		}

		public static object SoapDeserializeCompressedObjectFromFile(string filename)
		{
			Stream ss = null;

			try
			{
				if (CheckNullEmptyString.IsNullEmptyString(filename))
					return null;

				if (File.Exists(filename))
				{
					ss = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

					return StreamSerializeObject.SoapDeserializeCompressedObject(ss);
				}
				else
					return null;
			}
			catch
			{
				throw;
			}
			finally
			{
				try
				{
					if (ss != null)
					{
						ss.Close();
						ss = null;
					}
				}
				catch { }
			}
		}

		
		/// <summary>
		/// Reconstruct an object from a stream
		/// </summary>
		/// <param name="sObj"></param>
		/// <returns></returns>
		public static object SoapDeserializeCompressedObject(Stream sObj)
		{
			SoapFormatter formatter = null;

			Stream ms = null;

			try
			{
				if (sObj != null)
				{
					formatter = new SoapFormatter();

					sObj.Seek(0, System.IO.SeekOrigin.Begin);

					// The inflated copy is a new MemoryStream that is owned and closed here in
					// finally. An inflated length of zero returns null instead of reaching the
					// formatter.
					ms = CompressionHelper.GetUncompressedStreamCopy(sObj);

					if (ms != null && ms.Length > 0)
						return formatter.Deserialize(ms);
					else
						return null;
				}
				else
					return null;
			}
			catch (Exception ex)
			{
				ms = null;
				throw ex;
			}
			finally
			{
				try
				{
					if (formatter != null)
						formatter = null;

					if (ms != null)
					{
						ms.Close();
						ms = null;
					}
				}
				catch { }
			}
		}

		/// <summary>
		/// Decodes the Base64 into a MemoryStream and passes it to SoapDeserializeCompressedObject,
		/// which rewinds and inflates it. Invalid or empty text yields null.
		/// </summary>
		public static object SoapDeserializeCompressedObjectFromBase64(string base64)
		{
			byte[] bin = null;
			object ret = null;

			try
			{
				if (!CheckNullEmptyString.IsNullEmptyString(base64))
				{
					if (CheckBase64.IsBase64String(base64, out bin))
					{
						MemoryStream ms = new MemoryStream();

						ms.Write(bin, 0, bin.Length);

						ret = SoapDeserializeCompressedObject(ms);

						ms.Close();
						ms = null;
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
			}

			return ret;
		}

		/// <summary>
		/// Reconstruct an object from a stream
		/// </summary>
		/// <param name="sObj"></param>
		/// <returns></returns>
		public static object BinaryDeserializeCompressedObject(Stream sObj)
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = null;

			Stream ms = null;

			try
			{
				if (sObj != null)
				{
					formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

					sObj.Seek(0, System.IO.SeekOrigin.Begin);

					// Same inflate-then-deserialize path as the SOAP variant: the compressed input
					// is rewound and inflated into a new stream, and zero decompressed bytes yield
					// null.
					ms = CompressionHelper.GetUncompressedStreamCopy(sObj);

					if (ms != null && ms.Length > 0)
						return formatter.Deserialize(ms);
					else
						return null;
				}
				else
					return null;
			}
			catch (Exception ex)
			{
				ms = null;
				throw ex;
			}
			finally
			{
				try
				{
					if (formatter != null)
						formatter = null;

					if (ms != null)
					{
						ms.Close();
						ms = null;
					}
				}
				catch { }
			}
		}

		/// <summary>
		/// Inverse of BinaryCompressedSerializeObjectToBase64: it decodes the text, copies it into
		/// a MemoryStream, inflates it and deserializes it. Empty or non-Base64 text returns null.
		/// </summary>
		public static object BinaryDeserializeCompressedObjectFromBase64(string base64)
		{

			byte[] bin = null;
			object ret = null;

			try
			{
				if (!CheckNullEmptyString.IsNullEmptyString(base64))
				{
					if (CheckBase64.IsBase64String(base64, out bin))
					{
						MemoryStream ms = new MemoryStream();

						ms.Write(bin, 0, bin.Length);

						ret = BinaryDeserializeCompressedObject(ms);

						ms.Close();
						ms = null;
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
			}

			return ret;
		}

		/// <summary>
		/// Opens the file read-only with shared access, then inflates and deserializes it. An empty
		/// name or a missing file returns null.
		/// </summary>
		public static object BinaryDeserializeCompressedObjectFromFile(string filename)
		{
			Stream ss = null;

			try
			{
				if (CheckNullEmptyString.IsNullEmptyString(filename))
					return null;

				if (File.Exists(filename))
				{
					ss = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

					return StreamSerializeObject.BinaryDeserializeCompressedObject(ss);
				}
				else
					return null;
			}
			catch
			{
				throw;
			}
			finally
			{
				try
				{
					if (ss != null)
					{
						ss.Close();
						ss = null;
					}
				}
				catch { }
			}
		}

		/// <summary>
		/// Clears the shared static logger, after which the null checks in the logging catch blocks
		/// skip logging.
		/// </summary>
		~StreamSerializeObject()
		{
			try
			{
				if (iLog != null)
					iLog = null;
			}
			catch { }
			finally
			{
			}
		}
		/// <summary>
		/// Logger named after this class, shared by all calls and used only in the catch blocks of
		/// WriteSerializedStreamToFile and SoapSerializeObjectToFile.
		/// </summary>
		private static ILog iLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
	}
}
