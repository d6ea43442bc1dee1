// Stand-in for the outside TriUtilManager library (the maker's key holder, not in the repository):
// its Encoded3Des class. It holds no key of its own: it hands out the TripleDES key and IV that this
// installation keeps in the setting file TriUtilManager.key beside the program (beside this
// assembly), lines "Key=<Base64 of 24 bytes>" and "IV=<Base64 of 8 bytes>"; lines starting with '#'
// are comments.
using System;
using System.IO;
using IntegrityKeyIVStruct;

namespace TriUtilManager
{
	/// <summary>
	/// Hands out the installation's integrity key and IV.
	/// </summary>
	public class Encoded3Des : IDisposable
	{
		/// <summary>Name of the setting file beside the program.</summary>
		public const string KeyFileName = "TriUtilManager.key";

		private IntegrityKeyIV keyIV = null;

		public Encoded3Des()
		{
		}

		/// <summary>
		/// Reads the key and IV from the setting file; throws when the file is missing or lacks
		/// either value.
		/// </summary>
		public IntegrityKeyIV Get3DesKeyIV()
		{
			string keyFile = Path.Combine(Path.GetDirectoryName(typeof(Encoded3Des).Assembly.Location), KeyFileName);
			byte[] key = null;
			byte[] iv = null;

			foreach (string line in File.ReadAllLines(keyFile))
			{
				string text = line.Trim();
				int pos = text.IndexOf('=');
				if (text.StartsWith("#") || pos <= 0)
					continue;

				string name = text.Substring(0, pos).Trim();
				byte[] value = Convert.FromBase64String(text.Substring(pos + 1).Trim());
				if (string.Equals(name, "Key", StringComparison.OrdinalIgnoreCase))
					key = value;
				else if (string.Equals(name, "IV", StringComparison.OrdinalIgnoreCase))
					iv = value;
			}

			if (key == null || iv == null)
				throw new InvalidDataException(string.Format("{0} must give both Key and IV.", keyFile));

			keyIV = new IntegrityKeyIV(key, iv);
			return keyIV;
		}

		/// <summary>
		/// Clears the key and IV handed out last.
		/// </summary>
		public void Dispose()
		{
			if (keyIV != null)
			{
				if (keyIV.Key != null)
					Array.Clear(keyIV.Key, 0, keyIV.Key.Length);
				if (keyIV.IV != null)
					Array.Clear(keyIV.IV, 0, keyIV.IV.Length);
				keyIV = null;
			}
		}
	}
}
