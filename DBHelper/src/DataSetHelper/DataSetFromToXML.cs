using System;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;

namespace DBHelper.DataSetHelper
{
	/// <summary>
	/// Reads a DataSet from XML and writes it back as indented XML.
	/// </summary>
	public sealed class DataSetFromToXML
	{
		private DataSetFromToXML()
		{
		}

		/// <summary>
		/// Reads the XML file into a new DataSet. The rows keep the state ReadXml gives them
		/// (Added): no AcceptChanges is called.
		/// </summary>
		public static DataSet GetDataSetFromXML(string xmlFile)
		{
			DataSet ds = new DataSet();
			ds.ReadXml(xmlFile);
			return ds;
		}

		/// <summary>
		/// Reads the XML stream into a new DataSet.
		/// </summary>
		public static DataSet GetDataSetFromXML(Stream xmlStream)
		{
			DataSet ds = new DataSet();
			ds.ReadXml(xmlStream);
			return ds;
		}

		/// <summary>
		/// Reads the XML text reader into a new DataSet.
		/// </summary>
		public static DataSet GetDataSetFromXML(TextReader xmlReader)
		{
			DataSet ds = new DataSet();
			ds.ReadXml(xmlReader);
			return ds;
		}

		/// <summary>
		/// Reads the XML reader into a new DataSet.
		/// </summary>
		public static DataSet GetDataSetFromXML(XmlReader xmlReader)
		{
			DataSet ds = new DataSet();
			ds.ReadXml(xmlReader);
			return ds;
		}

		/// <summary>
		/// Writes the DataSet to the file as indented XML in the given encoding, replacing the file.
		/// With writeSchema the inline schema is written too, so tables without rows are kept.
		/// </summary>
		public static void PerformWriteDSToFormattedXML(DataSet ds, string xmlFile, Encoding encoding, bool writeSchema)
		{
			using (XmlTextWriter writer = new XmlTextWriter(xmlFile, encoding))
			{
				writer.Formatting = Formatting.Indented;
				writer.WriteStartDocument();
				ds.WriteXml(writer, writeSchema ? XmlWriteMode.WriteSchema : XmlWriteMode.IgnoreSchema);
				writer.WriteEndDocument();
			}
		}
	}
}
