/*
 * Opens the certificate store named "MY" through crypt32 and shows the cryptui certificate
 * selection dialog over it. Show returns Cancel when the dialog yields no certificate context.
 * Otherwise it wraps the context in an X509Certificate and returns OK, and the Certificate
 * property exposes that certificate.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Evnevia.UI.Controls.SignatureControl
{
	public class CertDialog
	{
		[DllImport("crypt32.dll",
			EntryPoint = "CertOpenSystemStore",
			CharSet = CharSet.Auto, SetLastError = true)]
		public static extern IntPtr CertOpenSystemStore(
				IntPtr hCryptProv,
				String storename);

		/// <summary>
		/// Passed as the dwDontUseColumn argument of the selection dialog.
		/// </summary>
		public const int CRYPTUI_SELECT_LOCATION_COLUMN = 0x00000010;

		[DllImport("cryptui.dll", SetLastError = true)]
		public static extern IntPtr
			CryptUIDlgSelectCertificateFromStore(
			IntPtr hCertStore,
			IntPtr hwnd,
			[MarshalAs(UnmanagedType.LPWStr)] String pwszTitle,
			[MarshalAs(UnmanagedType.LPWStr)] String pwszDisplayString,
			int dwDontUseColumn,
			int dwFlags,
			IntPtr pvReserved);


		/// <summary>
		/// Stays null until a Show call succeeds; a later cancelled Show leaves an earlier
		/// certificate in place.
		/// </summary>
		X509Certificate cert = null;

		public CertDialog()
		{
		}

		public DialogResult Show()
		{
			IntPtr storeHandle = System.IntPtr.Zero;
			IntPtr certificatecontext = System.IntPtr.Zero;

			storeHandle = CertOpenSystemStore(System.IntPtr.Zero, "MY");

			certificatecontext = CryptUIDlgSelectCertificateFromStore(storeHandle,
				IntPtr.Zero,
				"Personal Store", // Title of dialog window
				"", // Display text in selection dialog
				CRYPTUI_SELECT_LOCATION_COLUMN,
				0,
				IntPtr.Zero);

			// A zero context means the dialog returned no selection.
			if (certificatecontext.Equals(IntPtr.Zero))
				return DialogResult.Cancel;

			cert = new X509Certificate(certificatecontext);

			return DialogResult.OK;
		}

		public System.Security.Cryptography.X509Certificates.X509Certificate Certificate
		{
			get
			{
				return cert;
			}
		}
	}
}
