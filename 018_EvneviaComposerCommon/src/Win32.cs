/*
 * P/Invoke declarations for certificate-store calls in crypt32 and Cryptui. A caller opens a
 * store, may let the user pick a certificate, frees the returned context and then closes the
 * store.
 */
using System;
using System.Runtime.InteropServices;

namespace Evnevia.ComposerCommon
{
	/// <summary>
	/// Summary description for Win32.
	/// </summary>
	public class Win32
	{
		[DllImport("crypt32.dll", SetLastError=true)]
		public static extern bool CertFreeCertificateContext(IntPtr hCertStore);
		[DllImport("crypt32.dll")]
		public extern static bool CryptDecodeObject( uint CertEncodingType, uint lpszStructType,  byte[] pbEncoded,
													uint cbEncoded, uint flags,[In,Out] byte[] pvStructInfo,
													ref uint cbStructInfo ) ;

		/// <summary>
		/// The provider name is marshaled as an ANSI string, while CharSet.Auto sends the last
		/// string as Unicode on current Windows. IntPtr.Zero signals failure, and SetLastError lets
		/// callers read Marshal.GetLastWin32Error afterwards.
		/// </summary>
		[DllImport("crypt32.dll",SetLastError=true,CharSet=CharSet.Auto)]
		public static extern IntPtr  CertOpenStore( [MarshalAs(UnmanagedType.LPStr)] string storeProvider, 
													uint dwMsgAndCertEncodingType, IntPtr hCryptProv,
													uint dwFlags, string cchNameString);

		[DllImport("crypt32.dll", SetLastError=true)]  
		public static extern bool CertCloseStore( IntPtr hCertStore, uint dwFlags );
		[DllImport("crypt32.dll",SetLastError=true,CharSet=CharSet.Auto)]
		public static extern IntPtr CertOpenSystemStore(IntPtr hprov, 
														[MarshalAs(UnmanagedType.LPTStr)] string szSubsystemProtocol);
		/// <summary>
		/// Returns a certificate context pointer, or IntPtr.Zero when nothing is chosen. A returned
		/// context is released with CertFreeCertificateContext.
		/// </summary>
		[DllImport( "Cryptui.dll" ,SetLastError=true,CharSet=CharSet.Auto) ]
		public static extern IntPtr CryptUIDlgSelectCertificateFromStore(IntPtr hCertStore, IntPtr hwnd, IntPtr pwszTitle, IntPtr pwszDisplayString , uint dwDontUseColumn, uint dwFlags ,IntPtr pvReserved);
	}
}
