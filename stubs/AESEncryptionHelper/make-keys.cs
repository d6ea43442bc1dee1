// Makes an RSA key pair in this stand-in's key form (the CSP key blob in BCS Base64) and encrypts
// values with the public key, for the AESPublicKey / AESPrivateKey columns and the encrypted
// passwords of a service config.
// Build and run (from the root of the checkout, after building stubs/AESEncryptionHelper):
//   b=stubs/AESEncryptionHelper/bin/Debug; mcs -out:$b/make-keys.exe -r:$b/AESEncryptionHelper.dll \
//     stubs/AESEncryptionHelper/make-keys.cs
//   mono $b/make-keys.exe [value to encrypt]...
using System;
using System.Security.Cryptography;
using AESEncryptionHelper;

class MakeKeys
{
	static string Bcs(byte[] blob)
	{
		return Convert.ToBase64String(blob).TrimEnd('=').Replace('+', '-').Replace('/', '_');
	}

	static void Main(string[] args)
	{
		using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(2048))
		{
			rsa.PersistKeyInCsp = false;
			string pub = Bcs(rsa.ExportCspBlob(false));
			Console.WriteLine("AESPublicKey=" + pub);
			Console.WriteLine("AESPrivateKey=" + Bcs(rsa.ExportCspBlob(true)));

			Asymmetric.PublicKey key = new Asymmetric.PublicKey();
			key.LoadFromBCSBase64(pub);
			foreach (string value in args)
				Console.WriteLine(value + "=" + new Asymmetric().Encrypt(new Data(value), key).BCSBase64);
		}
	}
}
