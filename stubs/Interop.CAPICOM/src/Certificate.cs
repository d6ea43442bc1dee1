// Stand-in for the Windows COM library CAPICOM (its interop assembly Interop.CAPICOM): one certificate
// (Certificate), its public key and private key information, read from the
// framework's X509Certificate2 and RSACryptoServiceProvider.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Interop.CAPICOM
{
	public enum CAPICOM_ENCODING_TYPE
	{
		CAPICOM_ENCODE_BASE64 = 0
	}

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

		string Export(CAPICOM_ENCODING_TYPE EncodingType);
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
	public class CertificateClass : Certificate, PublicKey, PrivateKey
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
		/// The certificate's DER bytes, Base64 encoded.
		/// </summary>
		public string Export(CAPICOM_ENCODING_TYPE EncodingType)
		{
			return Convert.ToBase64String(certificate.RawData);
		}

		Oid PublicKey.Algorithm
		{
			get { return certificate.PublicKey.Oid; }
		}

		string PrivateKey.ContainerName
		{
			get
			{
				string name = KeyContainer().KeyContainerName;
				return String.IsNullOrEmpty(name) ? StoreKeyContainerName() : name;
			}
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
		/// Mono's certificate store reports no container for a store certificate's key; it keeps the
		/// key pair in the container named by the hex hash (with the signature's hash algorithm)
		/// of the certificate's to-be-signed part.
		/// </summary>
		private string StoreKeyContainerName()
		{
			byte[] raw = certificate.RawData;
			int start = (raw[1] & 0x80) == 0 ? 2 : 2 + (raw[1] & 0x7F);
			int lengthBytes = (raw[start + 1] & 0x80) == 0 ? 0 : raw[start + 1] & 0x7F;
			int length = lengthBytes == 0 ? raw[start + 1] : 0;
			for (int i = 0; i < lengthBytes; i++)
				length = (length << 8) | raw[start + 2 + i];
			using (HashAlgorithm hash = HashAlgorithm.Create(certificate.SignatureAlgorithm.FriendlyName.Replace("RSA", "")))
				return BitConverter.ToString(hash.ComputeHash(raw, start, 2 + lengthBytes + length)).Replace("-", "");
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
