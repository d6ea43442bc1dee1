// Stand-in for the Windows COM library CAPICOM (its interop assembly Interop.CAPICOM): the certificate
// store (Store/StoreClass) and its enums, handed on to the framework's X509Store.
using System;
using System.Security.Cryptography.X509Certificates;

namespace Interop.CAPICOM
{
	public enum CAPICOM_STORE_LOCATION
	{
		CAPICOM_CURRENT_USER_STORE = 2
	}

	public enum CAPICOM_STORE_OPEN_MODE
	{
		CAPICOM_STORE_OPEN_MAXIMUM_ALLOWED = 2
	}

	/// <summary>
	/// A certificate store.
	/// </summary>
	public interface Store
	{
		Certificates Certificates { get; }

		void Open(CAPICOM_STORE_LOCATION StoreLocation, string StoreName, CAPICOM_STORE_OPEN_MODE OpenMode);
	}

	/// <summary>
	/// A certificate store read through X509Store.
	/// </summary>
	public class StoreClass : Store
	{
		private X509Certificate2Collection certificates = new X509Certificate2Collection();

		public Certificates Certificates
		{
			get { return new CertificatesClass(certificates); }
		}

		/// <summary>
		/// Opens the named store of the current user and takes its certificates. Store names are
		/// matched ignoring case, as on Windows ("my" is the store My).
		/// </summary>
		public void Open(CAPICOM_STORE_LOCATION StoreLocation, string StoreName, CAPICOM_STORE_OPEN_MODE OpenMode)
		{
			StoreName knownName;
			X509Store store = Enum.TryParse(StoreName, true, out knownName)
				? new X509Store(knownName, System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser)
				: new X509Store(StoreName, System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
			store.Open(OpenFlags.MaxAllowed);
			try
			{
				certificates = new X509Certificate2Collection(store.Certificates);
			}
			finally
			{
				store.Close();
			}
		}
	}
}
