using System;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using Interop.CAPICOM;
using System.Runtime.InteropServices;

namespace Evnevia.ComposerCommon
{
    /// <summary>
    /// Enum, that specifies the result of the document's digital signature verification
    /// </summary>
    public enum DigitalSignatureVerificationEnum
    {
        /// <summary>
        /// There is no digital signature tag
        /// </summary>
        NoDigitalSignatureTag = 0,
        /// <summary>
        /// There is a valid digital signature
        /// </summary>
        ValidDigitalSignature = 1,
        /// <summary>
        /// There is an invalid digital signature
        /// </summary>
        InvalidDigitalSignature = 2
    }

    /// <summary>
    /// The class, that contains the cert context (CAPICOM based X509 certificate and RSACryptoServiceProvider instances)
    /// </summary>
    public class X509CertificateContext
    {
        private X509Certificate m_cert = null;
        private RSACryptoServiceProvider m_rsa = null;

        public X509CertificateContext()
        { }

        /// <summary>
        /// CAPICOM based X509 certificate instance
        /// </summary>
        public X509Certificate Certificate
        {
            get { return m_cert; }
            set { m_cert = value; }
        }

        /// <summary>
        /// RSACryptoserviceProvider instance. It contains the appropriate private key
        /// </summary>
        public RSACryptoServiceProvider RSA
        {
            get { return m_rsa; }
            set { m_rsa = value; }
        }
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct CRYPT_KEY_PROV_INFO
    {
        /// <summary>
        /// Key Container Name
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string ContainerName;
        /// <summary>
        /// Crypto Provider Name
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string ProvName;
        /// <summary>
        /// Crypto Provider Type
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 ProvType;
        /// <summary>
        /// Flags
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 Flags;
        /// <summary>
        /// Provider parameter count
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 ProvParam;
        /// <summary>
        /// Provider Parameter array
        /// </summary>
        [MarshalAs(UnmanagedType.SysInt)]
        public IntPtr rgProvParam;
        /// <summary>
        /// Key specification.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 KeySpec;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PUBKEYBLOBHEADERS
    {
        /// <summary>
        /// BLOB type
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public byte bType;
        /// <summary>
        /// BLOB version
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public byte bVersion;
        /// <summary>
        /// reserved
        /// </summary>
        [MarshalAs(UnmanagedType.I2)]
        public Int16 reserved;
        /// <summary>
        /// key algorithm
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 aiKeyAlg;
        /// <summary>
        /// Magic signature
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 magic;
        /// <summary>
        /// bit length
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 bitlen;
        /// <summary>
        /// public exponent
        /// </summary>
        [MarshalAs(UnmanagedType.U4)]
        public UInt32 pubexp;
    }

    public class XmlSignatureHelper
    {
        private const string XmlDSSchemaLocation = "http://www.w3.org/2000/09/xmldsig#";
        private const string SignedSignatureTag = "Signature";
        private const string ReCheckSignedSignatureTag = "Signature1";
        private const string W3CNSAttributeName = "xmlns";

        public XmlSignatureHelper() { }
        /// <summary>
        /// Loads X509 certificate from local certificate store
        /// </summary>
        /// <returns>X509 certificate context such as X509 certificate and RSACryptoServiceProvider</returns>
        public static X509CertificateContext GetX509CertificateFromStore()
        {
            return GetX509CertificateFromStore("my");
        }

        /// <summary>
        /// Loads X509 certificate from local certificate store
        /// </summary>
        /// <param name="store_name">Name of the certificate store (e.g. "my")</param>
        public static X509CertificateContext GetX509CertificateFromStore(string store_name)
        {
            X509CertificateContext cert_context = null;
            try
            {
                Interop.CAPICOM.Certificates certificates = null;

                Store st = new StoreClass();
                st.Open(Interop.CAPICOM.CAPICOM_STORE_LOCATION.CAPICOM_CURRENT_USER_STORE, store_name,
                Interop.CAPICOM.CAPICOM_STORE_OPEN_MODE.CAPICOM_STORE_OPEN_MAXIMUM_ALLOWED);

                try
                {
                    // Select shows a dialog; cancelling it throws, and the empty catch turns that
                    // into a null result so the method returns null rather than failing.
                    certificates =
                        (Interop.CAPICOM.Certificates)st.Certificates.Select("X509Certificates", "Please select a certificate", false);
                }
                catch
                {
                }

                // When nothing is selected the method returns null, not an empty context; callers
                // must check for null.
                if (certificates != null && certificates.Count > 0)
                {
                    // CAPICOM collections are 1-based, so index 1 is the first and only
                    // certificate the selection dialog returns.
                    Interop.CAPICOM.Certificate cert = (Interop.CAPICOM.Certificate)certificates[1];
                    if (!cert.HasPrivateKey())
                        throw new Exception("There is no Private Key in the certificate!");

                    // Only RSA keys are accepted because the key is loaded into an
                    // RSACryptoServiceProvider.
                    if (String.Compare(cert.PublicKey().Algorithm.FriendlyName, "RSA", true) != 0)
                        throw new Exception("The certificate doesn't use RSA algorithm!");

                    CspParameters csp = new CspParameters();
                    csp.KeyContainerName = cert.PrivateKey.ContainerName;
                    csp.ProviderName = cert.PrivateKey.ProviderName;
                    csp.ProviderType = Convert.ToInt32(cert.PrivateKey.ProviderType);

                    // CspParameters.KeyNumber uses 1 for AT_KEYEXCHANGE and 2 for AT_SIGNATURE;
                    // any other key spec leaves the default KeyNumber.
                    switch (cert.PrivateKey.KeySpec)
                    {
                        case CAPICOM_KEY_SPEC.CAPICOM_KEY_SPEC_KEYEXCHANGE:
                            csp.KeyNumber = 1;
                            break;
                        case CAPICOM_KEY_SPEC.CAPICOM_KEY_SPEC_SIGNATURE:
                            csp.KeyNumber = 2;
                            break;
                    }

                    // Without this flag the key container would be looked up in the user key store
                    // and a machine-level key would not be found.
                    if (cert.PrivateKey.IsMachineKeyset())
                        csp.Flags = CspProviderFlags.UseMachineKeyStore;

                    RSACryptoServiceProvider	rsa;
                    
                    rsa = new RSACryptoServiceProvider(csp);

                    // The managed X509Certificate is built from the CAPICOM certificate's exported
                    // bytes (a native certificate handle can't be wrapped under Mono).
                    cert_context = new X509CertificateContext();
                    cert_context.Certificate = new X509Certificate(Convert.FromBase64String(cert.Export(CAPICOM_ENCODING_TYPE.CAPICOM_ENCODE_BASE64)));
                    cert_context.RSA = rsa;
                }
            }
            catch (Exception err)
            {
                throw err;
            }

            return cert_context;
        }

        /// <summary>
        /// Computes a signature for the signed XML document represented by an Xml.SignedXml object
        /// </summary>
        /// <param name="cert_context">X509 certificate context</param>
        /// <param name="sxml">Xml.SignedXml document representation</param>
        public static void ComputeXmlSignature(X509CertificateContext cert_context, SignedXml sxml)
        {
            sxml.SigningKey = cert_context.RSA;
            // Canonical XML without comments is used, so comments in the signed content are not
            // covered by the digest.
            sxml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigCanonicalizationUrl;

            KeyInfo keyInfo = new KeyInfo();
            // The signer's certificate is embedded in KeyInfo so verification can check the
            // signature against it later.
            keyInfo.AddClause(new KeyInfoX509Data(cert_context.Certificate));
            sxml.KeyInfo = keyInfo;

            sxml.ComputeSignature();
        }

        /// <summary>
        /// Verifies the signature of a signed XML document and returns a value specifing if the signature is correct
        /// </summary>
        /// <param name="doc">XML document</param>
        /// <returns>verification result</returns>
        public static DigitalSignatureVerificationEnum VerifyXmlSignature(System.Xml.XmlDocument doc)
        {
            string validDSElementTag = string.Empty;
            DigitalSignatureVerificationEnum dsVerification = DigitalSignatureVerificationEnum.InvalidDigitalSignature;

            dsVerification = VerifyXmlSignature(doc, out validDSElementTag);

            return dsVerification;
        }

        /// <summary>
        /// Verifies the signature of a signed XML document and returns a value specifing if the signature is correct
        /// </summary>
        /// <param name="doc">XML document</param>
        /// <param name="validDSElementTag">Local name of the XML tag that contains the valid digital signature</param>
        /// <returns>verification result</returns>
        public static DigitalSignatureVerificationEnum VerifyXmlSignature(XmlDocument doc, out string validDSElementTag)
        {
            validDSElementTag = string.Empty;
            DigitalSignatureVerificationEnum dsVerification = DigitalSignatureVerificationEnum.InvalidDigitalSignature;

            System.Xml.XmlNodeList nlSig = doc.GetElementsByTagName(SignedSignatureTag, XmlDSSchemaLocation);
            if (nlSig.Count == 0) 
                dsVerification = DigitalSignatureVerificationEnum.NoDigitalSignatureTag;
            else
            {
                // Every signature block is tried and a later valid one overrides an earlier
                // failure, so the result is ValidDigitalSignature if any single signature
                // verifies.
                for (int i = 0; i < nlSig.Count; i++)
                {
                    // Each signature is checked against its own copy of the document in which the
                    // other signatures are renamed, so they do not interfere with this one.
                    System.Xml.XmlDocument docToCheck = PrepareSignedXmlContent(doc, nlSig[i]);
                    if (docToCheck != null)
                    {
                        System.Xml.XmlNodeList nl = docToCheck.GetElementsByTagName(SignedSignatureTag, XmlDSSchemaLocation);

                        // After preparation only the signature under the same parent as nlSig[i]
                        // keeps the Signature name, so nl[0] is that one.
                        XmlElement signatureElement = (XmlElement)nl[0];
                        X509SignedXml x509signedXml = new X509SignedXml(docToCheck);
                        x509signedXml.LoadXml(signatureElement);

                        System.Security.Cryptography.AsymmetricAlgorithm key = null;
                        // CheckSignatureReturningKey must succeed first; the certificate check
                        // then ensures the key matches a certificate carried in KeyInfo.
                        if (x509signedXml.CheckSignatureReturningKey(out key) && key != null)
                        {
                            if (CheckSignatureWithCertificateChain(x509signedXml))
                            {
                                dsVerification = DigitalSignatureVerificationEnum.ValidDigitalSignature;
                                // validDSElementTag is taken from the last valid signature when
                                // several are valid.
                                if (signatureElement.ParentNode != null)
                                    validDSElementTag = signatureElement.ParentNode.LocalName;
                            }
                        }
                    }
                }
            }

            return dsVerification;
        }

        /// <summary>
        /// Returns true when any X509 certificate in KeyInfo verifies the signature; true
        /// (verifySignatureOnly) is passed so only the signature is checked, not the certificate's validity.
        /// </summary>
        private static bool CheckSignatureWithCertificateChain(X509SignedXml signedXml)
        {
            if (signedXml.KeyInfo == null)
                return false;

            foreach (KeyInfoClause clause in signedXml.KeyInfo)
            {
                KeyInfoX509Data x509Data = clause as KeyInfoX509Data;
                if (x509Data == null || x509Data.Certificates == null)
                    continue;

                foreach (X509Certificate certificate in x509Data.Certificates)
                {
                    X509Certificate2 certificate2 = certificate as X509Certificate2 ?? new X509Certificate2(certificate);
                    if (signedXml.CheckSignature(certificate2, true))
                        return true;
                }
            }

            return false;
        }

        private static XmlDocument PrepareSignedXmlContent(XmlDocument doc, XmlNode xNode)
        {
            XmlDocument docToReturn = null;

            if (doc != null && xNode != null)
            {
                docToReturn = new XmlDocument();
                docToReturn.XmlResolver = null;
                // The copy is loaded from InnerXml with no resolver, so external entities and DTDs
                // are not fetched while the copy is parsed.
                docToReturn.LoadXml(doc.InnerXml);

                if (docToReturn != null)
                {
                    // This lookup matches by name only, with no namespace, unlike the search in
                    // VerifyXmlSignature.
                    XmlNodeList nl = docToReturn.GetElementsByTagName(SignedSignatureTag);
                    if (nl != null && nl.Count > 0)
                    {
                        int j = 0;
                        // The loop runs until only one Signature element is left or every remaining
                        // one has been visited. Signatures are
                        // told apart only by their parent's local name, so two signatures under
                        // parents with the same name are never renamed.
                        while (nl != null && nl.Count > 1 && j < nl.Count)
                        {
                            XmlNode currentNode = nl[j];

                            // A signature whose parent differs from the target's parent is
                            // replaced by a Signature1 element with the same content and
                            // namespace. The replacement goes to the end of the parent, so sibling
                            // order changes.
                            if (string.Equals(currentNode.ParentNode.LocalName, xNode.ParentNode.LocalName) == false)
                            {
                                XmlElement newElementNode = docToReturn.CreateElement(ReCheckSignedSignatureTag);

                                try
                                {
                                    newElementNode.SetAttribute(W3CNSAttributeName, currentNode.Attributes[W3CNSAttributeName].Value.ToString());
                                }
                                catch
                                {
                                    newElementNode.SetAttribute(W3CNSAttributeName, XmlDSSchemaLocation);
                                }

                                newElementNode.InnerXml = currentNode.InnerXml;
                                XmlNode cNode = currentNode.ParentNode;
                                if (cNode != null)
                                {
                                    cNode.RemoveChild(currentNode);
                                    cNode.AppendChild(newElementNode);
                                }

                                // The node list is fetched again and j reset to 0, because
                                // removing a node changes the list.
                                nl = docToReturn.GetElementsByTagName(SignedSignatureTag);
                                j = 0;
                            }
                            else
                            {
                                // A signature that is kept is skipped by moving j forward.
                                if (nl.Count > 1)
                                    j++;
                                else
                                    break;
                            }
                        }

                    }
                }
            }

            return docToReturn;
        }
    }
}
