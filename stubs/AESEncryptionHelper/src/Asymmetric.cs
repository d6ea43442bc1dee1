// Stand-in for the outside AESEncryptionHelper library (not served by any registry): its Asymmetric
// class, public-key encryption handed on to the framework's RSA (RSACryptoServiceProvider, OAEP
// padding). A key is the CSP key blob of an RSA key pair (ExportCspBlob) in Base64 or in the BCS
// Base64 form; a private key blob also serves as the public key. Text longer than one RSA block is
// encrypted block by block.
using System;
using System.IO;
using System.Security.Cryptography;

namespace AESEncryptionHelper
{
	/// <summary>
	/// Encrypts with a public key and decrypts with the matching private key.
	/// </summary>
	public class Asymmetric
	{
		/// <summary>OAEP (SHA-1) padding takes 42 bytes of each block.</summary>
		private const int OaepOverhead = 42;

		public Asymmetric()
		{
		}

		public Data Encrypt(Data data, PublicKey key)
		{
			using (RSACryptoServiceProvider rsa = key.CreateProvider())
			{
				int blockSize = rsa.KeySize / 8 - OaepOverhead;
				byte[] plain = data.Bytes;
				MemoryStream cipher = new MemoryStream();
				int offset = 0;
				do
				{
					byte[] block = new byte[Math.Min(blockSize, plain.Length - offset)];
					Buffer.BlockCopy(plain, offset, block, 0, block.Length);
					byte[] encrypted = rsa.Encrypt(block, true);
					cipher.Write(encrypted, 0, encrypted.Length);
					offset += block.Length;
				}
				while (offset < plain.Length);
				Data result = new Data();
				result.Bytes = cipher.ToArray();
				return result;
			}
		}

		public Data Decrypt(Data data, PrivateKey key)
		{
			using (RSACryptoServiceProvider rsa = key.CreateProvider())
			{
				int blockSize = rsa.KeySize / 8;
				byte[] cipher = data.Bytes;
				if (cipher.Length == 0 || cipher.Length % blockSize != 0)
					throw new CryptographicException("The encrypted data does not match the key size.");
				MemoryStream plain = new MemoryStream();
				for (int offset = 0; offset < cipher.Length; offset += blockSize)
				{
					byte[] block = new byte[blockSize];
					Buffer.BlockCopy(cipher, offset, block, 0, blockSize);
					byte[] decrypted = rsa.Decrypt(block, true);
					plain.Write(decrypted, 0, decrypted.Length);
				}
				Data result = new Data();
				result.Bytes = plain.ToArray();
				return result;
			}
		}

		/// <summary>An RSA key read from its CSP key blob.</summary>
		public abstract class Key
		{
			private byte[] blob;

			public void LoadFromBase64(string base64)
			{
				this.blob = Convert.FromBase64String(base64);
			}

			public void LoadFromBCSBase64(string bcsBase64)
			{
				this.blob = BcsBase64.Decode(bcsBase64);
			}

			internal RSACryptoServiceProvider CreateProvider()
			{
				if (this.blob == null)
					throw new CryptographicException("No key is loaded.");
				RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
				rsa.PersistKeyInCsp = false;
				rsa.ImportCspBlob(this.blob);
				return rsa;
			}
		}

		/// <summary>The key that encrypts.</summary>
		public class PublicKey : Key
		{
		}

		/// <summary>The key that decrypts; its blob must hold the private part.</summary>
		public class PrivateKey : Key
		{
		}
	}
}
