/*
 * Prepares an XML text for schema validation, then checks it against a caller's XmlSchema and
 * collects the errors. Every constructor hands the XML text to SetReader. SetReader parses it
 * without a resolver, strips spaces from the root's schemaLocation attribute, sets every signature
 * Reference URI to Temp and stores the re-serialised text in mXml. Validate then rewrites long
 * date values inside mXml and streams the text through a validating reader. Its handler adds each
 * event to mSchemaValidateErrors unless CommonEvneviaXsdXmlValidator accepts it. Validate returns
 * true only when that list ends up empty.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;

using log4net;     //记录日志

using Common;
using Common.ExceptionHelper;  //取得异常Exception的Message和StackTrace
using Common.StringHelper;
using Common.LoggerHelper;   //记录应用程序日志
using Common.DateTimeHelper;
using Common.FileHelper;

namespace MineNor.EvneviaXmlValidator
{
	public class XmlValidator
	{
		#region 定义变量

		private ILog iLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType); 
		
		/// <summary>
		/// Normalised text from SetReader; Validate rewrites date values in it, so after one
		/// Validate call it may no longer match what SetReader produced.
		/// </summary>
		private string mXml = string.Empty;
		/// <summary>
		/// Null until Validate runs; each Validate call replaces it with a new list, so errors from
		/// an earlier run are dropped.
		/// </summary>
		private ArrayList mSchemaValidateErrors = null;

		private const string PrefixNamespace = "ds";

		#endregion

		#region 建構函數

		public XmlValidator()
		{
		}
		public XmlValidator(System.Xml.XmlReader reader)
			: this()
		{
			// MoveToContent skips the declaration, whitespace and comments, so ReadOuterXml
			// returns the content node it lands on with its subtree.
			reader.MoveToContent();
			SetReader(reader.ReadOuterXml());
		}
		public XmlValidator(System.IO.Stream stream)
			: this()
		{
			// The stream is read to the end with StreamReader's encoding detection; this code
			// doesn't close it, so the stream stays with the caller.
			StreamReader reader = new StreamReader(stream);
			SetReader(reader.ReadToEnd());
		}
		public XmlValidator(string xml)
			: this()
		{
			SetReader(xml);
		}

		#endregion	

		#region 屬性

		public ArrayList SchemaValidateErrors
		{
			get { return mSchemaValidateErrors; }
		}

		#endregion

		#region 建置方法

		private void SetReader(string xmlVal)
		{
			MemoryStream ms = null;
			StreamWriter sw = null;
			StreamReader sr = null;
			try
			{
				XmlDocument  doc = new XmlDocument();
				// A null resolver keeps LoadXml from fetching any external DTD or entity.
				doc.XmlResolver = null;
				doc.LoadXml(xmlVal);

				XmlNamespaceManager xnm = new XmlNamespaceManager(doc.NameTable);
				xnm.AddNamespace(PrefixNamespace,"http://www.w3.org/2000/09/xmldsig");
				
				// Gives //ds:Signature/ds:SignedInfo/ds:Reference, matching signature Reference
				// elements at any depth.
				string path = string.Format("//{0}:Signature/{1}:SignedInfo/{2}:Reference",PrefixNamespace,PrefixNamespace,PrefixNamespace);
				XmlNodeList refNodes = doc.SelectNodes(path,xnm);

				XmlElement xe = doc.DocumentElement;
				// Only the root element is scanned; LocalName matches any prefix such as xsi, and
				// the loop stops after the first match.
				for (int i=0; i<xe.Attributes.Count;i++)
				{
					XmlAttribute xa = xe.Attributes[i];
					if (string.Equals(xa.LocalName,"schemaLocation"))
					{
						xa.Value = xa.Value.Replace(" ",string.Empty);
						break;
					}
				}

				// Each Reference URI becomes Temp; a Reference without a URI attribute makes the
				// indexer return null, so the assignment throws and the exception is logged and
				// rethrown below.
				foreach(XmlNode xn in refNodes)
					xn.Attributes[DllVars.URIAttributeName].Value = "Temp";
                
				ms = new MemoryStream();
				sw = new StreamWriter(ms,Encoding.UTF8);
				doc.Save(sw);
				
				doc = null;
				// The UTF-8 writer emits a byte-order mark; reading the copied bytes back with a
				// UTF-8 StreamReader drops it, so mXml begins with the XML declaration.
				sr = new StreamReader(new MemoryStream(ms.ToArray()),Encoding.UTF8);
				
				mXml = sr.ReadToEnd();
			}
			catch(Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
				// Rethrowing makes the constructor fail on malformed XML instead of leaving mXml
				// empty.
				throw;
			}
			finally
			{
				// Each stream is closed in its own try with an empty catch, so a failure closing
				// one doesn't stop the others.
				try
				{
					if (ms != null)
					{
						ms.Close();
						ms = null;
					}
				}
					// Exception 处理
				catch
				{
				}

				// StreamWriter 对象
				try
				{
					if (sw != null)
					{
						sw.Close();
						sw = null;
					}
				}
					// Exception 处理
				catch
				{
				}

				// StreamReader 对象
				try
				{
					if (sr != null)
					{
						sr.Close();
						sr = null;
					}
				}
					// Exception 处理
				catch
				{
				}
			}
		}

		#endregion

		#region 核心函數

		public bool Validate(XmlSchema xSchema)
		{
			StringReader sr = null;
			XmlTextReader xtr = null;
			StringReader sr2Vlader = null;
			XmlTextReader xtr2Vlader = null;
			XmlReader vReader = null;
			XmlReaderSettings vSettings = new XmlReaderSettings();
			try
			{
                mSchemaValidateErrors = new ArrayList(255);
				sr = new StringReader(mXml);
				xtr = new XmlTextReader(sr);
				xtr.XmlResolver = null;
				string dateVal = string.Empty;
				string newDateVal = string.Empty;
				// xtr reads the string captured when sr was created, so the Replace calls below
				// change mXml without disturbing this pass; each rewritten value is replaced
				// everywhere it occurs in the text, including identical text elsewhere.
				while(xtr.Read())
				{
					dateVal = xtr.Value;
					if (CheckDateTime.IsDate(dateVal))  //ISO DateTime Format
					{
						// Values of 10 characters or fewer, such as 2005-03-07, are left alone;
						// only longer values with a time part are rewritten.
						if (dateVal.Length > 10) //yyyy-MM-ddTHH:mm:ss
						{
							// Example, if IsDate accepts it: 2005-03-07T08:05:09.500 (23
							// characters) becomes 2005-03-07T08:05:09, dropping the fraction;
							// Convert.ToDateTime parses with the current culture.
							newDateVal = Convert.ToDateTime(dateVal).ToString("yyyy-MM-ddTHH:mm:ss");
							mXml = mXml.Replace(dateVal,newDateVal);
						}
					}
				}
				
				sr2Vlader = new StringReader(mXml);
				xtr2Vlader = new XmlTextReader(sr2Vlader);
				// Mono's XmlValidatingReader finds no schema once its XmlResolver is null, so the
				// schema is applied through XmlReaderSettings, still without a resolver.
				vSettings.XmlResolver = null;
				vSettings.ValidationType = System.Xml.ValidationType.Schema;
				vSettings.ValidationEventHandler +=new ValidationEventHandler(vReader_ValidationHandler);
				vSettings.Schemas.Add(xSchema);
				// XmlReader.Create wraps the plain text reader and applies the schemas in
				// vSettings; ValidationFlags keeps its default, which lacks ProcessSchemaLocation,
				// so schemaLocation hints aren't followed.
				vReader = XmlReader.Create(xtr2Vlader, vSettings);
				// Validation happens as nodes are read, so the reader must be driven to the end;
				// schema problems arrive at the handler, while malformed XML still throws.
				while (vReader.Read()) {;}
				vReader.Close();

				sr.Close();
				xtr.Close();
				
				xtr2Vlader.Close();
				sr2Vlader.Close();
				
				// Removing a new delegate instance detaches the one added above, because delegates
				// compare equal by target and method.
				vSettings.ValidationEventHandler -=new ValidationEventHandler(vReader_ValidationHandler);
				
				if (mSchemaValidateErrors.Count > 0)
					return (false);

				return (true);
			}
			catch(Exception ex)
			{
				xSchema = null;
				Log4NetHelper.WriteExceptionLog(this.iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw;
			}
			finally
			{
				// On the error path vReader may still be open; closing a reader already closed on
				// the success path does nothing further.
				if (vReader != null)
				{
					try  // vReader 物件
					{
						vReader.Close();
						vSettings.ValidationEventHandler -=new ValidationEventHandler(vReader_ValidationHandler);
						vReader = null;
					}
						// Exception 处理
					catch
					{
					}
				}

				// StringReader 对象
				try
				{
					if (sr != null)
					{
						sr.Close();
						sr = null;
					}
				}
					// Exception 处理
				catch
				{
				}

				// XmlTextReader 对象
				try
				{
					if (xtr != null)
					{
						xtr.Close();
						xtr = null;
					}
				}
					// Exception 处理
				catch
				{
				}

				// XmlTextReader2Vlader 对象
				try
				{
					if (xtr2Vlader != null)
					{
						xtr2Vlader.Close();
						xtr2Vlader = null;
					}
				}
					// Exception 处理
				catch
				{
				}

				// StringReader2Vlader 对象
				try
				{
					if (sr2Vlader != null)
					{
						sr2Vlader.Close();
						sr2Vlader = null;
					}
				}
					// Exception 处理
				catch
				{
				}
			}
		}

		/// <summary>
		/// Records every event that carries an exception, warnings as well as errors since severity
		/// isn't checked, unless it is an accepted case. Line number and position come from the
		/// exception.
		/// </summary>
		private void vReader_ValidationHandler(object sender, ValidationEventArgs args)
		{
			try
			{
				if (args != null && args.Exception != null)
				{
					if (!CommonEvneviaXsdXmlValidator.IsEvneviaSpecialXmlHandleException(args.Exception))
					{
						string validateMsg = string.Format("{0}\r\n{1}", args.Message ,ExceptionMessageHelper.PrepareTracingExceptionMessage(args.Exception));
						mSchemaValidateErrors.Add(new IntegrityValidation.SchemaValidateError(validateMsg,args.Exception.LineNumber,args.Exception.LinePosition)); //SchemaValidateError
						Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog,validateMsg,System.Reflection.MethodBase.GetCurrentMethod().Name);
					}
				}
			}
			catch(Exception ex)
			{
				// A failure while recording is logged and swallowed so it doesn't end the
				// validating read.
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),System.Reflection.MethodBase.GetCurrentMethod().Name);
			}			
		}
		#endregion
	}
}
