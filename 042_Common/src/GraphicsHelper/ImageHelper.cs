using System;
using System.IO;
using System.Drawing;

namespace Common.GraphicsHelper
{
	/// <summary>
	/// ImageHelper
	/// </summary>
	public class ImageHelper
	{
		private ImageHelper()
		{
		}
		
		/// <summary>
		/// GetImageFromByteArray
		/// </summary>
		/// <param name="bytArray"></param>
		/// <returns></returns>
		public static Image GetImageFromByteArray(byte[] bytArray)
		{
			MemoryStream ms = null;

			try
			{
				if (bytArray != null && bytArray.Length > 0)
				{
					ms = new MemoryStream(bytArray);
					// GDI+ needs the source stream for the image's lifetime; this stream is only
					// closed in finally when decoding fails.
					Image img = Image.FromStream(ms);
					ms = null;
					return img;
				}
				else
					return null;
			}
			catch(Exception)
			{
				return null;
			}
			finally
			{
				try
				{
					if (ms != null)
					{
						ms.Close();
						ms = null;
					}
				}
				catch
				{
				}
			}
		}
	}
}
