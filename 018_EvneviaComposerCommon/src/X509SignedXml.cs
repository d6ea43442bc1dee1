/*
 * SignedXml subclass that supplies verification keys from the signature's KeyInfo, including RSA
 * keys taken from X.509 certificates.
 */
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
		/// <summary>
		/// Kept across calls so that each GetPublicKey call resumes after the last key returned,
		/// since SignedXml keeps asking until it gets null. It is never reset, so later checks on
		/// the same instance continue from where earlier ones stopped.
		/// </summary>
		private IEnumerator m_keyInfoEnum = null;

		public X509SignedXml ( )
		{

		}

		public X509SignedXml ( XmlDocument document ) : base ( document )
		{
		}

		/// <summary>
		/// Any failure, such as a certificate whose key is not RSA, is caught, and a default
		/// RSAParameters with no fields set is returned.
		/// </summary>
		private RSAParameters GetRSAParametersFromCertificate(X509Certificate cert)
		{
			RSAParameters Key = new RSAParameters();
			try
			{ 
				// The framework decodes the certificate's public key; crypt32 is there on Windows only.
				Key = ((RSA)new X509Certificate2(cert).PublicKey.Key).ExportParameters(false);
			}
			catch
			{
			}
			return(Key);
	
		}
		/// <summary>
		/// Clauses are tried in order: RSAKeyValue, then DSAKeyValue, then X509Data, of which only
		/// the first certificate is used. An X509Data with no certificates moves on to the next
		/// clause, and null means every clause has been used.
		/// </summary>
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
