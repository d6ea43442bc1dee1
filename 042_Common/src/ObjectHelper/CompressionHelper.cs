/*
 * Makes deflate-compressed and inflated copies of a stream with SharpZipLib, each returned as a
 * new MemoryStream rewound to position zero. The two methods are inverses, so data compressed by
 * GetCompressedStreamCopy can be restored by GetUncompressedStreamCopy. Both rewind the input
 * before reading, so it must be seekable, and a null input is returned unchanged as null.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;

using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

using Common.StringHelper;

using log4net;
namespace Common.ObjectHelper
{
	[Serializable]
	public sealed class CompressionHelper
	{
		private CompressionHelper()
		{
		}

		public static Stream GetCompressedStreamCopy(Stream inStream)
		{
			
			if (inStream != null)
			{
				int data;

				inStream.Seek(0, System.IO.SeekOrigin.Begin);

				Stream outStreamCopy = new MemoryStream();

				DeflaterOutputStream dos = new DeflaterOutputStream(outStreamCopy, new Deflater(Deflater.BEST_COMPRESSION));

				byte[] buffer = new byte[1000];
				data = inStream.Read(buffer, 0, 1000);
				while (data > 0)
				{
					dos.Write(buffer, 0, data);
					data = inStream.Read(buffer, 0, 1000);
				}

				// Finish writes the final compressed block without closing the underlying
				// MemoryStream, which is still returned to the caller.
				dos.Finish();
				dos.Flush();

				outStreamCopy.Seek(0, System.IO.SeekOrigin.Begin);

				return outStreamCopy;
			}
			else
				return inStream;
		}

		public static Stream GetUncompressedStreamCopy(Stream inStream)
		{
			if (inStream != null)
			{
				int data;

				inStream.Seek(0, System.IO.SeekOrigin.Begin);

				MemoryStream outStreamCopy = new MemoryStream();

				Stream inf = new InflaterInputStream(inStream);

				byte[] buffer = new byte[1000];
				data = inf.Read(buffer, 0, 1000);
				while (data > 0)
				{
					outStreamCopy.Write(buffer, 0, data);
					data = inf.Read(buffer, 0, 1000);
				}

				outStreamCopy.Flush();
				outStreamCopy.Seek(0, System.IO.SeekOrigin.Begin);

				return outStreamCopy;
			}
			else
				return inStream;
		}
	}
}
