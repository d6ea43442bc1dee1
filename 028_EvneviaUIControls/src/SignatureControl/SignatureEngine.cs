/*
 * Signs XML documents built from value-instance trees with enveloped XML-DSig signatures, copies
 * attachment files into the signature folder, and passes signature checks on to
 * XmlSignatureHelper. SignXml takes a certificate from the store and removes the node at the
 * instance's schema path. It then renames every existing Signature element to Signature1 and signs
 * the whole document together with a reference to each attachment file that exists on disk. The
 * new signature is appended, and afterwards every Signature1 element is renamed back to Signature.
 * ResetAttachFiles walks the whole tree from its top-level instance and copies attachment files
 * found outside the DSPath folder into a new unique subfolder, updating each instance's value to
 * the copy.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using Common.FileHelper;
using Evnevia.AppSettingConfiguration;
using Evnevia.ComposerCommon;
using Evnevia.Data.Xml.ValueInstances;

namespace Evnevia.UI.Controls.SignatureControl
{
	/// <summary>
	/// Summary description for SignatureEngine.
	/// </summary>
	public class SignatureEngine
	{
		public SignatureEngine()
		{

		}

		public void ResetAttachFiles(ValueInstance instance)
		{
			// Starts from the top-level instance, so the whole tree is processed whichever
			// instance is passed in.
			ValueInstance newInstnace = instance.FindTopLevelValueInstance();
			SetFile(ref newInstnace);
		}

		/// <summary>
		/// Returns false with the document untouched when no certificate is chosen or neither the
		/// schema path nor its parent's matches a node. Otherwise the node at that path is removed
		/// and the new signature is appended to that node's former parent as its last child.
		/// </summary>
		public bool SignXml(XmlDocument doc, ValueInstance instance)
		{
			bool isSigned = false;

			// A null context, meaning no certificate was obtained, makes SignXml return false.
			X509CertificateContext certContext = XmlSignatureHelper.GetX509CertificateFromStore();
			if (certContext != null)
			{
				XmlNode xNode = SelectNode(doc.DocumentElement, instance.SchemaInstance.GetFullPath());
				// An empty Signature element is left out of the built document; the signature then
				// goes under the node of its parent's path.
				XmlNode xNodeParent = (xNode != null) ? xNode.ParentNode : SelectNode(doc.DocumentElement, instance.SchemaInstance.ParentInstance.GetFullPath());
				if(xNodeParent == null)
				{
					isSigned = false;
					return isSigned;
				}
				// Removing the node at the path means the new signature takes its place instead of
				// sitting next to it.
				if(xNode != null)
					xNodeParent.RemoveChild(xNode);

				// Earlier signatures are digested under the name Signature1; the same renaming is
				// reversed after signing.
				ConvertDocumentSignedNode(ref doc);


				SignedXml signedXml = new SignedXml(doc);

				// Gett the certificate key
				signedXml.SigningKey = certContext.RSA;

				// Set the method used for the canonicalization of <SignedInfo>
				signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigCanonicalizationUrl;

				// Add the <Reference> node
				Reference reference = new Reference("#xpointer(/)");
				// The reference "#xpointer(/)" covers the whole document. The C14N transform and
				// then the enveloped transform keep the new signature element out of its own
				// digest.
				Transform trf = new XmlDsigC14NTransform();
				reference.AddTransform(trf);

				XmlDsigEnvelopedSignatureTransform env = new XmlDsigEnvelopedSignatureTransform();
				reference.AddTransform(env);
				signedXml.AddReference(reference);

				ValueInstance topValue = instance.FindTopLevelValueInstance();
				// Adds one more reference for each attachment file found anywhere in the tree.
				SignFile(ref signedXml, topValue);

				KeyInfo keyInfo = new KeyInfo();
				keyInfo.AddClause(new KeyInfoX509Data(certContext.Certificate));

				signedXml.KeyInfo = keyInfo;


				// Compute the signature
				signedXml.ComputeSignature();
				
				// Get the XML representation of the signature and save it to an XmlElement object
				XmlElement xmlDigitalSignature = signedXml.GetXml();
				xNodeParent.AppendChild(xmlDigitalSignature);
				// Renamed elements are appended to the end of their parent, so their position
				// among their siblings can change.
				RecheckSignatureTagNodes(ref doc);
				isSigned = true;
			}
			return isSigned;
		}

		/// <summary>
		/// The folder comes from the application settings singleton.
		/// </summary>
		public static string DSPath()
		{
			AppConfigSetting appSetting = AppConfigSetting.GetInstance();
			return appSetting.AttachmentDigitalSignatureFolder;
		}

		/// <summary>
		/// Walks a slash-separated path, for example "Root/A/B": the first segment must equal the
		/// element's LocalName, then each later segment picks the first child whose Name matches,
		/// so "A" and then "B". Any segment with no match returns null. Later segments are compared
		/// with Name, which includes any prefix.
		/// </summary>
		public static XmlNode SelectNode(XmlElement element, string strPath)
		{
			XmlNode retValue = element;
			string[] strSplit = strPath.Split('/');
			if (strSplit.Length > 0)
				if (strSplit[0] == retValue.LocalName)
				{
					for (int i = 1; i < strSplit.Length; i++)
					{
						bool flag = false;
						foreach (XmlNode node in retValue.ChildNodes)
						{
							if (node.Name == strSplit[i])
							{
								retValue = node;
								flag = true;
								break;
							}
						}
						if (!flag)
						{
							retValue = null;
							break;
						}
					}
				}
				else
				{
					retValue = null;
				}
			else
				retValue = null;
			return retValue;
		}

		/// <summary>
		/// Only instances named AttachmentFileName or AttachmentImage whose value is an existing
		/// file get a reference, built from the path as a file URI. Every child is searched as
		/// well.
		/// </summary>
		private static void SignFile(ref SignedXml signedXml, ValueInstance instance)
		{

			if (instance.SchemaInstance.Name == "AttachmentFileName" || instance.SchemaInstance.Name == "AttachmentImage")
			{
				if (File.Exists(instance.Value))
				{
					Reference refFile = new Reference();
					refFile.Uri = new System.Uri(instance.Value).ToString();
					signedXml.AddReference(refFile);
				}
			}
			for (int i = 0; i < instance.ChildValues.Count; i++)
			{
				ValueInstance child = instance.ChildValues[i];
				SignFile(ref signedXml, child);
			}
		}

		private static void SetFile(ref ValueInstance instance)
		{
			// The folder check runs at every level of the recursion.
			string path = DSPath();
			if (!Directory.Exists(path))
				Common.DirectoryHelper.DirectoryTool.CreateDirectory(path);

			if (instance.SchemaInstance.Name == "AttachmentFileName" || instance.SchemaInstance.Name == "AttachmentImage")
			{
				if (File.Exists(instance.Value))
				{
					FileInfo fi = new FileInfo(instance.Value);
					string fullPath = fi.FullName.ToLower();
					// The containment test ignores case and matches the folder path anywhere in
					// the file path. For example, with the folder "C:\DS", the file
					// "C:\Docs\a.txt" becomes "c:\docs\a.txt", which does not contain "c:\ds", so
					// the file is copied.
					if (fullPath.IndexOf(path.ToLower()) < 0)
					{
						DirectoryInfo di = Common.DirectoryHelper.DirectoryTool.CreateUniqueSubfolder(path, string.Empty);
						string newPath = Common.FileHelper.FileTool.FilePath(di.FullName, fi.Name);
						// The copy overwrites any file with the same name in the new subfolder.
						File.Copy(fi.FullName, newPath, true);
						instance.Value = newPath;
						di = null;
					}
				}
			}
			for (int i = 0; i < instance.ChildValues.Count; i++)
			{
				ValueInstance child = instance.ChildValues[i];
				SetFile(ref child);
			}
		}

		/// <summary>
		/// Any exception from the helper is rethrown unchanged.
		/// </summary>
		public static DigitalSignatureVerificationEnum CheckSignature(XmlDocument doc)
		{
			try
			{
				return XmlSignatureHelper.VerifyXmlSignature(doc);
			}
			catch
			{
				throw;
			}
		}

        public static DigitalSignatureVerificationEnum CheckSignature(XmlDocument doc, out string validDSElementTag)
        {
            try
            {
                return XmlSignatureHelper.VerifyXmlSignature(doc, out validDSElementTag);
            }
            catch
            {
                throw;
            }
        }

		#region Private Function
		/// <summary>
		/// Turns every Signature1 element back into Signature. The list is queried again after each
		/// replacement, so the loop ends once none are left. Only the xmlns attribute and the inner
		/// XML are carried over, and the xmlns value falls back to the XML-DSig namespace when the
		/// old element lacks it.
		/// </summary>
		private static void RecheckSignatureTagNodes(ref XmlDocument xDoc)
		{
			try
			{
				if (xDoc != null)
				{
					XmlNodeList xDSNodes = xDoc.GetElementsByTagName(ReCheckSignedSignatureTag);
					if (xDSNodes != null && xDSNodes.Count > 0)
					{
						while (xDSNodes != null && xDSNodes.Count > 0)
						{
							XmlNode xTemp = xDSNodes[0];
							XmlElement xNewSigned = xDoc.CreateElement(SignedSignatureTag);
							try
							{
								xNewSigned.SetAttribute(W3CNSAttributeName, xTemp.Attributes[W3CNSAttributeName].Value.ToString());
							}
							catch
							{
								xNewSigned.SetAttribute(W3CNSAttributeName, XmlDSSchemaLocation);
							}
							xNewSigned.InnerXml = xTemp.InnerXml;
							XmlNode xParent = xTemp.ParentNode;
							if (xParent != null)
							{
								xParent.RemoveChild(xTemp);
								xParent.AppendChild(xNewSigned);
							}
							xDSNodes = xDoc.GetElementsByTagName(ReCheckSignedSignatureTag);
						}
					}
				}
			}
			catch(Exception e)
			{
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog,e,MethodBase.GetCurrentMethod().Name);
                throw e;
			}
		}

		/// <summary>
		/// True when any SignatureValue element has text that the string helper does not treat as
		/// null or empty; a null document gives false.
		/// </summary>
		public static bool DocumentIsSignedBefore(XmlDocument xDoc)
		{
			bool retValue = false;
			try
			{
				if (xDoc != null)
				{
					XmlNodeList xDSNodes = xDoc.GetElementsByTagName(W3CSignatureValueNode);
					if (xDSNodes.Count > 0)
					{
						foreach (XmlNode xNode in xDSNodes)
						{
							if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(xNode.InnerText))
							{
								retValue = true;
								break;
							}
						}
					}
				}
				return retValue;
			}
			catch (Exception e)
			{
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, e, MethodBase.GetCurrentMethod().Name);
				throw e;
			}
		}

		/// <summary>
		/// The reverse of the renaming done after signing: each Signature element is replaced by
		/// Signature1 in the same way, keeping only xmlns and the inner XML.
		/// </summary>
		public static void ConvertDocumentSignedNode(ref XmlDocument xDoc)
		{
			try
			{
				if (xDoc != null)
				{
					XmlNodeList xDSNodes = xDoc.GetElementsByTagName(SignedSignatureTag);
					if (xDSNodes != null && xDSNodes.Count > 0)
					{
						while (xDSNodes != null && xDSNodes.Count > 0)
						{
							XmlNode xTemp = xDSNodes[0];
							XmlElement xNewRecheckSigned = xDoc.CreateElement(ReCheckSignedSignatureTag);
							try
							{
								xNewRecheckSigned.SetAttribute(W3CNSAttributeName, xTemp.Attributes[W3CNSAttributeName].Value.ToString());
							}
							catch
							{
								xNewRecheckSigned.SetAttribute(W3CNSAttributeName, XmlDSSchemaLocation);
							}
							xNewRecheckSigned.InnerXml = xTemp.InnerXml;
							XmlNode xParent = xTemp.ParentNode;
							if (xParent != null)
							{
								xParent.RemoveChild(xTemp);
								xParent.AppendChild(xNewRecheckSigned);
							}
							xDSNodes = xDoc.GetElementsByTagName(SignedSignatureTag);
						}
					}
				}
			}
			catch (Exception e)
			{
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, e, MethodBase.GetCurrentMethod().Name);
				throw e;
			}
		}
		#endregion

		#region Private Variables
		private static log4net.ILog iLog = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		#endregion

		#region Private Variables
		private const string XmlDSSchemaLocation = "http://www.w3.org/2000/09/xmldsig#";
		private const string SignedSignatureTag = "Signature";
		/// <summary>
		/// The temporary name that earlier signatures carry while the new signature is computed.
		/// </summary>
		private const string ReCheckSignedSignatureTag = "Signature1";
		private const string W3CNSAttributeName = "xmlns";
		private const string W3CSignatureValueNode = "SignatureValue";
		#endregion
	}
}
