// Stand-in for the outside AESEncryptionHelper library (not served by any registry): its Data class,
// the bytes that are encrypted or decrypted, read and written as UTF-8 text, Base64 or BCS Base64.
using System;
using System.Text;

namespace AESEncryptionHelper
{
	/// <summary>
	/// Bytes handed to and returned by <see cref="Asymmetric"/>.
	/// </summary>
	public class Data
	{
		private byte[] bytes = new byte[0];

		public Data()
		{
		}

		public Data(string text)
		{
			this.Text = text;
		}

		/// <summary>The bytes as UTF-8 text.</summary>
		public string Text
		{
			get { return Encoding.UTF8.GetString(this.bytes); }
			set { this.bytes = Encoding.UTF8.GetBytes(value ?? string.Empty); }
		}

		/// <summary>The bytes in plain Base64.</summary>
		public string Base64
		{
			get { return Convert.ToBase64String(this.bytes); }
			set { this.bytes = Convert.FromBase64String(value); }
		}

		/// <summary>The bytes in the BCS Base64 form (see <see cref="BcsBase64"/>).</summary>
		public string BCSBase64
		{
			get { return BcsBase64.Encode(this.bytes); }
			set { this.bytes = BcsBase64.Decode(value); }
		}

		internal byte[] Bytes
		{
			get { return this.bytes; }
			set { this.bytes = value; }
		}
	}

	/// <summary>
	/// This stand-in's own BCS Base64 form: Base64 with the file- and XML-safe alphabet ('-' for '+',
	/// '_' for '/') and without '=' padding. Plain Base64 text does not read back in this form.
	/// </summary>
	internal static class BcsBase64
	{
		public static string Encode(byte[] bytes)
		{
			return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
		}

		public static byte[] Decode(string text)
		{
			if (text.IndexOfAny(new char[] { '+', '/', '=' }) >= 0)
				throw new FormatException("The text is not in the BCS Base64 form.");
			string b64 = text.Replace('-', '+').Replace('_', '/');
			return Convert.FromBase64String(b64.PadRight(b64.Length + (4 - b64.Length % 4) % 4, '='));
		}
	}
}
