/*
 * Holds one XML schema and one XML value document, and through SchemaParser builds a
 * SchemaInstance tree and a ValueInstance tree from them. Calls must come in order: LoadSchema
 * fills the list of root elements, SelectRootElement builds the root from that list, then
 * LoadXmlDocument plus LoadValue, or InitValue alone, builds the value tree. ValidateData checks
 * XML text against the loaded schema and keeps its error list. When the schema comes from a file,
 * a sibling code-list file, if it exists, is read into one DataTable per data component.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections;
using System.Xml.Schema;
using MineNor;
using System.Windows.Forms;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.Data.Xml.ValueInstances;

namespace Evnevia.Data.Xml
{
	public class SchemaStructure
	{
		#region Class Members

		private XmlSchema		schema			= null;
		private XmlDocument		valueDocument	= null;

		private SchemaInstance	root			= null;
		private ValueInstance	rootValue		= null;
		/// <summary>
		/// Filled by SchemaParser.FindRootElements in both LoadSchema overloads. Both
		/// SelectRootElement overloads read it, so a schema must be loaded before either runs.
		/// </summary>
		private ArrayList		elementRoots	= null;

		private string			strDocRoot		= string.Empty;

		/// <summary>
		/// Only the file overload of LoadSchema sets this. ValidateData changes the working
		/// directory only when it is non-empty.
		/// </summary>
		private string			strSchemaPath	= string.Empty;
		private string			strXmlPath		= string.Empty;

		private ArrayList		schemaValidateErrors	= null;


		private System.Xml.XmlDocument docCodeList = null;
		/// <summary>
		/// Maps the DATACOMPONENTNAME text to the CodeText table read from the matching
		/// COMPONENTNAME element.
		/// </summary>
		private System.Collections.Hashtable codelists = new Hashtable();


		private log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#endregion

		public SchemaStructure()
		{
		}

		public void LoadSchema(string strSchemaFile)
		{
			strSchemaPath	= strSchemaFile;

			this.schema			= SchemaParser.GetSchema(strSchemaFile);
			this.elementRoots	= SchemaParser.FindRootElements(this.schema);

			FileInfo fi = new FileInfo( strSchemaFile );
			// For example, "C:\s\order.xsd" gives "C:\s\order_CodeList.xml".
			string strCodeListFile = fi.DirectoryName + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(fi.Name) + "_CodeList.xml";
			if ( File.Exists( strCodeListFile ) == true )
			{
				this.docCodeList = new XmlDocument();
				this.docCodeList.Load( strCodeListFile );

				//Read and transform and save code list
				if(this.docCodeList != null)
				{
					foreach(XmlNode node in this.docCodeList.DocumentElement.ChildNodes)
					{
						// Element names are matched without regard to case, because both sides are
						// upper-cased.
						if(node.Name.ToUpper() == "COMPONENTNAME")
						{
							foreach(XmlNode n2 in node.ChildNodes)
							{
								if(n2.Name.ToUpper() =="DATACOMPONENTNAME")
								{
									string name = n2.InnerText;
									
									// The whole COMPONENTNAME element is read, not just the name
									// child. Tables["CodeText"] is null when no such table is
									// inferred, and Hashtable.Add throws if the same component
									// name appears twice.
									StringReader sr=new StringReader(node.OuterXml); 
									System.Data.DataSet ds=new System.Data.DataSet(); 
									ds.ReadXml(sr); 

									this.codelists.Add(name, ds.Tables["CodeText"]);
									
									sr.Close();
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Makes a separate copy of the schema by writing it to text and parsing it back. Fields
		/// are left untouched. It returns null for a null input or for any error during the round
		/// trip.
		/// </summary>
		public XmlSchema GetNewSchemaInstance(XmlSchema schema)
		{
			XmlSchema new_schema = null;

			StringWriter sw = null;
			StringReader sr = null;
			try
			{
				if (schema != null)
				{
					StringBuilder sb = new StringBuilder();
					sw = new StringWriter(sb);
					schema.Write(sw);
					sw.Close();

					sr = new StringReader(sb.ToString());
					new_schema = XmlSchema.Read(sr, null);
					sr.Close();
				}
			}
			catch  
			{
				new_schema = null;
			}
			finally
			{
				if(sw != null)
				{
					sw.Close();
					sw = null;
				}
				if(sr != null)
				{
					sr.Close();
					sr = null;
				}
			}

			return new_schema;
		}

		public void LoadSchema(XmlSchema schema)
		{
			this.schema			= schema;
			// Compile reports errors to EvneviaXmlValidationHandler, which rethrows them, so a bad
			// schema makes this overload throw before elementRoots is set. strSchemaPath is not
			// changed here.
			this.schema.Compile(new ValidationEventHandler(EvneviaXmlValidationHandler));
			this.elementRoots	= SchemaParser.FindRootElements(this.schema);
		}

		/// <summary>
		/// Exceptions flagged by IsEvneviaSpecialXmlHandleException are ignored; every other one is
		/// logged and rethrown, which aborts the compile.
		/// </summary>
		private void EvneviaXmlValidationHandler(object sender, ValidationEventArgs args)
		{
			try
			{
				if( args != null && args.Exception != null && !MineNor.CommonEvneviaXsdXmlValidator.IsEvneviaSpecialXmlHandleException(args.Exception) )
				{
					string strMessage = string.Format("{0}\r\n{1}", args.Message,
						Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(args.Exception));

					Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog,
						strMessage,
						System.Reflection.MethodBase.GetCurrentMethod().Name);

					throw args.Exception;
				}
			}
			catch(Exception ex)
			{
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog,
					Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
					System.Reflection.MethodBase.GetCurrentMethod().Name);

				// The exception rethrown in the try block also lands in this catch, so it is
				// logged a second time before it propagates.
				throw ex;
			}

		}

		public void SelectRootElement()
		{			
			string element = string.Empty;
			// With more than one root, the user chooses one in a dialog, and cancelling throws.
			// With exactly one root it is taken directly. An empty list makes elementRoots[0]
			// throw ArgumentOutOfRangeException.
			if (this.elementRoots.Count > 1)
			{
				SchemaRootSelectionForm selectionForm = new SchemaRootSelectionForm();
				selectionForm.LoadRoots(this.elementRoots);
				if (selectionForm.ShowDialog() == DialogResult.OK)
					element = selectionForm.ResultRoot;
				else 
					throw new Exception("At least one element should be selected!");
			}
			else element = ((XmlSchemaElement)elementRoots[0]).Name;

			SelectRootElement(element);
		}

		public void SelectRootElement(string strElement)
		{
			// The first element whose name matches builds the root. If no name matches, root keeps
			// its earlier value.
			foreach (object obj in this.elementRoots)
			{
				XmlSchemaElement element = (XmlSchemaElement)obj;
				if (element.Name == strElement)
				{					
					this.root = SchemaParser.BuildRootSchema(element, this);
					break;
				}
			}
		}

		public void LoadXmlDocument(string strXmlFile)
		{
			strXmlPath		= strXmlFile;

			this.valueDocument	= SchemaParser.GetXmlDocument(strXmlFile);
			this.strDocRoot		= this.valueDocument.DocumentElement.Name;
		}

		public void LoadXmlDocument(XmlDocument doc)
		{
			this.valueDocument	= doc;
			this.strDocRoot		= this.valueDocument.DocumentElement.Name;
		}

		public void LoadValue()
		{
			// Needs both a loaded value document and a root chosen by SelectRootElement; with
			// either missing, null is passed to SchemaParser.
			this.rootValue = SchemaParser.GetRootValue(this.valueDocument, this.root);
		}

		public void InitValue()
		{
			// Builds the value tree from the schema root alone, without reading any document.
			this.rootValue = SchemaParser.GetRootValue(this.root);
		}

		/// <summary>
		/// When the schema came from a file, the working directory is switched to the schema folder
		/// so relative includes and imports resolve, then restored, also when validation throws.
		/// </summary>
		public bool ValidateData(string strXml)
		{
			string strOldWorkPath = Directory.GetCurrentDirectory();
			
			try
			{
				if (strSchemaPath.Length > 0)
				{
					FileInfo fileInfoSchema = new FileInfo(strSchemaPath);
					Directory.SetCurrentDirectory(fileInfoSchema.DirectoryName);
				}

				EXmlValidatingReader validateReader = new EXmlValidatingReader(strXml);
				bool bResult = validateReader.Validate(this.schema);
				// The error list is replaced on each call, not added to.
				this.schemaValidateErrors = validateReader.SchemaValidateErrors;

				return bResult;
			}
			finally
			{
				Directory.SetCurrentDirectory(strOldWorkPath);
			}
		}

		#region Instance Properties

		public string SchemaPath
		{
			get { return strSchemaPath; }
		}

		public string XmlPath
		{
			get { return strXmlPath; }
		}

		public XmlSchema XmlSchema
		{
			get { return this.schema; } 
			set {this.schema = value;}
		}

		public SchemaInstance Root
		{
			get { return this.root; }
			set { this.root = value; }
		}

		public ValueInstance RootValue
		{
			get { return this.rootValue; }
		}

		public ArrayList RootElements
		{
			get { return this.elementRoots; }
		}

		public XmlDocument ValueDocument
		{
			get { return this.valueDocument; }
		}

		public string XmlDocumentRoot
		{
			get { return this.strDocRoot; }
		}

		public ArrayList SchemaValidateErrors
		{
			get { return this.schemaValidateErrors; }
		}

		public Hashtable CodeList
		{
			get { return codelists; }
			// Assigning replaces the whole table of code lists read in LoadSchema.
			set { codelists = value; }
		}

		#endregion

	}
}
