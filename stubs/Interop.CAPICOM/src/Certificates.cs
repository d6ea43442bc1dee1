// Stand-in for the Windows COM library CAPICOM (its interop assembly Interop.CAPICOM): a certificate
// collection (Certificates), kept in the framework's X509Certificate2Collection.
using System.Security.Cryptography.X509Certificates;

namespace Interop.CAPICOM
{
	/// <summary>
	/// A 1-based collection of certificates.
	/// </summary>
	public interface Certificates
	{
		int Count { get; }

		object this[int Index] { get; }

		Certificates Select(string Title, string DisplayString, bool bMultiSelect);
	}

	/// <summary>
	/// Certificates of an X509Certificate2Collection.
	/// </summary>
	public class CertificatesClass : Certificates
	{
		private X509Certificate2Collection certificates;

		public CertificatesClass(X509Certificate2Collection certificates)
		{
			this.certificates = certificates;
		}

		public int Count
		{
			get { return certificates.Count; }
		}

		/// <summary>
		/// The certificate at the 1-based index.
		/// </summary>
		public object this[int Index]
		{
			get { return new CertificateClass(certificates[Index - 1]); }
		}

		/// <summary>
		/// CAPICOM lets the user pick in a dialog; this host has no such dialog, so the
		/// selection is every certificate that has a private key (the first is the one taken
		/// when one is asked for).
		/// </summary>
		public Certificates Select(string Title, string DisplayString, bool bMultiSelect)
		{
			X509Certificate2Collection selected = new X509Certificate2Collection();
			foreach (X509Certificate2 certificate in certificates)
			{
				if (certificate.HasPrivateKey)
				{
					selected.Add(certificate);
					if (!bMultiSelect)
						break;
				}
			}
			return new CertificatesClass(selected);
		}
	}
}
