// Stand-in for the Windows COM library CAPICOM (its interop assembly Interop.CAPICOM): one certificate
// (Certificate, ICertContext), its public key and private key information, read from the
// framework's X509Certificate2 and RSACryptoServiceProvider.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Interop.CAPICOM
{
	public enum CAPICOM_KEY_SPEC
	{
		CAPICOM_KEY_SPEC_KEYEXCHANGE = 1,
		CAPICOM_KEY_SPEC_SIGNATURE = 2
	}

	public interface Certificate
	{
		PrivateKey PrivateKey { get; }

		bool HasPrivateKey();

		PublicKey PublicKey();
	}

	/// <summary>
	/// The native certificate context of a certificate.
	/// </summary>
	public interface ICertContext
	{
		int CertContext { get; }
	}

	/// <summary>
	/// The public key of a certificate; Algorithm names its algorithm ("RSA").
	/// </summary>
	public interface PublicKey
	{
		Oid Algorithm { get; }
	}

	/// <summary>
	/// The key container that holds a certificate's private key.
	/// </summary>
	public interface PrivateKey
	{
		string ContainerName { get; }

		string ProviderName { get; }

		int ProviderType { get; }

		CAPICOM_KEY_SPEC KeySpec { get; }

		bool IsMachineKeyset();
	}

	/// <summary>
	/// A certificate read through X509Certificate2.
	/// </summary>
	public class CertificateClass : Certificate, ICertContext, PublicKey, PrivateKey
	{
		private X509Certificate2 certificate;

		public CertificateClass(X509Certificate2 certificate)
		{
			this.certificate = certificate;
		}

		public bool HasPrivateKey()
		{
			return certificate.HasPrivateKey;
		}

		public PublicKey PublicKey()
		{
			return this;
		}

		public PrivateKey PrivateKey
		{
			get { return this; }
		}

		/// <summary>
		/// The PCCERT_CONTEXT handle, as CAPICOM gives it (a 32-bit value).
		/// </summary>
		public int CertContext
		{
			get { return unchecked((int)certificate.Handle.ToInt64()); }
		}

		Oid PublicKey.Algorithm
		{
			get { return certificate.PublicKey.Oid; }
		}

		string PrivateKey.ContainerName
		{
			get { return KeyContainer().KeyContainerName; }
		}

		string PrivateKey.ProviderName
		{
			get { return KeyContainer().ProviderName; }
		}

		int PrivateKey.ProviderType
		{
			get { return KeyContainer().ProviderType; }
		}

		CAPICOM_KEY_SPEC PrivateKey.KeySpec
		{
			get { return (CAPICOM_KEY_SPEC)(int)KeyContainer().KeyNumber; }
		}

		bool PrivateKey.IsMachineKeyset()
		{
			return KeyContainer().MachineKeyStore;
		}

		/// <summary>
		/// Container information of the private key; only RSA keys held by a CSP have one.
		/// </summary>
		private CspKeyContainerInfo KeyContainer()
		{
			ICspAsymmetricAlgorithm key = certificate.PrivateKey as ICspAsymmetricAlgorithm;
			if (key == null)
				throw new CryptographicException("The certificate's private key is not held in a key container.");
			return key.CspKeyContainerInfo;
		}
	}
}
