/*
 * Looks up localized caption rows keyed by LangCode, ContainerName and IdentityName and returns
 * their TextMSG text, their ToolTip text, or the BlobBase64 column decoded to bytes, a
 * MemoryStream, or the stream CompressionHelper.GetUncompressedStreamCopy gives back. Each result
 * family is layered. The TextReader, XmlReader, Stream and file-path overloads parse the XML into
 * a DataSet with DataSetFromToXML, take the name of its first table, and call the DataSet overload
 * with that name. That overload finds the table and calls the DataTable overload, which builds the
 * key filter and reads the columns. Data sets parsed here are disposed in finally; caller-supplied
 * ones are not.
 */
namespace LanguageCaptionHelper {
	using System;
	using System.Collections;
	using System.Data;
	using System.Text;
	using System.Xml;
	using System.IO;
	
	using Common.StringHelper;
	using Common.ObjectHelper;
	using DBHelper;
	using DBHelper.DataSetHelper;
	using DBHelper.DataTableHelper;
	using Common.DetermineValueHelper;

	/// <summary>
	/// Holds only static methods and constants, and the private constructor stops instances from
	/// being made, so calls share no state and can be made in any order.
	/// </summary>
	public class LanguageCaptionTool {

		#region "Private Constant Variable(s)"
		private const string DefaultLangCapDSName = "LangCapDS";
		/// <summary>
		/// Table name looked up by the DataSet overloads that take no table-name argument. The
		/// reader, stream and file overloads do not use it; they pass whatever name the first
		/// parsed table has.
		/// </summary>
		private const string DefaultLangCapDTName = "langcaption";
		#endregion

		#region "APIs"

		#region "Constructor"
		private LanguageCaptionTool() {
		}
		#endregion 

		#region " Get Language Text As Message "
		
		/// <summary>
		/// Returns the TextMSG value for the key, or String.Empty when parsing yields no data set
		/// or no row matches. A null reader raises NullReferenceException before parsing, and a
		/// parsed data set with no tables makes Tables[0] throw. Parse errors are rethrown after
		/// the finally block has disposed whatever was parsed.
		/// </summary>
		public static string GetLangTextMSG(TextReader trXml, string strLangCode, string strContainerName, string strIdentity) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			string strMSG = String.Empty;

			try {
				if (trXml == null) {
					throw new NullReferenceException("Text Reader Object is refered to null reference !");
				}

				dsLang = DataSetFromToXML.GetDataSetFromXML(trXml);
				if (dsLang != null) {
					// The first table is used whatever its name, so XML whose caption table is not
					// called langcaption still resolves here, unlike the DataSet overload that has
					// no table-name argument.
					strDTName = dsLang.Tables[0].TableName;
					strMSG = GetLangTextMSG(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
                
				return strMSG;
			}
			catch {
				throw;
			}
			finally {
				// Disposal has its own empty catch so that a failure while disposing cannot
				// replace the text being returned or the exception already propagating.
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// XmlReader form of the same parse, first-table and delegate chain; only the null check
		/// and its message differ from the TextReader overload.
		/// </summary>
		public static string GetLangTextMSG(XmlReader rdXml, string strLangCode, string strContainerName, string strIdentity) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			string strMSG = String.Empty;

			try {
				if (rdXml == null) {
					throw new NullReferenceException("XML Reader Object is refered to null reference !");
				}

				dsLang = DataSetFromToXML.GetDataSetFromXML(rdXml);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					strMSG = GetLangTextMSG(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
                
				return strMSG;
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Stream form of the same chain. Only a null stream is checked here; anything
		/// DataSetFromToXML throws for content it cannot read propagates after disposal.
		/// </summary>
		public static string GetLangTextMSG(Stream strmXML, string strLangCode, string strContainerName, string strIdentity) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			string strMSG = String.Empty;

			try {
				if (strmXML == null) {
					throw new NullReferenceException("XML stream is refered null reference!");
				}

				dsLang = DataSetFromToXML.GetDataSetFromXML(strmXML);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					strMSG = GetLangTextMSG(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
                
				return strMSG;
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// File.Exists is false for a null or empty path and for a path that does not exist, so
		/// each of these raises FileNotFoundException, with the path stored as its FileName, before
		/// any parsing is attempted.
		/// </summary>
		public static string GetLangTextMSG(string strXMLFile, string strLangCode, string strContainerName, string strIdentity) {			
			DataSet dsLang = null;
			string strDTName = String.Empty;
			string strMSG = String.Empty;
            
			try {
				if (!File.Exists(strXMLFile)) {
					throw new FileNotFoundException("Source XML File: {0} not found !", strXMLFile);
				}
				
				dsLang = DataSetFromToXML.GetDataSetFromXML(strXMLFile);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					strMSG = GetLangTextMSG(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
                
				return strMSG;
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}
		
		/// <summary>
		/// Uses the default langcaption table name, so a caller-built data set whose caption table
		/// has another name yields String.Empty rather than an error.
		/// </summary>
		public static string GetLangTextMSG(DataSet DS, string strLangCode, string strContainerName, string strIdentity) {			
			return GetLangTextMSG(DS, strLangCode, strContainerName, strIdentity, DefaultLangCapDTName);
		}

		/// <summary>
		/// Walks from data set to table. A null data set, or a table name that Tables.Contains does
		/// not find, leaves the result String.Empty without calling the row lookup.
		/// </summary>
		public static string GetLangTextMSG(DataSet DS, string strLangCode, string strContainerName, string strIdentity, string strTableName) {
			DataTable dtLang = null;
			string     strMSG = String.Empty;

			try {
				if (DS != null) {
					if (DS.Tables.Contains(strTableName)) {
						dtLang = DS.Tables[strTableName];
						if (dtLang != null) {
							strMSG = GetLangTextMSG(dtLang, strLangCode, strContainerName, strIdentity);
						}
					}
				}
				return strMSG;
			}
			catch {
				throw;
			}
			finally {}
		}
		
		/// <summary>
		/// Fetches one row through DataTableFilter.GetDataRow using a filter on all three key
		/// columns and reads its TextMSG column, with String.Empty as the fallback for
		/// NullVal.IfNullStringVal. Unlike the ToolTip and blob lookups, the catch here returns
		/// String.Empty. A null key argument, whose Trim throws, or a table lacking the key or
		/// TextMSG columns therefore yields empty text instead of an exception.
		/// </summary>
		public static string GetLangTextMSG(DataTable DT, string strLangCode, string strContainerName, string strIdentity) {
			StringBuilder sbFilter = new StringBuilder(255);
			DataRow drLang = null;
			string strMSG = String.Empty;

			try {
				// Each key is trimmed and passed through ParseSQLText.ParseSQL before it is placed
				// in single quotes. For example, with language " en ", container frmMain and
				// identity btnOK, and ParseSQL leaving such plain text unchanged, the finished
				// filter reads LangCode = 'en' and ContainerName = 'frmMain' and IdentityName =
				// 'btnOK'.
				sbFilter.Append("LangCode = '");
				sbFilter.Append(ParseSQLText.ParseSQL(strLangCode.Trim()));
				sbFilter.Append("'");
				sbFilter.Append(" and ");
				sbFilter.Append("ContainerName = '");
				sbFilter.Append(ParseSQLText.ParseSQL(strContainerName.Trim()));
				sbFilter.Append("'");
				sbFilter.Append(" and ");
				sbFilter.Append("IdentityName = '");
				sbFilter.Append(ParseSQLText.ParseSQL(strIdentity.Trim()));
				sbFilter.Append("'");
				drLang = DataTableFilter.GetDataRow(DT, sbFilter.ToString());
				// When GetDataRow finds nothing it gives null, and the String.Empty set at the
				// start is returned unchanged.
				if (drLang != null) {
					strMSG = NullVal.IfNullStringVal(drLang["TextMSG"], String.Empty);
				}

				return strMSG;
			}
			catch {
				return String.Empty;
			}
			finally {
				try {
					if (sbFilter != null) {
						sbFilter.Length = 0;
						sbFilter = null;
					}
				}
				catch {}
			}
		}
		#endregion

		#region " Get Language ToolTip "
		/// <summary>
		/// Returns the ToolTip column of the matching row through the same parse, first-table and
		/// delegate chain used for TextMSG. A null reader throws before parsing, and the parsed
		/// data set is disposed only after the string has been read from it.
		/// </summary>
		public static string GetLangToolTip(TextReader trXML, string strLangCode, string strContainerName, string strIdentity) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			string strString = String.Empty;

			try {
				if (trXML == null) {
					throw new NullReferenceException("XML reader object is refered to null reference !");
				}
				dsLang = DataSetFromToXML.GetDataSetFromXML(trXML);
				if (dsLang != null) {
					// Taking the first table's name here means the langcaption default never
					// applies to parsed XML.
					strDTName = dsLang.Tables[0].TableName;
					strString = GetLangToolTip(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
               
				return strString;
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// XmlReader form of the ToolTip chain; its null check, disposal and rethrow rules match
		/// the TextReader overload.
		/// </summary>
		public static string GetLangToolTip(XmlReader rdXML, string strLangCode, string strContainerName, string strIdentity) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			string strString = String.Empty;

			try {
				if (rdXML == null) {
					throw new NullReferenceException("XML reader object is refered to null reference !");
				}
				dsLang = DataSetFromToXML.GetDataSetFromXML(rdXML);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					strString = GetLangToolTip(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
				return strString;
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Stream form of the ToolTip chain; an unreadable stream surfaces as whatever
		/// DataSetFromToXML throws, rethrown after disposal.
		/// </summary>
		public static string GetLangToolTip(Stream strmXML, string strLangCode, string strContainerName, string strIdentity) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			string strString = String.Empty;

			try {
				if (strmXML == null) {
					throw new NullReferenceException("XML Stream object is refered to null reference !");
				}
				dsLang = DataSetFromToXML.GetDataSetFromXML(strmXML);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					strString = GetLangToolTip(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
                
				return strString;
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// This file overload signals a null or missing path with a plain IOException, not the
		/// FileNotFoundException raised by the TextMSG and blob file overloads. Callers catching
		/// only FileNotFoundException will not see it.
		/// </summary>
		public static string GetLangToolTip(string strXMLFile, string strLangCode, string strContainerName, string strIdentity) {			
			DataSet dsLang = null;
			string strDTName = String.Empty;
			string strString = String.Empty;

			try {
				if (!File.Exists(strXMLFile)) {
					throw new IOException("Source XML File Not Found !");
				}
				dsLang = DataSetFromToXML.GetDataSetFromXML(strXMLFile);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					strString = GetLangToolTip(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
                
				return strString;
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Default-table form: only a table named langcaption is searched, and its absence gives
		/// String.Empty.
		/// </summary>
		public static string GetLangToolTip(DataSet DS, string strLangCode, string strContainerName, string strIdentity) {
			return GetLangToolTip(DS, strLangCode, strContainerName, strIdentity, DefaultLangCapDTName);
		}
		/// <summary>
		/// A null data set or absent table leaves the result String.Empty. Anything the DataTable
		/// lookup throws is passed on, because that lookup rethrows.
		/// </summary>
		public static string GetLangToolTip(DataSet DS, string strLangCode, string strContainerName, string strIdentity, string strTableName) {
			DataTable dtLang = null;
			string strString = String.Empty;

			try {
				if (DS != null) {
					if (DS.Tables.Contains(strTableName)) {
						dtLang = DS.Tables[strTableName];
						if (dtLang != null) {
							strString = GetLangToolTip(dtLang, strLangCode, strContainerName, strIdentity);
						}
					}
				}
               
				return strString;
			}
			catch {
				throw;
			}
			finally {}
		}
		
		/// <summary>
		/// Uses the same three-key filter as the TextMSG lookup, but the catch rethrows. A null key
		/// argument, a missing ToolTip column or a filter error therefore reaches the caller
		/// instead of becoming String.Empty.
		/// </summary>
		public static string GetLangToolTip(DataTable DT, string strLangCode, string strContainerName, string strIdentity) {
			StringBuilder sbFilter = new StringBuilder(255);
			DataRow drLangCap = null;
			string strString = String.Empty;

			try {
				sbFilter.Append("LangCode = '");
				sbFilter.Append(ParseSQLText.ParseSQL(strLangCode.Trim()));
				sbFilter.Append("'");
				sbFilter.Append(" and ");
				sbFilter.Append("ContainerName = '");
				sbFilter.Append(ParseSQLText.ParseSQL(strContainerName.Trim()));
				sbFilter.Append("'");
				sbFilter.Append(" and ");
				sbFilter.Append("IdentityName = '");
				sbFilter.Append(ParseSQLText.ParseSQL(strIdentity.Trim()));
				sbFilter.Append("'");
				// Only the single row DataTableFilter.GetDataRow returns is read, so when several
				// rows share a key, which one supplies the tooltip is decided by that helper.
				drLangCap = DataTableFilter.GetDataRow(DT, sbFilter.ToString());
				if (drLangCap != null) {
					strString = NullVal.IfNullStringVal(drLangCap["ToolTip"], String.Empty);
				}
                
				return strString;
			}
			catch {
				throw;
			}
			finally {
				try {
					if (sbFilter != null) {
						sbFilter.Length = 0;
						sbFilter = null;
					}
				}
				catch {}
			}
		}
		#endregion

		#region " Get Language Text and ToolTip   "

		#region " String member "
		/// <summary>
		/// Fills both ref strings from one matching row, so one parse serves both the text and the
		/// tooltip. After the outputs are cleared a null reader throws, and on success the DataSet
		/// overload, given the first table's name, writes the values.
		/// </summary>
		public static void GetLangTextAndToolTip(TextReader trXML, string strLangCode, string strContainerName, string strIdentity, ref string strText, ref string strToolTip) {
			DataSet dsLang = null;
			string strDTName = String.Empty;

			try {
				// The inner catch only rethrows; the outer finally still disposes the parsed data
				// set whether the lookup succeeded or failed.
				try {
					// The ref values are cleared before anything can throw.
					// They stay empty when the parsed data set is null.
					strText = String.Empty;
					strToolTip = String.Empty;

					if (trXML == null) {
						throw new NullReferenceException("Text reader is refered to null reference !");
					}
					dsLang = DataSetFromToXML.GetDataSetFromXML(trXML);
					if (dsLang != null) {
						strDTName = dsLang.Tables[0].TableName;
						GetLangTextAndToolTip(dsLang, strLangCode, strContainerName, strIdentity, ref strText, ref strToolTip, strDTName);
					}
				}
				catch {
					throw;
				}
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// XmlReader form: same clearing of outputs, null check, delegation and disposal as the
		/// TextReader overload.
		/// </summary>
		public static void GetLangTextAndToolTip(XmlReader rdXML, string strLangCode, string strContainerName, string strIdentity, ref string strText, ref string strToolTip) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			
			try {
				try {
					strText = String.Empty;
					strToolTip = String.Empty;

					if (rdXML == null) {
						throw new NullReferenceException("XML reader is refered to null reference !");
					}
					dsLang = DataSetFromToXML.GetDataSetFromXML(rdXML);
					if (dsLang != null) {
						strDTName = dsLang.Tables[0].TableName;
						GetLangTextAndToolTip(dsLang, strLangCode, strContainerName, strIdentity, ref strText, ref strToolTip, strDTName);
					}
				}
				catch {
					throw;
				}
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Stream form; the ref outputs are already empty when the null-stream exception is raised.
		/// </summary>
		public static void GetLangTextAndToolTip(Stream strmXML, string strLangCode, string strContainerName, string strIdentity, ref string strText, ref string strToolTip) {
			DataSet dsLang = null;
			string strDTName = String.Empty;

			try {
				try {
					strText = String.Empty;
					strToolTip = String.Empty;
					
					if (strmXML == null) {
						throw new NullReferenceException("XML stream is refered to null reference !");
					}
					dsLang = DataSetFromToXML.GetDataSetFromXML(strmXML);
					if (dsLang != null) {
						strDTName = dsLang.Tables[0].TableName;
						GetLangTextAndToolTip(dsLang, strLangCode, strContainerName, strIdentity, ref strText, ref strToolTip, strDTName);
					}
				}
				catch {
					throw;
				}
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Checks CheckNullEmptyString.IsNullEmptyString before File.Exists and raises IOException
		/// for either case; by then both ref strings have been set empty.
		/// </summary>
		public static void GetLangTextAndToolTip(string strXMLFile, string strLangCode, string strContainerName, string strIdentity, ref string strText, ref string strToolTip) {			
			DataSet dsLang = null;
			string strDTName = String.Empty;
			string strString = String.Empty;
			
			try {
				try {
					strText = String.Empty;
					strToolTip = String.Empty;

					if (CheckNullEmptyString.IsNullEmptyString(strXMLFile) || !File.Exists(strXMLFile)) {
						throw new IOException("Source XML File Not Found !");
					}
					dsLang = DataSetFromToXML.GetDataSetFromXML(strXMLFile);
					if (dsLang != null) {
						strDTName = dsLang.Tables[0].TableName;
						GetLangTextAndToolTip(dsLang, strLangCode, strContainerName, strIdentity, ref strText, ref strToolTip, strDTName);
					}
				}
				catch {
					throw;
				}
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}
		
		/// <summary>
		/// Default-table form: searches only the langcaption table of the caller's data set.
		/// </summary>
		public static void GetLangTextAndToolTip(DataSet DS, string strLangCode, string strContainerName, string strIdentity, ref string strText, ref string strToolTip) {
			GetLangTextAndToolTip(DS, strLangCode, strContainerName, strIdentity, ref strText, ref strToolTip, DefaultLangCapDTName);
		}
        
		/// <summary>
		/// Both outputs are cleared first, so a null data set or missing table returns them empty
		/// rather than still holding the caller's earlier values.
		/// </summary>
		public static void GetLangTextAndToolTip(DataSet DS, string strLangCode, string strContainerName, string strIdentity, ref string strText, ref string strToolTip, string strTableName) {
			DataTable dtLang = null;

			try {
				try {
					strText = String.Empty;
					strToolTip = String.Empty;

					if (DS != null) {
						if (DS.Tables.Contains(strTableName)) {
							dtLang = DS.Tables[strTableName];
							if (dtLang != null) {
								GetLangTextAndToolTip(dtLang, strLangCode, strContainerName, strIdentity, ref strText, ref strToolTip);
							}
						}
					}
				}
				catch {
					throw;
				}
			}
			finally {}
		}
		
		/// <summary>
		/// The catch here sets both strings empty and does not rethrow. Any failure, including a
		/// null key argument or a missing TextMSG or ToolTip column, therefore ends with empty
		/// outputs and no exception.
		/// </summary>
		public static void GetLangTextAndToolTip(DataTable DT, string strLangCode, string strContainerName, string strIdentity, ref string strText, ref string strToolTip) {
			StringBuilder sbFilter = new StringBuilder(255);
            DataRow drLang = null;

			try {
				try {
					strText = String.Empty;
					strToolTip = String.Empty;

					sbFilter.Append("LangCode = '");
					sbFilter.Append(ParseSQLText.ParseSQL(strLangCode.Trim()));
					sbFilter.Append("'");
					sbFilter.Append(" and ");
					sbFilter.Append("ContainerName = '");
					sbFilter.Append(ParseSQLText.ParseSQL(strContainerName.Trim()));
					sbFilter.Append("'");
					sbFilter.Append(" and ");
					sbFilter.Append("IdentityName = '");
					sbFilter.Append(ParseSQLText.ParseSQL(strIdentity.Trim()));
					sbFilter.Append("'");
					drLang = DataTableFilter.GetDataRow(DT, sbFilter.ToString());
					if (drLang != null) {
						// Both values come from the same row, so the text and the tooltip returned
						// together belong to one key.
						strText = NullVal.IfNullStringVal(drLang["TextMSG"], String.Empty);
						strToolTip = NullVal.IfNullStringVal(drLang["ToolTip"], String.Empty);
					}
				}
				catch {
					// If reading ToolTip throws after TextMSG has already been assigned, this
					// resets the text too, so the caller never gets one value without the other.
					strText = String.Empty;
					strToolTip = String.Empty;
				}
			}
			finally {
				if (sbFilter != null) {
					sbFilter.Length = 0;
					sbFilter = null;
				}
			}
        }
		#endregion
		
		#region " ArrayList member "
		/// <summary>
		/// Collects the TextMSG and ToolTip of every matching row into two parallel lists. Unlike
		/// the string overloads, nothing clears the lists before parsing, so when the parsed data
		/// set is null they keep the caller's previous contents.
		/// </summary>
		public static void GetLangTextAndToolTip(TextReader trXML, string strLangCode, string strContainerName, string strIdentity, ref ArrayList arrText, ref ArrayList arrToolTip) {
			DataSet dsLang = null;
			string strDTName = String.Empty;

			try {
				try {
					if (trXML == null) {
						throw new NullReferenceException("Text reader is refered to null reference !");
					}
					dsLang = DataSetFromToXML.GetDataSetFromXML(trXML);
					if (dsLang != null) {
						strDTName = dsLang.Tables[0].TableName;
						// The lists are created or emptied only once the DataTable overload is
						// reached.
						GetLangTextAndToolTip(dsLang, strLangCode, strContainerName, strIdentity, ref arrText, ref arrToolTip, strDTName);
					}
				}
				catch {
					throw;
				}
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// XmlReader form of the list chain; a null reader throws with the lists left as passed in.
		/// </summary>
		public static void GetLangTextAndToolTip(XmlReader rdXML, string strLangCode, string strContainerName, string strIdentity, ref ArrayList arrText, ref ArrayList arrToolTip) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			
			try {
				try {
					if (rdXML == null) {
						throw new NullReferenceException("XML reader is refered to null reference !");
					}
					dsLang = DataSetFromToXML.GetDataSetFromXML(rdXML);
					if (dsLang != null) {
						strDTName = dsLang.Tables[0].TableName;
						GetLangTextAndToolTip(dsLang, strLangCode, strContainerName, strIdentity, ref arrText, ref arrToolTip, strDTName);
					}
				}
				catch {
					throw;
				}
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Stream form of the list chain; parse failures are rethrown after disposal and leave the
		/// lists untouched.
		/// </summary>
		public static void GetLangTextAndToolTip(Stream strmXML, string strLangCode, string strContainerName, string strIdentity, ref ArrayList arrText, ref ArrayList arrToolTip) {
			DataSet dsLang = null;
			string strDTName = String.Empty;

			try {
				try {
					if (strmXML == null) {
						throw new NullReferenceException("XML stream is refered to null reference !");
					}
					dsLang = DataSetFromToXML.GetDataSetFromXML(strmXML);
					if (dsLang != null) {
						strDTName = dsLang.Tables[0].TableName;
						GetLangTextAndToolTip(dsLang, strLangCode, strContainerName, strIdentity, ref arrText, ref arrToolTip, strDTName);
					}
				}
				catch {
					throw;
				}
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// A null or missing path raises IOException before parsing, with the lists still as passed
		/// in.
		/// </summary>
		public static void GetLangTextAndToolTip(string strXMLFile, string strLangCode, string strContainerName, string strIdentity, ref ArrayList arrText, ref ArrayList arrToolTip) {			
			DataSet dsLang = null;
			string strDTName = String.Empty;
			
			try {
				try {
					if (!File.Exists(strXMLFile)) {
						throw new IOException("Source XML File Not Found !");
					}
					dsLang = DataSetFromToXML.GetDataSetFromXML(strXMLFile);
					if (dsLang != null) {
						strDTName = dsLang.Tables[0].TableName;
						GetLangTextAndToolTip(dsLang, strLangCode, strContainerName, strIdentity, ref arrText, ref arrToolTip, strDTName);
					}
				}
				catch {
					throw;
				}
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}
		
		/// <summary>
		/// Default-table form: only the langcaption table of the caller's data set is searched.
		/// </summary>
		public static void GetLangTextAndToolTip(DataSet DS, string strLangCode, string strContainerName, string strIdentity, ref ArrayList arrText, ref ArrayList arrToolTip) {
			GetLangTextAndToolTip(DS, strLangCode, strContainerName, strIdentity, ref arrText, ref arrToolTip, DefaultLangCapDTName);
		}
        
		/// <summary>
		/// A null data set or absent table returns without calling the DataTable overload, so in
		/// that case the lists are neither created nor cleared.
		/// </summary>
		public static void GetLangTextAndToolTip(DataSet DS, string strLangCode, string strContainerName, string strIdentity, ref ArrayList arrText, ref ArrayList arrToolTip, string strTableName) {
			DataTable dtLang = null;

			try {
				try {
					if (DS != null) {
						if (DS.Tables.Contains(strTableName)) {
							dtLang = DS.Tables[strTableName];
							if (dtLang != null) {
								GetLangTextAndToolTip(dtLang, strLangCode, strContainerName, strIdentity, ref arrText, ref arrToolTip);
							}
						}
					}
				}
				catch {
					throw;
				}
			}
			finally {}
		}
		
		/// <summary>
		/// Null list references are replaced with new ArrayLists and both lists are emptied before
		/// the filter runs, so a table with no matching row returns two empty, non-null lists. Rows
		/// come from DataTableFilter.GetDataRows, and errors are rethrown with the lists already
		/// emptied.
		/// </summary>
		public static void GetLangTextAndToolTip(DataTable DT, string strLangCode, string strContainerName, string strIdentity, ref ArrayList arrText, ref ArrayList arrToolTip) {
			StringBuilder sbFilter = new StringBuilder(255);
            DataRow[] arrdrLang = null;

			try {
				try {
					if (arrText == null) {
						arrText = new ArrayList();
					}
					arrText.Clear();
					
					if (arrToolTip == null) {
						arrToolTip = new ArrayList();
					}
					arrToolTip.Clear();

					sbFilter.Append("LangCode = '");
					sbFilter.Append(ParseSQLText.ParseSQL(strLangCode.Trim()));
					sbFilter.Append("'");
					sbFilter.Append(" and ");
					sbFilter.Append("ContainerName = '");
					sbFilter.Append(ParseSQLText.ParseSQL(strContainerName.Trim()));
					sbFilter.Append("'");
					sbFilter.Append(" and ");
					sbFilter.Append("IdentityName = '");
					sbFilter.Append(ParseSQLText.ParseSQL(strIdentity.Trim()));
					sbFilter.Append("'");
					arrdrLang = DataTableFilter.GetDataRows(DT, sbFilter.ToString());
					if (arrdrLang != null) {
						if (arrdrLang.Length > 0) {
							if (arrText == null) {
								arrText = new ArrayList();
							} else {
								arrText.Clear();
							}

							if (arrToolTip == null) {
								arrToolTip = new ArrayList();
							} else {
								arrToolTip.Clear();
							}
							
							// Index i holds the text and tooltip of the same row in both lists.
							// For three matching rows each list ends with Count 3, and arrText[1]
							// pairs with arrToolTip[1].
							for (int i = 0; i <= arrdrLang.Length - 1; i++) {
								arrText.Add(NullVal.IfNullStringVal(arrdrLang[i]["TextMSG"], String.Empty));
								arrToolTip.Add(NullVal.IfNullStringVal(arrdrLang[i]["ToolTip"], String.Empty));
							}
						}
					}
				}
				catch {
					throw;
				}
			}
			finally {
				if (sbFilter != null) {
					sbFilter.Length = 0;
					sbFilter = null;
				}
			}
		}
		#endregion
		
		#region " StringList member "
		
		/// <summary>
		/// StringList form of the list chain. The DataTable overload may dispose the lists passed
		/// in and replace them with new objects or null, so callers must read the ref values after
		/// the call rather than keep their own references.
		/// </summary>
		public static void GetLangTextAndToolTip(TextReader trXML, string strLangCode, string strContainerName, string strIdentity, ref StringList slText, ref StringList slToolTip) {
			DataSet dsLang = null;
			string strDTName = String.Empty;

			try {
				try {
					if (trXML == null) {
						throw new NullReferenceException("Text reader is refered to null reference !");
					}
					dsLang = DataSetFromToXML.GetDataSetFromXML(trXML);
					if (dsLang != null) {
						strDTName = dsLang.Tables[0].TableName;
						GetLangTextAndToolTip(dsLang, strLangCode, strContainerName, strIdentity, ref slText, ref slToolTip, strDTName);
					}
				}
				catch {
					throw;
				}
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// XmlReader form; the null check and disposal match the TextReader StringList overload.
		/// </summary>
		public static void GetLangTextAndToolTip(XmlReader rdXML, string strLangCode, string strContainerName, string strIdentity, ref StringList slText, ref StringList slToolTip) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			
			try {
				try {
					if (rdXML == null) {
						throw new NullReferenceException("XML reader is refered to null reference !");
					}
					dsLang = DataSetFromToXML.GetDataSetFromXML(rdXML);
					if (dsLang != null) {
						strDTName = dsLang.Tables[0].TableName;
						GetLangTextAndToolTip(dsLang, strLangCode, strContainerName, strIdentity, ref slText, ref slToolTip, strDTName);
					}
				}
				catch {
					throw;
				}
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Stream form; a null stream throws before parsing and the lists are untouched.
		/// </summary>
		public static void GetLangTextAndToolTip(Stream strmXML, string strLangCode, string strContainerName, string strIdentity, ref StringList slText, ref StringList slToolTip) {
			DataSet dsLang = null;
			string strDTName = String.Empty;

			try {
				try {
					if (strmXML == null) {
						throw new NullReferenceException("XML stream is refered to null reference !");
					}
					dsLang = DataSetFromToXML.GetDataSetFromXML(strmXML);
					if (dsLang != null) {
						strDTName = dsLang.Tables[0].TableName;
						GetLangTextAndToolTip(dsLang, strLangCode, strContainerName, strIdentity, ref slText, ref slToolTip, strDTName);
					}
				}
				catch {
					throw;
				}
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// A null or missing path raises IOException before the lists are touched.
		/// </summary>
		public static void GetLangTextAndToolTip(string strXMLFile, string strLangCode, string strContainerName, string strIdentity, ref StringList slText, ref StringList slToolTip) {			
			DataSet dsLang = null;
			string strDTName = String.Empty;
			string strString = String.Empty;
			
			try {
				try {
					if (!File.Exists(strXMLFile)) {
						throw new IOException("Source XML File Not Found !");
					}
					dsLang = DataSetFromToXML.GetDataSetFromXML(strXMLFile);
					if (dsLang != null) {
						strDTName = dsLang.Tables[0].TableName;
						GetLangTextAndToolTip(dsLang, strLangCode, strContainerName, strIdentity, ref slText, ref slToolTip, strDTName);
					}
				}
				catch {
					throw;
				}
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}
		
		/// <summary>
		/// On any exception from the lookup both lists are cleared and set to null. The throw
		/// inside the nested try is caught by the empty catch right after it, so the caller gets
		/// null lists and no exception.
		/// </summary>
		public static void GetLangTextAndToolTip(DataSet DS, string strLangCode, string strContainerName, string strIdentity, ref StringList slText, ref StringList slToolTip) {
			try {
				GetLangTextAndToolTip(DS, strLangCode, strContainerName, strIdentity, ref slText, ref slToolTip, DefaultLangCapDTName);
			}
			catch {
				try {
					if (slText != null) {
						slText.Clear();
					}
					slText = null;
					
					if (slToolTip != null) {
						slToolTip.Clear();
					}
					slToolTip = null;
					
					throw;
				}
				catch {}
			}
		}
        
		/// <summary>
		/// Resolves the table and passes the lists on. A null data set or absent table returns with
		/// the lists as passed in, while a failure further down ends as null lists without an
		/// exception, as in the default-table overload.
		/// </summary>
		public static void GetLangTextAndToolTip(DataSet DS, string strLangCode, string strContainerName, string strIdentity, ref StringList slText, ref StringList slToolTip, string strTableName) {
			DataTable dtLang = null;

			try {
				try {
					if (DS != null) {
						if (DS.Tables.Contains(strTableName)) {
							dtLang = DS.Tables[strTableName];
							if (dtLang != null) {
								GetLangTextAndToolTip(dtLang, strLangCode, strContainerName, strIdentity, ref slText, ref slToolTip);
							}
						}
					}
				}
				catch {
					try {
						if (slText != null) {
							slText.Clear();
						}
						slText = null;
					
						if (slToolTip != null) {
							slToolTip.Clear();
						}
						slToolTip = null;

						throw;
					}
					catch {}
				}
			}
			finally {}
		}
		
		/// <summary>
		/// The StringList objects passed in are cleared, disposed and set to null at the start, so
		/// the caller must not use its earlier references afterwards. New lists are created only
		/// when at least one row matches; with no match both ref values come back null, not empty.
		/// </summary>
		public static void GetLangTextAndToolTip(DataTable DT, string strLangCode, string strContainerName, string strIdentity, ref StringList slText, ref StringList slToolTip) {
			StringBuilder sbFilter = new StringBuilder(255);
            DataRow[] arrdrLang = null;

			try {
				try {
					if (slText != null) {
						slText.Clear();
						slText.Dispose();
						slText = null;
					}
					
					if (slToolTip != null) {
						slToolTip.Clear();
						slToolTip.Dispose();
						slToolTip = null;
					}

					sbFilter.Append("LangCode = '");
					sbFilter.Append(ParseSQLText.ParseSQL(strLangCode.Trim()));
					sbFilter.Append("'");
					sbFilter.Append(" and ");
					sbFilter.Append("ContainerName = '");
					sbFilter.Append(ParseSQLText.ParseSQL(strContainerName.Trim()));
					sbFilter.Append("'");
					sbFilter.Append(" and ");
					sbFilter.Append("IdentityName = '");
					sbFilter.Append(ParseSQLText.ParseSQL(strIdentity.Trim()));
					sbFilter.Append("'");
					arrdrLang = DataTableFilter.GetDataRows(DT, sbFilter.ToString());
					if (arrdrLang != null) {
						if (arrdrLang.Length > 0) {
							// After the disposal above both references are null at this point, so
							// fresh lists are made to hold the matches.
							if (slText == null) {
								slText = new StringList();
							}
							slText.Clear();

							if (slToolTip == null) {
								slToolTip = new StringList();
							}
							slToolTip.Clear();
							
							// Values are added pairwise, so position i in slText and slToolTip
							// describes the same row.
							for (int i = 0; i <= arrdrLang.Length - 1; i++) {
								slText.Add(NullVal.IfNullStringVal(arrdrLang[i]["TextMSG"], String.Empty));
								slToolTip.Add(NullVal.IfNullStringVal(arrdrLang[i]["ToolTip"], String.Empty));
							}
						}
					}
				}
				catch {
					// On failure, including a null key argument or a missing column, any partly
					// filled lists are cleared and nulled. The throw below is absorbed by the
					// empty catch, so no exception leaves this method.
					try {
						if (slText != null) {
							slText.Clear();
						}
						slText = null;
					
						if (slToolTip != null) {
							slToolTip.Clear();
						}
						slToolTip = null;

						throw;
					}
					catch {}
				}
			}
			finally {
				try {
					if (sbFilter != null) {
						sbFilter.Length = 0;
						sbFilter = null;
					}
				}
				catch {}
			}
		}
		#endregion

		#endregion

		#region " Get Language stream As Base 64 String "
		
		/// <summary>
		/// Returns the decoded BlobBase64 bytes of the matching row, or null when parsing yields no
		/// data set, no row matches, or the column value is empty. Parse and base64 errors are
		/// rethrown after the parsed data set is disposed.
		/// </summary>
		public static byte[] GetLangBlobFromBase64(TextReader trXml, string strLangCode, string strContainerName, string strIdentity) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			byte[] arrByte = null;

			try {
				if (trXml == null) {
					throw new NullReferenceException("Text Reader Object is refered to null reference !");
				}

				dsLang = DataSetFromToXML.GetDataSetFromXML(trXml);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					// The byte array is fully decoded before the finally block disposes the data
					// set, so the result does not depend on it.
					arrByte = GetLangBlobFromBase64(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
                
				return arrByte;
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// XmlReader form of the blob chain, with the same null results and rethrow rules.
		/// </summary>
		public static byte[] GetLangBlobFromBase64(XmlReader rdXml, string strLangCode, string strContainerName, string strIdentity) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			byte[] arrByte = null;

			try {
				if (rdXml == null) {
					throw new NullReferenceException("XML Reader Object is refered to null reference !");
				}

				dsLang = DataSetFromToXML.GetDataSetFromXML(rdXml);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					arrByte = GetLangBlobFromBase64(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
                
				return arrByte;
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Stream form of the blob chain; a null stream throws before anything is parsed.
		/// </summary>
		public static byte[] GetLangBlobFromBase64(Stream strmXML, string strLangCode, string strContainerName, string strIdentity) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			byte[] arrByte = null;

			try {
				if (strmXML == null) {
					throw new NullReferenceException("XML stream is refered null reference!");
				}

				dsLang = DataSetFromToXML.GetDataSetFromXML(strmXML);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					arrByte = GetLangBlobFromBase64(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
                
				return arrByte;
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// A null, empty or missing path raises FileNotFoundException carrying the path as its
		/// FileName.
		/// </summary>
		public static byte[] GetLangBlobFromBase64(string strXMLFile, string strLangCode, string strContainerName, string strIdentity) {			
			DataSet dsLang = null;
			string strDTName = String.Empty;
			byte[] arrByte = null;
            
			try {
				if (!File.Exists(strXMLFile)) {
					throw new FileNotFoundException("Source XML File: {0} not found !", strXMLFile);
				}
				
				dsLang = DataSetFromToXML.GetDataSetFromXML(strXMLFile);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					arrByte = GetLangBlobFromBase64(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
                
				return arrByte;
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}
		
		/// <summary>
		/// Default-table form; the try only rethrows, so exceptions pass through unchanged.
		/// </summary>
		public static byte[] GetLangBlobFromBase64(DataSet DS, string strLangCode, string strContainerName, string strIdentity) {			
			try {
				return GetLangBlobFromBase64(DS, strLangCode, strContainerName, strIdentity, DefaultLangCapDTName);
			}
			catch {
				throw;
			}
		}

		/// <summary>
		/// A null data set or missing table returns null without a lookup.
		/// </summary>
		public static byte[] GetLangBlobFromBase64(DataSet DS, string strLangCode, string strContainerName, string strIdentity, string strTableName) {
			DataTable dtLang = null;
			byte[] arrByte = null;

			try {
				if (DS != null) {
					if (DS.Tables.Contains(strTableName)) {
						dtLang = DS.Tables[strTableName];
						if (dtLang != null) {
							arrByte = GetLangBlobFromBase64(dtLang, strLangCode, strContainerName, strIdentity);
						}
					}
				}

				return arrByte;
			}
			catch {
				throw;
			}
			finally {}
		}
		
		/// <summary>
		/// Reads BlobBase64 from the matching row and decodes it with Convert.FromBase64String. A
		/// value that is not valid base64 raises FormatException, which is rethrown.
		/// </summary>
		public static byte[] GetLangBlobFromBase64(DataTable DT, string strLangCode, string strContainerName, string strIdentity) {
			StringBuilder sbFilter = new StringBuilder(255);
			DataRow drLang = null;
			byte[] arrByte = null;
			string strBase64String = String.Empty;

			try {
				sbFilter.Append("LangCode = '");
				sbFilter.Append(ParseSQLText.ParseSQL(strLangCode.Trim()));
				sbFilter.Append("'");
				sbFilter.Append(" and ");
				sbFilter.Append("ContainerName = '");
				sbFilter.Append(ParseSQLText.ParseSQL(strContainerName.Trim()));
				sbFilter.Append("'");
				sbFilter.Append(" and ");
				sbFilter.Append("IdentityName = '");
				sbFilter.Append(ParseSQLText.ParseSQL(strIdentity.Trim()));
				sbFilter.Append("'");
				drLang = DataTableFilter.GetDataRow(DT, sbFilter.ToString());
				if (drLang != null) {
					strBase64String = NullVal.IfNullStringVal(drLang["BlobBase64"], String.Empty);
				}
				// Decoding is skipped when the value is empty, leaving null. The decoded length is
				// three bytes per four characters, less one per trailing '=' pad, so a
				// 12-character value ending in '==' yields 7 bytes.
				if (!CheckNullEmptyString.IsNullEmptyString(strBase64String)) {
					arrByte = Convert.FromBase64String(strBase64String);
				}

				return arrByte;
			}
			catch {
				throw;
			}
			finally {
				try {
					if (sbFilter != null) {
						sbFilter.Length = 0;
						sbFilter = null;
					}
				}
				catch {}
			}
		}
		#endregion

		#region " Get Memory Stream "
		/// <summary>
		/// Wraps the decoded bytes in a MemoryStream positioned at 0, or returns null when no bytes
		/// were found, so callers must check for null before reading. The caller owns the returned
		/// stream.
		/// </summary>
		public static MemoryStream GetLangBlobMemoryStream(TextReader trXml, string strLangCode, string strContainerName, string strIdentity) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			byte[] arrByte = null;

			try {
				if (trXml == null) {
					throw new NullReferenceException("Text Reader Object is refered to null reference !");
				}

				dsLang = DataSetFromToXML.GetDataSetFromXML(trXml);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					arrByte = GetLangBlobFromBase64(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
				if (arrByte != null && arrByte.Length > 0) {
					// A MemoryStream built over an existing byte array has a fixed size, so the
					// caller can read and seek but cannot grow it by writing.
					return new MemoryStream(arrByte);
				} else {
					return null;
				}
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// XmlReader form; same decode, null rule and disposal as the TextReader stream overload.
		/// </summary>
		public static MemoryStream GetLangBlobMemoryStream(XmlReader rdXml, string strLangCode, string strContainerName, string strIdentity) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			byte[] arrByte = null;

			try {
				if (rdXml == null) {
					throw new NullReferenceException("XML Reader Object is refered to null reference !");
				}

				dsLang = DataSetFromToXML.GetDataSetFromXML(rdXml);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					arrByte = GetLangBlobFromBase64(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
				if (arrByte != null && arrByte.Length > 0) {
					return new MemoryStream(arrByte);
				} else {
					return null;
				}
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Stream form; the input stream is only parsed, and the returned MemoryStream is a
		/// separate object over the decoded bytes.
		/// </summary>
		public static MemoryStream GetLangBlobMemoryStream(Stream strmXML, string strLangCode, string strContainerName, string strIdentity) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			byte[] arrByte = null;

			try {
				if (strmXML == null) {
					throw new NullReferenceException("XML stream is refered null reference!");
				}

				dsLang = DataSetFromToXML.GetDataSetFromXML(strmXML);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					arrByte = GetLangBlobFromBase64(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
				if (arrByte != null && arrByte.Length > 0) {
					return new MemoryStream(arrByte);
				} else {
					return null;
				}
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// A null, empty or missing path raises FileNotFoundException before parsing.
		/// </summary>
		public static MemoryStream GetLangBlobMemoryStream(string strXMLFile, string strLangCode, string strContainerName, string strIdentity) {			
			DataSet dsLang = null;
			string strDTName = String.Empty;
			byte[] arrByte = null;
            
			try {
				if (!File.Exists(strXMLFile)) {
					throw new FileNotFoundException("Source XML File: {0} not found !", strXMLFile);
				}
				
				dsLang = DataSetFromToXML.GetDataSetFromXML(strXMLFile);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					arrByte = GetLangBlobFromBase64(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
				if (arrByte != null && arrByte.Length > 0) {
					return new MemoryStream(arrByte);
				} else {
					return null;
				}
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}
		
		/// <summary>
		/// Default-table form: goes straight to the DataSet blob lookup with langcaption and wraps
		/// any bytes it returns.
		/// </summary>
		public static MemoryStream GetLangBlobMemoryStream(DataSet DS, string strLangCode, string strContainerName, string strIdentity) {
			byte[] arrByte = null;

			try {
				arrByte = GetLangBlobFromBase64(DS, strLangCode, strContainerName, strIdentity, DefaultLangCapDTName);
				if (arrByte != null && arrByte.Length > 0) {
					return new MemoryStream(arrByte);
				} else {
					return null;
				}
			}
			catch {
				throw;
			}
		}

		/// <summary>
		/// Resolves the table itself and calls the DataTable blob lookup directly; a null data set
		/// or missing table returns null.
		/// </summary>
		public static MemoryStream GetLangBlobMemoryStream(DataSet DS, string strLangCode, string strContainerName, string strIdentity, string strTableName) {
			DataTable dtLang = null;
			byte[] arrByte = null;

			try {
				if (DS != null) {
					if (DS.Tables.Contains(strTableName)) {
						dtLang = DS.Tables[strTableName];
						if (dtLang != null) {
							arrByte = GetLangBlobFromBase64(dtLang, strLangCode, strContainerName, strIdentity);
						}
					}
				}
				if (arrByte != null && arrByte.Length > 0) {
					return new MemoryStream(arrByte);
				} else {
					return null;
				}
			}
			catch {
				throw;
			}
			finally {}
		}
		
		public static MemoryStream GetLangBlobMemoryStream(DataTable DT, string strLangCode, string strContainerName, string strIdentity) {
			byte[] arrByte = null;
			string strBase64String = String.Empty;

			try {
				arrByte = GetLangBlobFromBase64(DT, strLangCode, strContainerName, strIdentity);
				// A zero-length decoded array is treated like no match and returns null, not an
				// empty stream.
				if (arrByte != null && arrByte.Length > 0) {
					return new MemoryStream(arrByte);
				} else {
					return null;
				}
			}
			catch {
				throw;
			}
			finally {}
		}
		#endregion

		#region " Get Decompressed Memory Stream "
		/// <summary>
		/// Decodes the blob as the MemoryStream overloads do, then passes a MemoryStream over the
		/// bytes to CompressionHelper.GetUncompressedStreamCopy and returns whatever stream it
		/// produces. When no bytes were found it returns null without calling the helper.
		/// </summary>
		public static Stream GetLangBlobUncompressedStream(TextReader trXml, string strLangCode, string strContainerName, string strIdentity) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			byte[] arrByte = null;

			try {
				if (trXml == null) {
					throw new NullReferenceException("Text Reader Object is refered to null reference !");
				}

				dsLang = DataSetFromToXML.GetDataSetFromXML(trXml);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					arrByte = GetLangBlobFromBase64(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
				if (arrByte != null && arrByte.Length > 0) {
					return CompressionHelper.GetUncompressedStreamCopy(new MemoryStream(arrByte));
				} else {
					return null;
				}
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// XmlReader form of the decompression chain, with the same null result and disposal.
		/// </summary>
		public static Stream GetLangBlobUncompressedStream(XmlReader rdXml, string strLangCode, string strContainerName, string strIdentity) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			byte[] arrByte = null;

			try {
				if (rdXml == null) {
					throw new NullReferenceException("XML Reader Object is refered to null reference !");
				}

				dsLang = DataSetFromToXML.GetDataSetFromXML(rdXml);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					arrByte = GetLangBlobFromBase64(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
				if (arrByte != null && arrByte.Length > 0) {
					return CompressionHelper.GetUncompressedStreamCopy(new MemoryStream(arrByte));
				} else {
					return null;
				}
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Stream form; anything the compression helper throws is rethrown after the parsed data
		/// set is disposed.
		/// </summary>
		public static Stream GetLangBlobUncompressedStream(Stream strmXML, string strLangCode, string strContainerName, string strIdentity) {
			DataSet dsLang = null;
			string strDTName = String.Empty;
			byte[] arrByte = null;

			try {
				if (strmXML == null) {
					throw new NullReferenceException("XML stream is refered null reference!");
				}

				dsLang = DataSetFromToXML.GetDataSetFromXML(strmXML);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					arrByte = GetLangBlobFromBase64(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
				if (arrByte != null && arrByte.Length > 0) {
					return CompressionHelper.GetUncompressedStreamCopy(new MemoryStream(arrByte));
				} else {
					return null;
				}
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// A null, empty or missing path raises FileNotFoundException before anything is parsed or
		/// decompressed.
		/// </summary>
		public static Stream GetLangBlobUncompressedStream(string strXMLFile, string strLangCode, string strContainerName, string strIdentity) {			
			DataSet dsLang = null;
			string strDTName = String.Empty;
			byte[] arrByte = null;
            
			try {
				if (!File.Exists(strXMLFile)) {
					throw new FileNotFoundException("Source XML File: {0} not found !", strXMLFile);
				}
				
				dsLang = DataSetFromToXML.GetDataSetFromXML(strXMLFile);
				if (dsLang != null) {
					strDTName = dsLang.Tables[0].TableName;
					arrByte = GetLangBlobFromBase64(dsLang, strLangCode, strContainerName, strIdentity, strDTName);
				}
				if (arrByte != null && arrByte.Length > 0) {
					return CompressionHelper.GetUncompressedStreamCopy(new MemoryStream(arrByte));
				} else {
					return null;
				}
			}
			catch {
				throw;
			}
			finally {
				try {
					if (dsLang != null) {
						DataSetDisposalHelper.DataSetDisposal(ref dsLang);
					}
				}
				catch {}
			}
		}
		
		/// <summary>
		/// Default-table form: only the langcaption table is searched before decompression.
		/// </summary>
		public static Stream GetLangBlobUncompressedStream(DataSet DS, string strLangCode, string strContainerName, string strIdentity) {
			byte[] arrByte = null;

			try {
				arrByte = GetLangBlobFromBase64(DS, strLangCode, strContainerName, strIdentity, DefaultLangCapDTName);
				if (arrByte != null && arrByte.Length > 0) {
					return CompressionHelper.GetUncompressedStreamCopy(new MemoryStream(arrByte));
				} else {
					return null;
				}
			}
			catch {
				throw;
			}
		}

		/// <summary>
		/// A null data set or missing table leaves no bytes, so null is returned and the
		/// compression helper is not called.
		/// </summary>
		public static Stream GetLangBlobUncompressedStream(DataSet DS, string strLangCode, string strContainerName, string strIdentity, string strTableName) {
			DataTable dtLang = null;
			byte[] arrByte = null;

			try {
				if (DS != null) {
					if (DS.Tables.Contains(strTableName)) {
						dtLang = DS.Tables[strTableName];
						if (dtLang != null) {
							arrByte = GetLangBlobFromBase64(dtLang, strLangCode, strContainerName, strIdentity);
						}
					}
				}
				if (arrByte != null && arrByte.Length > 0) {
					return CompressionHelper.GetUncompressedStreamCopy(new MemoryStream(arrByte));
				} else {
					return null;
				}
			}
			catch {
				throw;
			}
			finally {}
		}
		
		/// <summary>
		/// Works on the caller's table directly. An empty or absent blob returns null, and decode
		/// or decompression errors are rethrown.
		/// </summary>
		public static Stream GetLangBlobUncompressedStream(DataTable DT, string strLangCode, string strContainerName, string strIdentity) {
			byte[] arrByte = null;
			string strBase64String = String.Empty;

			try {
				arrByte = GetLangBlobFromBase64(DT, strLangCode, strContainerName, strIdentity);
				if (arrByte != null && arrByte.Length > 0) {
					return CompressionHelper.GetUncompressedStreamCopy(new MemoryStream(arrByte));
				} else {
					return null;
				}
			}
			catch {
				throw;
			}
			finally {}
		}
		#endregion

		#endregion
	}
}
