/*
 * Builds, signs, loads and queries an integrity control document held in m_doc. It holds a root
 * Integrity element with a description, target-namespace elements and File entries, each with a
 * URI attribute and a Checksum child. When building one, the DataTable constructor adds the
 * description and namespaces, AddFile appends entries, and SignDocument adds an enveloped RSA
 * signature over the whole document, so files must be added before signing. The file-path
 * constructor decrypts and loads a saved document and fills mXsdTargetNSList from its namespace
 * elements. CheckIntegrity then looks up a file's entry. An .xsd whose target namespace contains a
 * listed namespace passes only with a matching checksum; any other file fails only on a mismatch
 * or error.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using System.Collections;

using log4net;     //记录日志

using Common.StringHelper;
using Common;
using Common.ExceptionHelper;  //取得异常Exception的Message和StackTrace
using Common.LoggerHelper;   //记录应用程序日志
using Integrity3DesDescrypt;


namespace MineNor
{
    public class Integrity
    {
        #region  定义 ILog 对象实体化

        private ILog iLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region 建置

        public Integrity()
        {
            //Create Necessary elements
            XmlDeclaration dec = null;
            // m_doc is already usable here though it is declared at the end of the class, because
            // field initializers run before any constructor body.
            dec = m_doc.CreateXmlDeclaration(DllVars.XmlVersion, DllVars.XmlEncodingCodePage, null);
            m_doc.AppendChild(dec);

            XmlElement incx = m_doc.CreateElement("Integrity");
            m_doc.AppendChild(incx);
        }

        public Integrity(DataTable dt, string desc)
            : this()
        {
            // The order is declaration, Integrity root, description, then one namespace element
            // per row; AddFile and SignDocument append after these.
            AddDescElement(desc);
            AddCheckIntegrityTargetNameSpace(dt);
        }

        public Integrity(string integrity_xml_file)
            : this()
        {
            try
            {
                // The whole file is read into memory and decrypted with the Triple DES helper,
                // then the plain bytes are read as UTF-8.
                byte[] decryptedOriByteArray = IntegrityTriDescDecryptHelper.DecryptTripleDES(Common.FileHelper.FileTool.ReadFileContentToByteArray(integrity_xml_file));
                StreamReader sr = new StreamReader(new MemoryStream(decryptedOriByteArray), new System.Text.UTF8Encoding());
                m_doc.XmlResolver = null;
                // Load first removes the declaration and root added by the default constructor, so
                // the document becomes exactly the decrypted content.
                m_doc.Load(sr);
                sr.Close();

                // This must follow loading, because NeedToCheckIntegrity consults only
                // mXsdTargetNSList, not the document.
                GetIntegrityCheckTargetNamespace();
            }
            catch (IOException ioEx)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ioEx), System.Reflection.MethodBase.GetCurrentMethod().Name);
                // Both handlers log and throw a plain Exception whose message starts with the file
                // path; the cause is carried as text, not as InnerException.
                throw new Exception(string.Format("{0}\r\n{1}", integrity_xml_file, ExceptionMessageHelper.PrepareTracingExceptionMessage(ioEx)));
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new Exception(string.Format("{0}\r\n{1}", integrity_xml_file, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)));
            }
        }

        #endregion
        
        #region 函數屬性

        //Represents XML document
        public XmlDocument Document
        {
            get { return (m_doc); }
        }

        public ArrayList XsdIntegrityCheckNamespaceList
        {
            // Filled from the loaded document by GetIntegrityCheckTargetNamespace; no other member
            // of this class adds to it, so for a document built in memory it stays empty and no
            // .xsd needs a strict check.
            get { return (mXsdTargetNSList); }
        }

        #endregion
        
        #region 函數方法

        //用來記錄IntegrityControlFile的描述，可說明這個檔案是什麼檔案的
        //校驗碼檔。
        public void AddDescElement(string desc)
        {
            XmlElement tfile = m_doc.CreateElement(DllVars.IntegrityFileDescriptionTag);
            tfile.InnerText = Common.DetermineValueHelper.NullVal.IfNullStringVal(desc, string.Empty);
            // Each call appends another description element; nothing replaces an earlier one.
            m_doc.DocumentElement.AppendChild(tfile);
        }

		public void AddCheckIntegrityTargetNameSpace(DataTable dt)
		{
			try
			{
				// A null or empty table adds nothing; each row adds one element whose text is that
				// row's TargetNamespace column.
				if ((null != dt) && (dt.Rows.Count > 0))
				{
				
					XmlElement tfile;
                    foreach (DataRow _row in dt.Rows)
					{
						tfile = m_doc.CreateElement(DllVars.IntegrityCheckTargetNameSpaceTag);
                        tfile.InnerText = Common.DetermineValueHelper.NullVal.IfNullStringVal(_row["TargetNamespace"], string.Empty);
						m_doc.DocumentElement.AppendChild(tfile);
					}
				}
			}
			catch(Exception ex)
			{
				// Failures such as a missing TargetNamespace column are logged and swallowed,
				// keeping elements appended for earlier rows.
				Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
			}

		}

        //Add a new file to the xml document
        public void AddFile(IntegrityFile file)
        {
            //創增File節點
            XmlElement xfile = m_doc.CreateElement(DllVars.FileNodeTagName);

            // There is no duplicate check: adding the same file twice leaves two File entries, and
            // the lookups below use the first that matches.
            XmlAttribute att = m_doc.CreateAttribute(DllVars.URIAttributeName);
            att.Value = file.URI;
            xfile.Attributes.Append(att);

            XmlElement xchk = m_doc.CreateElement(DllVars.ChecksumNodeTagName);
            xchk.InnerText = file.Checksum;
            xfile.AppendChild(xchk);

            //加入File
            m_doc.DocumentElement.AppendChild(xfile);
        }

        public void AddFile(IntegrityFile file, string desc)
        {
            //創增File節點
            XmlElement xfile = m_doc.CreateElement(DllVars.FileNodeTagName);

            XmlAttribute att = m_doc.CreateAttribute(DllVars.URIAttributeName);
            att.Value = file.URI;
            xfile.Attributes.Append(att);

            att = m_doc.CreateAttribute(DllVars.DescriptionAttributeName);
            att.Value = Common.DetermineValueHelper.NullVal.IfNullStringVal(desc, string.Empty);
            xfile.Attributes.Append(att);

            XmlElement xchk = m_doc.CreateElement(DllVars.ChecksumNodeTagName);
            xchk.InnerText = file.Checksum;
            xfile.AppendChild(xchk);

            //加入File
            m_doc.DocumentElement.AppendChild(xfile);
        }

        //Remove a file from xml document
        public void RemoveFile(IntegrityFile file)
        {
            // FindFile matches URI and checksum together, so if the file changed after it was
            // added, its entry isn't found and nothing is removed.
            XmlNode fileNode = FindFile(file);
            if (fileNode != null)
                fileNode.ParentNode.RemoveChild(fileNode);
        }

        //Sign module methods
        //Sign the XML document using RSA
        public void SignDocument()
        {
            // A new provider generates a fresh key pair; only its public part is kept, inside the
            // signature's KeyInfo.
            RSACryptoServiceProvider key = new RSACryptoServiceProvider();
            SignDocument(key);
        }

        //Sign the XML document with given key
        public void SignDocument(AsymmetricAlgorithm key)
        {
            //Check if signature already exist
            XmlNodeList sigNodes = m_doc.GetElementsByTagName(DllVars.SignatureNodeTagName);
            // GetElementsByTagName finds Signature elements anywhere; only the first is removed
            // before the new signature is appended.
            if (sigNodes.Count > 0)
            {
                //Remove existing signature
                XmlNode sigNode = sigNodes[0];
                sigNode.ParentNode.RemoveChild(sigNode);
            }
            //Sign the doc;
            SignedXml signedXML = new SignedXml(m_doc);
            signedXML.SigningKey = key;
            //Method of envelopment
            signedXML.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigCanonicalizationUrl;
            //Sign the whole doc
            Reference reference = new Reference("");

            //Accept envelop
            Transform enveloped =
            new XmlDsigC14NTransform();
            // The reference's empty URI covers the whole document; the C14N transform
            // canonicalises it and the enveloped transform leaves the Signature element out of the
            // digest, so appending the signature afterwards doesn't change what was signed.
            reference.AddTransform(enveloped);
            XmlDsigEnvelopedSignatureTransform env =
            new XmlDsigEnvelopedSignatureTransform();
            reference.AddTransform(env);

            signedXML.AddReference(reference);
            KeyInfo keyInfo = new KeyInfo();
            // The cast requires an RSA key; any other algorithm throws here, after an earlier
            // signature has already been removed.
            keyInfo.AddClause(new RSAKeyValue((RSA)key));
            signedXML.KeyInfo = keyInfo;
            signedXML.ComputeSignature();
            // Signing has to come last: any element added after this changes the digest, and the
            // signature checks then return false.
            XmlElement xsigElement = signedXML.GetXml();
            //Append to document
            m_doc.DocumentElement.AppendChild(m_doc.ImportNode(xsigElement, true));
        }

        //Check signature
        public bool CheckSignature()
        {
            bool retVal = false;

            //Check if signature exists
            XmlNodeList sigNodes = m_doc.GetElementsByTagName(DllVars.SignatureNodeTagName);
            // With no Signature element the result is false.
            if (sigNodes.Count > 0)
            {
                SignedXml signedXML = new SignedXml(m_doc);
                signedXML.LoadXml((XmlElement)sigNodes[0]);
                // Without a key argument SignedXml verifies with the key found in KeyInfo, so true
                // shows the document matches the key embedded in it.
                retVal = signedXML.CheckSignature();
            }
            
            return (retVal);
        }

        //Check signature with known key
        public bool CheckSignature(AsymmetricAlgorithm key)
        {
            bool retVal = false;
            //Check if signature exists
            XmlNodeList sigNodes = m_doc.GetElementsByTagName(DllVars.SignatureNodeTagName);
            if (sigNodes != null && sigNodes.Count > 0)
            {
                SignedXml signedXML = new SignedXml(m_doc);
                signedXML.LoadXml((XmlElement)sigNodes[0]);
                // Verifies against the caller's key whatever KeyInfo contains.
                retVal = signedXML.CheckSignature(key);
            }

            return (retVal);
        }

        //Check the integrity of a given file
        public bool CheckIntegrity(IntegrityFile file)
        {
            bool retVal = false;

            try
            {
                bool isNeedCheckIntegrity = false;
                // The extension test reads the file at FullURI, which the path and Uri
                // constructors set but an entry parsed from XML leaves empty.
                isNeedCheckIntegrity = DetermineWhetherNeedToCheckIntegrity(file.FullURI);
                
                IntegrityCheckStatus cs = FindFileChecksum(file);

                // Strict case: only a stored entry with the same URI and checksum passes. Lenient
                // case: a missing entry (Nil or NotEqualURI) also passes. Example: an unlisted
                // .xsd whose namespace matches returns false, an unlisted .txt returns true.
                if (isNeedCheckIntegrity)
                {
                    retVal = (cs == IntegrityCheckStatus.CorrectChecksum) ? true : false;
                }
                else
                {
                    retVal = (cs == IntegrityCheckStatus.IncorrectChecksum || cs == IntegrityCheckStatus.Error) ? false : true;
                }

                return (retVal);
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        //以檔案名來判別檔案類型，以決定是否需要作整合校驗
        private bool DetermineWhetherNeedToCheckIntegrity(string fileName)
        {
            bool isNeedCheckIntegrity = false;
            try
            {
                string fileExt = Common.FileHelper.FileTool.ExtractFileExtensionName(fileName);

                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(fileExt))
                {
                    // Only the XSD extension, compared case-insensitively, can require a check;
                    // any other extension, or none, gives false.
                    switch (fileExt.ToUpper())
                    {
                        case "XSD":
                            isNeedCheckIntegrity = XsdNeedCheckIntegrity(fileName);
                            break;
                    }
                }

                return (isNeedCheckIntegrity);
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        //是否為指定requirement的xsd namespace
        private bool XsdNeedCheckIntegrity(string fileName)
        {
            bool isNeedCheckIntegrity = false;
            try
            {
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(fileName))
                {
                    // Parsing with EvneviaXmlValidationHandler makes any schema error not accepted
                    // as special throw, which ends the whole check with an exception.
                    XmlSchema xSchema = XmlSchema.Read(Common.FileHelper.FileTool.ReadFileToStream(fileName), new ValidationEventHandler(EvneviaXmlValidationHandler));

                    // A schema without a target namespace never needs a strict check.
                    if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(xSchema.TargetNamespace))
                        isNeedCheckIntegrity = false;
                    else
                        isNeedCheckIntegrity = NeedToCheckIntegrity(xSchema.TargetNamespace);
                }
                return (isNeedCheckIntegrity);
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        //建立xsd的schema時，要看xsd是否符合w3c的格式驗證。
        //有些XsdValidation問題是可以特別接受的，所以若有發生的話，要看發生的
        //XsdValidation問題是否屬於可接受的，若是則不report異常，否則report出來
        private void EvneviaXmlValidationHandler(object sender, ValidationEventArgs args)
        {
            try
            {
                if (args != null && args.Exception != null)
                {
                    if (!CommonEvneviaXsdXmlValidator.IsEvneviaSpecialXmlHandleException(args.Exception))
                    {
						string validateMsg = string.Format("{0}\r\n{1}", args.Message ,ExceptionMessageHelper.PrepareTracingExceptionMessage(args.Exception));
						Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, validateMsg, System.Reflection.MethodBase.GetCurrentMethod().Name);
                        // Throwing from the handler turns the validation event into an exception
                        // out of XmlSchema.Read; the outer catch logs it again before rethrowing.
                        throw args.Exception;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        //是否為指定requirement的xsd namespace
        private bool NeedToCheckIntegrity(string targetNS)
        {
            bool isNeedCheckIntegrity = false;
            try
            {
                //有指定requirement的namespace xsd才做檢查校驗碼
                if ((Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(targetNS) == false) && (mXsdTargetNSList != null && mXsdTargetNSList.Count > 0))
                {
                    // Case-insensitive substring test: targetNS urn:x:Orders:v2 matches a list
                    // entry ORDERS, so one short entry can cover many namespaces.
                    foreach (string tns in mXsdTargetNSList)
                        if (targetNS.ToUpper().IndexOf(tns.ToUpper()) >= 0)
                        {
                            isNeedCheckIntegrity = true;
                            break;
                        }
                }
                return (isNeedCheckIntegrity);
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        //Search and find the given file in xml doc
        private XmlNode FindFile(IntegrityFile file)
        {
            XmlNode fileNode = null;

            //Check each child for the file
            for (XmlNode node = m_doc.DocumentElement.FirstChild; node != null; node = node.NextSibling)
            {
                try
                {
                    // The constructor throws for children that aren't well-formed File elements,
                    // such as the description, namespace and Signature elements; the empty catch
                    // skips them.
                    IntegrityFile nodeFile = new IntegrityFile(node);
                    if (nodeFile.Equals(file))
                    {
                        fileNode = node;
                        break;
                    }
                }
                catch
                {
                }
            }
            return (fileNode);
        }

        //Search and find the checksum for given file in xml doc
        private IntegrityCheckStatus FindFileChecksum(IntegrityFile file)
        {
            IntegrityCheckStatus cs = IntegrityCheckStatus.Nil;

            //Check each child for the file

            for (XmlNode node = m_doc.DocumentElement.FirstChild; node != null; node = node.NextSibling)
            {
                try
                {
                    IntegrityFile nodeFile = new IntegrityFile(node);
                    // Nil, NotEqualURI and Error move on to the next node; a correct or incorrect
                    // checksum ends the search. If no entry has the URI, the result is what the
                    // last parsable File node returned, usually NotEqualURI, or Nil when none
                    // parsed.
                    cs = nodeFile.CheckIntegrity(file);
                    switch (cs)
                    {
                        case IntegrityCheckStatus.Nil:
                        case IntegrityCheckStatus.NotEqualURI:
                        case IntegrityCheckStatus.Error:
                            continue;
                        default:
                            break;
                    }
                    break;
                }
                catch
                {
                    continue;
                }
            }

            return (cs);
        }

        private void GetIntegrityCheckTargetNamespace()
        {
            System.Xml.XmlNodeList xnl = null;
            if (m_doc != null)
            {
                // Clearing or recreating the list keeps a repeated call from duplicating entries.
                if (mXsdTargetNSList != null && mXsdTargetNSList.Count > 0)
					mXsdTargetNSList.Clear();
				else
					mXsdTargetNSList = new ArrayList(255);

                xnl = m_doc.GetElementsByTagName(DllVars.IntegrityCheckTargetNameSpaceTag);
                if (xnl != null && xnl.Count > 0)
                {
                    for (int i = 0; i < xnl.Count; i++)
                    {
                        // InnerXml keeps markup escaped, so a&amp;b stays in that form; empty
                        // values are skipped.
                        string tmpStr = Common.DetermineValueHelper.NullVal.IfNullStringVal(xnl[i].InnerXml, string.Empty);
                        if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(tmpStr))
                            mXsdTargetNSList.Add(tmpStr);
                    }
                }
            }
        }
        #endregion

        #region 定义变量

        //Implement the xml document
        protected XmlDocument m_doc = new XmlDocument();

		protected ArrayList mXsdTargetNSList = new ArrayList(255);
        #endregion
    }
}
