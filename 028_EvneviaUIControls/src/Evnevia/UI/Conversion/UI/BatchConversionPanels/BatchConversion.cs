/*
 * Stores batch conversion entries as an XML file: both SaveAs overloads serialize to the file,
 * replacing what it held, and LoadFrom reads it back, first writing an empty document if the file
 * is missing.
 */
namespace Evnevia.UI.Conversion.UI.BatchConversionPanels
{
	using System.IO;
	using System.Xml;
	using System.Xml.Serialization;

	[XmlRoot ("BatchConversion")]
	public class BatchConversion
	{
		/// <summary>
		/// Each array item becomes a repeated BatchConversionInfo element directly under the root,
		/// with no wrapping element around the list.
		/// </summary>
		[XmlElement ("BatchConversionInfo")]
		public BatchConversionInfo[] BatchConversionInfos;

		public static void SaveAs (string strFile, BatchConversion conversion)
		{
			XmlSerializer s = new XmlSerializer (typeof (BatchConversion));
			TextWriter w = new StreamWriter (strFile);
			s.Serialize (w, conversion);
			w.Close ();
		}
		public static void SaveAs(string strFile, BatchConversionInfoCollection conversions)
		{
			BatchConversion b = new BatchConversion ();
			b.BatchConversionInfos = conversions.GetArray ();
			BatchConversion.SaveAs (strFile, b);
		}
		public static BatchConversion LoadFrom (string strFile)
		{
			// A missing file therefore loads as an empty BatchConversion rather than failing to
			// open.
			if (!File.Exists (strFile))
				BatchConversion.SaveAs (strFile, new BatchConversion ());

			XmlSerializer s = new XmlSerializer (typeof(BatchConversion));
			FileStream fs = new FileStream (strFile, FileMode.Open, FileAccess.Read, FileShare.Read);
			object obj = s.Deserialize (fs);
			fs.Close();

			return (BatchConversion) obj;
		}
	}
}
