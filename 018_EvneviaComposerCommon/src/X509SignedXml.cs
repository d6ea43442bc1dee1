using System;
using System.Xml;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Collections;

namespace Evnevia.ComposerCommon
{
	/// <summary>
	/// Summary description for X509SignedXml.
	/// </summary>
	public class X509SignedXml :SignedXml
	{
		private IEnumerator m_keyInfoEnum = null;

		public X509SignedXml ( )
		{

		}

		public X509SignedXml ( XmlDocument document ) : base ( document )
		{
		}

		private RSAParameters GetRSAParametersFromCertificate(X509Certificate cert)
		{
			const uint X509_ASN_ENCODING = 0x00000001;
			const uint PKCS_7_ASN_ENCODING = 0x00010000;
			const uint RSA_CSP_PUBLICKEYBLOB = 19;

			RSAParameters Key = new RSAParameters();
			uint certEncodingType = X509_ASN_ENCODING | PKCS_7_ASN_ENCODING;
			byte[] b;
			byte[] byteKeyValue = cert.GetPublicKey();
			uint cb = 0;
			try
			{ 
				if (Win32.CryptDecodeObject(certEncodingType, RSA_CSP_PUBLICKEYBLOB, byteKeyValue, (uint) byteKeyValue.Length, 0, null, ref cb))
				{
					b = new byte[cb];
					if (Win32.CryptDecodeObject(certEncodingType,RSA_CSP_PUBLICKEYBLOB,byteKeyValue,(uint) byteKeyValue.Length,0, b,ref cb))
					{
						PUBKEYBLOBHEADERS header = new PUBKEYBLOBHEADERS();
						int iHeaderSize = Marshal.SizeOf(header);
						IntPtr buf = Marshal.AllocHGlobal(iHeaderSize);
						Marshal.Copy(b, 0, buf, iHeaderSize);
						header = (PUBKEYBLOBHEADERS) Marshal.PtrToStructure(buf, typeof(PUBKEYBLOBHEADERS));
						Marshal.FreeHGlobal(buf);

						byte[] exp = BitConverter.GetBytes(header.pubexp);
						Array.Reverse(exp);
						Key.Exponent = (byte[]) exp.Clone();


						int iModLen = (int) header.bitlen / 8;
						byte[] m = new byte[iModLen];
						Array.Copy(b, iHeaderSize, m, 0, iModLen);
						Array.Reverse(m);
						Key.Modulus = (byte[]) m.Clone();
					}
				}
			}
			catch
			{
			}
			return(Key);
	
		}
		protected override AsymmetricAlgorithm GetPublicKey ( )
		{
			if ( m_keyInfoEnum == null )
				m_keyInfoEnum = KeyInfo.GetEnumerator( ) ;

			while ( m_keyInfoEnum.MoveNext()  )
			{
				RSAKeyValue rsaKeyValue = m_keyInfoEnum.Current as RSAKeyValue ;
				if ( rsaKeyValue != null ) return rsaKeyValue.Key ;
				DSAKeyValue dsaKeyValue =m_keyInfoEnum.Current as DSAKeyValue ;
				if ( dsaKeyValue!= null ) return dsaKeyValue.Key;
				KeyInfoX509Data x509Data = m_keyInfoEnum.Current as KeyInfoX509Data ;
				if ( x509Data != null && x509Data.Certificates != null && 
						x509Data.Certificates!= null )
				{
					foreach ( X509Certificate cert in x509Data.Certificates )
					{
						RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider();
						RSAParameters rsaParam = GetRSAParametersFromCertificate(cert);
						rsaProvider.ImportParameters(rsaParam);
						return rsaProvider;
					}
				}                
			}
			return null ;
		}
	}
}
