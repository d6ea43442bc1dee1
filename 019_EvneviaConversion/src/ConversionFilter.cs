using System;
using System.Xml;
using System.IO;
using System.Collections;
using Evnevia.ComposerCommon;
using Evnevia.Resources;
using Common.StringHelper;
using XmlManipulationHelper;

namespace Evnevia.Conversion
{
	/// <summary>
	/// Summary description for ConversionFilter.
	/// </summary>
	public abstract class ConversionFilter
	{
		protected string strInputFile = String.Empty;
		protected FileInfo[] cnvFiles;
		protected ArrayList fileFiltered;

		public ConversionFilter(string strInputFile)
		{
			this.strInputFile = strInputFile;
		}

		///<summary>
		/// Return the input file
		///</summary>
		public string InputFile
		{
			get{return strInputFile;}
			set{strInputFile = value;}
		}

		/// <summary>
		/// Find Conversion files in the conversions folder
		///</summary>
		public void Filter(FileInfo[] files)
		{
			// Rebuilt on each call; when nothing matches, ConversionFiles returns null rather than
			// an empty array.
			fileFiltered = new ArrayList();
			cnvFiles = null;
			if (files != null && files.Length > 0)
			{
				foreach(FileInfo file in files)
				{
					// Hidden files are skipped by looking for "Hidden" in the attribute flag text,
					// which holds for any combination that includes it.
					if (file.Attributes.ToString().IndexOf("Hidden") < 0)
					{
						Filtering(file);
					}
				}

				if (fileFiltered != null &&	fileFiltered.Count > 0)
				{
					cnvFiles = new FileInfo[fileFiltered.Count];
					fileFiltered.CopyTo(cnvFiles);
				}
			}
		} //Filter
		
		/// <summary>
		/// return a instance of proper conversion filter class
		///</summary>
		public static ConversionFilter GetConversionFilter(string strInputFile)
		{
			// Returns null for a null or empty path or for any extension other than .xml, .pdf or
			// .csv; callers must check.
			ConversionFilter convFilter = null;

			if (!CheckNullEmptyString.IsNullEmptyString(strInputFile))
			{
				FileInfo inputFile = new FileInfo(strInputFile);

				switch (inputFile.Extension.ToLower())
				{
					case ".xml":
						convFilter = new ConversionFilterXml(strInputFile);
						break;
					case ".pdf":
						convFilter = new ConversionFilterPdf(strInputFile);
						break;
					case ".csv":
						convFilter = new ConversionFilterCsv(strInputFile);
						break;
				}
			}

			return convFilter;
		}

		/// <summary>
		/// return the result of filitering in the conversion class
		///</summary>
		public FileInfo[] ConversionFiles
		{
			get{return cnvFiles;}
		}
		
		/// <summary>
		/// business methods subclass must know
		///</summary>
		protected abstract void Filtering(FileInfo file);
	}

	/// <summary>
	/// use for filtering available converstion files from xml inputfile
	///</summary>
	public class ConversionFilterXml: ConversionFilter
	{
		XmlDocument xmlDoc = new XmlDocument();
		string strSchemaLocation = String.Empty;

		public ConversionFilterXml(string strInputFile):base(strInputFile)
		{
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(strInputFile);
			// Comparisons below are on the trimmed, upper-cased schema location, so they ignore
			// case and surrounding whitespace.
			strSchemaLocation = ValidationHelper.FindSchemaLocation(xmlDoc.DocumentElement).Trim().ToUpper();
		}
		
		/// <summary>
		/// business methods subclass must know
		///</summary>
		protected override void Filtering(FileInfo file)
		{
			if(XmlParseTool.IsXmlSyntaxFile(file.FullName))
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				// For a .cnv file a load error is not caught and propagates out of Filter, unlike
				// the .xsl branch.
				if (string.Compare(file.Extension, ".cnv", true) ==0)
				{
					doc.Load(file.FullName);
					XmlNode sl = doc.SelectSingleNode("/Conversion/Input/Xml/SchemaLocation");
					if (sl != null && strSchemaLocation == sl.InnerText.Trim().ToUpper())
					{
						fileFiltered.Add(file);
					}
				}
				else if (string.Compare(file.Extension, ".xsl", true) ==0)
				{
					XmlNode root = null;
					try
					{
						doc.Load(file.FullName);
						root = doc.DocumentElement;
					}
					catch
					{
						root = null;
					}

					if (root != null)
					{
						foreach(XmlAttribute attr in doc.DocumentElement.Attributes)
						{
							// Any root attribute whose local name is schemaLocation matches,
							// whatever its namespace prefix.
							if (attr.LocalName.Trim().ToUpper() == "SCHEMALOCATION" && strSchemaLocation == attr.Value.Trim().ToUpper())
								fileFiltered.Add(file);
						}
					}
				}
			}
		} //Filtering
	}

	/// <summary>
	/// use for filtering available converstion files from PDF inputfile
	///</summary>
	public class ConversionFilterPdf: ConversionFilter
	{
		ConversionPDFFile convPdf;
		string strSchemaLocation = String.Empty;

		public ConversionFilterPdf(string strInputFile):base(strInputFile)
		{
			convPdf = new ConversionPDFFile();
			// Runs the PDF export at construction, so creating this filter can throw the E-4100 or
			// E-4101 errors.
			convPdf.ParsePDF(strInputFile);
			strSchemaLocation = convPdf.SchemaLocation.Trim().ToUpper();
		}
		
		/// <summary>
		/// business methods subclass must know
		///</summary>
		protected override void Filtering(FileInfo file)
		{
			if(string.Compare(file.Extension, ".cnv", true) ==0 && XmlParseTool.IsXmlSyntaxFile(file.FullName))
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(file.FullName);
				XmlNode	sl = doc.SelectSingleNode("/Conversion/Input/Pdf/SchemaLocation");
				if (sl != null && strSchemaLocation == sl.InnerText.Trim().ToUpper())
				{
					fileFiltered.Add(file);
				}
			}
		} //Filtering
	}

	/// <summary>
	/// use for filtering available converstion files from CSV inputfile
	///</summary>
	public class ConversionFilterCsv : ConversionFilter
	{
		public ConversionFilterCsv(string strInputFile):base(strInputFile)
		{}
		/// <summary>
		/// business methods subclass must know    
		///</summary>           
		protected override void Filtering(FileInfo file)
		{
			if(string.Compare(file.Extension, ".cnv", true) ==0 && XmlParseTool.IsXmlSyntaxFile(file.FullName))
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(file.FullName);
				// Every .cnv file with a CSV input matches; field layout is not compared against
				// the input file.
				XmlNode	sl = doc.SelectSingleNode("/Conversion/Input/Csv");
				if (sl != null)
				{
					fileFiltered.Add(file);
				}
			}
		} //Filtering
	}
} // Evnevia.Conversion
