/*
 * Signs the sample order XML with the test signer certificate through XmlSignatureHelper. The
 * first test builds the context from the .pfx; the second takes it from the current user's My
 * store. Both check that verification accepts the signed document, and the first also checks that
 * it refuses the document once an element has changed. The store test adds the certificate with
 * AddSignerToUserStore and removes it in its finally block, whatever the outcome.
 */
using System.Diagnostics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using Evnevia.ComposerCommon;
using Xunit;

namespace Evnevia.Tests.Integrity
{
	public class XmlSignatureTests
	{
		[Fact]
		public void SignedXmlIsVerifiedAndRefusedOnceChanged()
		{
			// Exportable keeps the private key usable, so that it can be cast to
			// RSACryptoServiceProvider for the context.
			X509Certificate2 certificate = new X509Certificate2(TestFolder.Data("Integrity", "signer.pfx"), "test", X509KeyStorageFlags.Exportable);
			X509CertificateContext context = new X509CertificateContext();
			context.Certificate = certificate;
			context.RSA = (RSACryptoServiceProvider)certificate.PrivateKey;

			XmlDocument doc = new XmlDocument();
			doc.Load(Sample.Path("data", "Order-valid.xml"));
			SignedXml signedXml = new SignedXml(doc);
			// An empty URI references the whole document. The enveloped transform leaves the
			// Signature element out of the digest, which lets it be appended to the root
			// afterwards.
			Reference reference = new Reference("");
			reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
			signedXml.AddReference(reference);
			XmlSignatureHelper.ComputeXmlSignature(context, signedXml);
			doc.DocumentElement.AppendChild(doc.ImportNode(signedXml.GetXml(), true));

			Assert.Equal(DigitalSignatureVerificationEnum.ValidDigitalSignature, XmlSignatureHelper.VerifyXmlSignature(doc));

			// The indexer takes the root's first child element named Number in the root's
			// namespace; changing its text breaks the digest.
			doc.DocumentElement["Number", doc.DocumentElement.NamespaceURI].InnerText = "A-1002";
			Assert.Equal(DigitalSignatureVerificationEnum.InvalidDigitalSignature, XmlSignatureHelper.VerifyXmlSignature(doc));
		}

		[Fact]
		public void CertificateFromUserStoreSignsAndIsVerified()
		{
			X509Certificate2 certificate;
			X509Store store = AddSignerToUserStore(out certificate);
			X509CertificateContext context = null;
			try
			{
				context = XmlSignatureHelper.GetX509CertificateFromStore();

				XmlDocument doc = new XmlDocument();
				doc.Load(Sample.Path("data", "Order-valid.xml"));
				SignedXml signedXml = new SignedXml(doc);
				Reference reference = new Reference("");
				reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
				signedXml.AddReference(reference);
				XmlSignatureHelper.ComputeXmlSignature(context, signedXml);
				doc.DocumentElement.AppendChild(doc.ImportNode(signedXml.GetXml(), true));

				// Equal thumbprints show the helper picked the certificate that was just added.
				Assert.Equal(certificate.GetCertHashString(), context.Certificate.GetCertHashString());
				Assert.Equal(DigitalSignatureVerificationEnum.ValidDigitalSignature, XmlSignatureHelper.VerifyXmlSignature(doc));
			}
			finally
			{
				// The context stays null if the lookup threw, and then there is no key to remove.
				if (context != null)
				{
					// With PersistKeyInCsp false, Clear deletes the key container instead of
					// leaving it in the provider.
					context.RSA.PersistKeyInCsp = false;
					context.RSA.Clear();
				}
				// AddSignerToUserStore hands the store back open, so the certificate can be
				// removed here.
				store.Remove(certificate);
				store.Close();
			}
		}

		/// <summary>Puts the test signer (signer.pfx) into the user's My store; the caller removes it.</summary>
		internal static X509Store AddSignerToUserStore(out X509Certificate2 certificate)
		{
			string pfx = TestFolder.Data("Integrity", "signer.pfx");
			certificate = new X509Certificate2(pfx, "test");
			X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
			store.Open(OpenFlags.ReadWrite);
			store.Add(certificate);
			// Mono's store keeps the private key apart, in its key pair store.
			Process.Start(new ProcessStartInfo("certmgr", "-importKey -c -p test My \"" + pfx + "\"") { UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
			return store;
		}
	}
}
