// Makes an integrity control file (.icf) with MineNor's own Integrity authoring and encrypts it
// with this installation's key (TriUtilManager.key beside the program, via the TriUtilManager
// stand-in), as Integrity3DesDescrypt expects it: TripleDES, CBC, PKCS7.
// Build and run (from the root of the checkout, after building 037_MineNor):
//   b=037_MineNor/bin/Debug; mcs -out:$b/make-icf.exe -r:$b/MineNor.dll -r:$b/TriUtilManager.dll \
//     -r:$b/IntegrityKeyIVStruct.dll -r:System.Data.dll -r:System.Xml.dll sample/make-icf.cs
//   mono $b/make-icf.exe <out.icf> <description> <target namespace> <file>...
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using IntegrityKeyIVStruct;
using MineNor;
using TriUtilManager;

class MakeIcf
{
	static void Main(string[] args)
	{
		DataTable namespaces = new DataTable();
		namespaces.Columns.Add("TargetNamespace");
		namespaces.Rows.Add(args[2]);

		Integrity integrity = new Integrity(namespaces, args[1]);
		for (int i = 3; i < args.Length; i++)
			integrity.AddFile(new IntegrityFile(args[i]));

		MemoryStream plain = new MemoryStream();
		integrity.Document.Save(plain);

		using (Encoded3Des keyHolder = new Encoded3Des())
		{
			IntegrityKeyIV keyIV = keyHolder.Get3DesKeyIV();
			ICryptoTransform encryptor = new TripleDESCryptoServiceProvider().CreateEncryptor(keyIV.Key, keyIV.IV);
			File.WriteAllBytes(args[0], encryptor.TransformFinalBlock(plain.ToArray(), 0, (int)plain.Length));
		}
	}
}
