/*
 * Turns incoming program text into plain source and then compiles it, as C# or Visual Basic, into
 * an assembly held in memory. Each decoding entry point unpacks the program text and each
 * reference entry the same way: base64 with binary or SOAP deserialization, optionally compressed,
 * or Rijndael decryption. It then passes the results to GenerateMemoryAssemblyFromSource, which
 * fills CompilerParameters, picks a compiler and compiles. GenerateMemoryAssemblyFromSourceCode
 * picks the decoder from a SourceContentType. Entries that fail the base64 check are dropped
 * silently. Source that ends up null or empty yields a null assembly rather than an error.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Microsoft.CSharp;
using Microsoft.VisualBasic;

using System.IO;

using log4net;

using Common.FileHelper;
using Common.ObjectHelper;
using Common.SecurityHelper;
using Common.StringHelper;


namespace CodeDomUtility
{

	/// <summary>
	/// Dynamic create class method.this library is using Microsoft.CSharp.dll library.
	/// </summary>
	public sealed class CodeDomHelper
	{
        /// <summary>
        /// create  a log
        /// </summary>
        private ILog iLog = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

		public CodeDomHelper()
		{
		}


        /// <summary>
        /// Routes to the decoder matching sType, and each decoder finishes in
        /// GenerateMemoryAssemblyFromSource. An sType value with no case leaves the result null.
        /// For example, SoapCompressBase64 goes to the SOAP decompressing decoder, and NormalString
        /// skips decoding entirely.
        /// </summary>
        public Assembly GenerateMemoryAssemblyFromSourceCode(CodeDomLanguage compilerType,
                                                             SourceContentType sType,
                                                             string codeContent,
                                                             ArrayList libList,
                                                             bool addRefExecutingDlls)
        {
            Assembly a = null;
            switch (sType)
            {
                case SourceContentType.NormalString:
                    a = this.GenerateMemoryAssemblyFromSource(compilerType, codeContent, libList, addRefExecutingDlls);
                    break;
                case SourceContentType.BinaryBase64:
                    a = this.GenerateMemoryAssemblyFromBinaryBase64Source(compilerType, codeContent, libList, addRefExecutingDlls);
                    break;
                case SourceContentType.SoapBase64:
                    a = this.GenerateMemoryAssemblyFromSoapBase64Source(compilerType, codeContent, libList, addRefExecutingDlls);
                    break;
                case SourceContentType.BinaryCompressBase64:
                    a = this.GenerateMemoryAssemblyFromBinaryCompressBase64Source(compilerType, codeContent, libList, addRefExecutingDlls);
                    break;
                case SourceContentType.SoapCompressBase64:
                    a = this.GenerateMemoryAssemblyFromSoapCompressBase64Source(compilerType, codeContent, libList, addRefExecutingDlls);
                    break;
            }

            return a;
        }

        /// <summary>
        /// Generate assembly with AES encrypted source
        /// </summary>
        /// <param name="compilerType">set compile language</param>
        /// <param name="b64ProgramCode">base64 encrypted c# code</param>
        /// <param name="b64IncludeLibs">base64 encrypted c# datalibs represents object include in c#</param>
        /// <param name="addRefExecutingDlls">auto add the libs in the executing directory</param>
        /// <param name="pwd">AES password</param>
        /// <returns>return generated assembly</returns>
        public Assembly GenerateMemoryAssemblyFromRijndaelEncryptSource(CodeDomLanguage compilerType,
                                                                       string b64ProgramCode,
                                                                       ArrayList b64IncludeLibs,
                                                                       bool addRefExecutingDlls,
                                                                       string pwd,
                                                                        string iv)
        {
            // Starts empty so that, if the program text fails the base64 check,
            // GenerateMemoryAssemblyFromSource receives an empty string and returns null without
            // compiling.
            string retSource = string.Empty;
            // The capacity of 255 only presizes the list; it grows past that if more references
            // are given.
            ArrayList retLibs = new ArrayList(255);

            if (b64IncludeLibs != null && b64IncludeLibs.Count > 0)
            {
                // Each library entry is decrypted on its own with the same password and IV.
                // Entries that are not valid base64 are skipped, so the reference list can come
                // out shorter than the input.
                foreach (string str in b64IncludeLibs)
                {
                    if (CheckBase64.IsBase64String(str))
                    {
                        string tempPWD = string.Empty;
                        // The password arrives as base64 of a compressed serialized string and is
                        // unpacked again on every loop pass before use as the Rijndael key text.
                        tempPWD = this.DecryptBase64RijndaelPassword(pwd);
                        retLibs.Add(RijndaelEncDesGenerator.RijndaelEncDesBase64(false, str, tempPWD, iv));
                    }
                }
            }
            // The program text goes through the same password unpacking and decryption as the
            // libraries. Invalid base64 leaves retSource empty, which later yields a null
            // assembly.
            if (CheckBase64.IsBase64String(b64ProgramCode))
            {
                string tempPWD = string.Empty;
                tempPWD = this.DecryptBase64RijndaelPassword(pwd);
                retSource = RijndaelEncDesGenerator.RijndaelEncDesBase64(false, b64ProgramCode, tempPWD, iv);
            }
            // The decrypted library strings become assembly references for the compile.
            return this.GenerateMemoryAssemblyFromSource(compilerType,
                                                         retSource,
                                                         retLibs,
                                                         addRefExecutingDlls);
        }

		/// <summary>
		/// generate assembly with base64 encrypted source
		/// </summary>
        /// <param name="compilerType">set complie language</param>
        /// <param name="b64ProgramCode">base64 encrypted c# code</param>
        /// <param name="b64IncludeLibs">base64 encrypted c# datalibs represents object include in c#</param>
		/// <param name="addRefExecutingDlls">auto add the libs in the executing directory</param>
		/// <returns>return generated assembly</returns>
        public Assembly GenerateMemoryAssemblyFromBinaryBase64Source(CodeDomLanguage compilerType,
                                                                    string b64ProgramCode, 
                                                                    ArrayList b64IncludeLibs,
															        bool addRefExecutingDlls)
		{
            // Stays empty if the program text is not valid base64, which makes the final compile
            // step return null.
            string retSource = string.Empty;
            ArrayList retLibs = new ArrayList(255);

            if (b64IncludeLibs != null && b64IncludeLibs.Count > 0)
            {
                foreach (string str in b64IncludeLibs)
                {
                    // The deserialized object is stored as is. It must be a string, because the
                    // reference loop in GenerateMemoryAssemblyFromSource casts every entry to
                    // string and throws InvalidCastException otherwise.
                    if (CheckBase64.IsBase64String(str))
                        retLibs.Add(StreamSerializeObject.BinaryDeserializeObjectFromBase64(str));
                }
            }
            // The "as string" cast turns any non-string result into null, and null source also
            // yields a null assembly.
            if (CheckBase64.IsBase64String(b64ProgramCode))
                retSource = StreamSerializeObject.BinaryDeserializeObjectFromBase64(b64ProgramCode) as string;

            return this.GenerateMemoryAssemblyFromSource(compilerType, 
                                                         retSource, 
                                                         retLibs,
                                                         addRefExecutingDlls);
		}

        /// <summary>
        /// generate assembly with base64 encrypted source
        /// </summary>
        /// <param name="compilerType">set complie language</param>
        /// <param name="b64ProgramCode">base64 encrypted c# code</param>
        /// <param name="b64IncludeLibs">base64 encrypted c# datalibs represents object include in c#</param>
        /// <param name="addRefExecutingDlls">auto add the libs in the executing directory</param>
        /// <returns>return generated assembly</returns>
        public Assembly GenerateMemoryAssemblyFromSoapBase64Source(CodeDomLanguage compilerType,
                                                                    string b64ProgramCode,
                                                                    ArrayList b64IncludeLibs,
                                                                    bool addRefExecutingDlls)
        {
            string retSource = string.Empty;
            ArrayList retLibs = new ArrayList(255);

            // Same flow as the binary decoder, but each entry is read with SOAP deserialization;
            // every result must still be a string reference name or path.
            if (b64IncludeLibs != null && b64IncludeLibs.Count > 0)
            {
                foreach (string str in b64IncludeLibs)
                {
                    if (CheckBase64.IsBase64String(str))
                        retLibs.Add(StreamSerializeObject.SoapDeserializeObjectFromBase64(str));
                }
            }
            // A decoded object that is not a string becomes null here and produces no assembly.
            if (CheckBase64.IsBase64String(b64ProgramCode))
                retSource = StreamSerializeObject.SoapDeserializeObjectFromBase64(b64ProgramCode) as string;

            return this.GenerateMemoryAssemblyFromSource(compilerType,
                                                         retSource,
                                                         retLibs,
                                                         addRefExecutingDlls);
        }
        /// <summary>
        /// generate assembly with compressed base64 encrypted source
        /// </summary>
        /// <param name="compilerType">set complie language</param>
        /// <param name="bfc64ProgramCode">compressed base64 encrypted c# code</param>
        /// <param name="bfc64IncludeLibs">compressed base64 encrypted c# datalibs represents object include in c#</param>
        /// <param name="addRefExecutingDlls">auto add the libs in the executing directory</param>
        /// <returns>return generated assembly</returns>
        public Assembly GenerateMemoryAssemblyFromBinaryCompressBase64Source(CodeDomLanguage compilerType,
                                                                            string bfc64ProgramCode,
                                                                            ArrayList bfc64IncludeLibs,
                                                                            bool addRefExecutingDlls)
        {
            string retSource = string.Empty;
            ArrayList retLibs = new ArrayList(255);

            // Each entry is decompressed and then binary-deserialized; invalid base64 entries are
            // skipped.
            if (bfc64IncludeLibs != null && bfc64IncludeLibs.Count > 0)
            {
                foreach (string str in bfc64IncludeLibs)
                {
                    if (CheckBase64.IsBase64String(str))
                        retLibs.Add(StreamSerializeObject.BinaryDeserializeCompressedObjectFromBase64(str));
                }
            }
            // Program text is decompressed and deserialized the same way; a non-string result
            // leaves null source.
            if (CheckBase64.IsBase64String(bfc64ProgramCode))
                retSource = StreamSerializeObject.BinaryDeserializeCompressedObjectFromBase64(bfc64ProgramCode) as string;

            return this.GenerateMemoryAssemblyFromSource(compilerType,
                                                         retSource,
                                                         retLibs,
                                                         addRefExecutingDlls);
        }

        /// <summary>
        /// generate assembly with compressed base64 encrypted source
        /// </summary>
        /// <param name="compilerType">set complie language</param>
        /// <param name="sfc64ProgramCode">compressed base64 encrypted c# code</param>
        /// <param name="sfc64IncludeLibs">compressed base64 encrypted c# datalibs represents object include in c#</param>
        /// <param name="addRefExecutingDlls">auto add the libs in the executing directory</param>
        /// <returns>return generated assembly</returns>
        public Assembly GenerateMemoryAssemblyFromSoapCompressBase64Source(CodeDomLanguage compilerType,
                                                                            string sfc64ProgramCode,
                                                                            ArrayList sfc64IncludeLibs,
                                                                            bool addRefExecutingDlls)
        {
            string retSource = string.Empty;
            ArrayList retLibs = new ArrayList(255);

            // Each entry is decompressed and then SOAP-deserialized; entries failing the base64
            // check are skipped.
            if (sfc64IncludeLibs != null && sfc64IncludeLibs.Count > 0)
            {
                foreach (string str in sfc64IncludeLibs)
                {
                    if (CheckBase64.IsBase64String(str))
                        retLibs.Add(StreamSerializeObject.SoapDeserializeCompressedObjectFromBase64(str));
                }
            }
            // A non-string or undecodable program yields null or empty source, so no assembly is
            // built.
            if (CheckBase64.IsBase64String(sfc64ProgramCode))
                retSource = StreamSerializeObject.SoapDeserializeCompressedObjectFromBase64(sfc64ProgramCode) as string;

            return this.GenerateMemoryAssemblyFromSource(compilerType,
                                                         retSource,
                                                         retLibs,
                                                         addRefExecutingDlls);

        }

		/// <summary>
		/// generate assembloy according to source code
		/// </summary>
		/// <param name="compilerType"></param>
		/// <param name="programCode">source code</param>
		/// <param name="includeLibs">libs for dependent</param>
		/// <param name="addRefExecutingDlls">auto add the libs in the executing directory</param>
		/// <returns>return generated assembly</returns>
        public Assembly GenerateMemoryAssemblyFromSource(CodeDomLanguage compilerType,
                                                        string programCode, 
                                                        ArrayList includeLibs,
                                                        bool addRefExecutingDlls)
		{
			Assembly assem = null;
			// Null or empty source returns null without creating a compiler, so callers must check
			// for null as well as catch compile errors.
			if(!CheckNullEmptyString.IsNullEmptyString(programCode))
			{
				CompilerParameters parameters = new CompilerParameters();
				// With this set, the result is read back through CompiledAssembly rather than from
				// an output file the caller would have to load.
				parameters.GenerateInMemory = true;
				if(includeLibs != null && includeLibs.Count > 0)
				{
					// Every entry is cast to string and passed unchanged to the compiler as a
					// reference name or path. A non-string entry throws InvalidCastException here.
					foreach(string mokelibs in includeLibs)
					{
						parameters.ReferencedAssemblies.Add(mokelibs);
					}
				}

                // The scan uses the file location of the assembly containing this class, so it
                // searches this library's directory, which need not be the host program's.
                if (addRefExecutingDlls)
				    this.GetAllAssembliesInExecutingDirectory(parameters, Assembly.GetExecutingAssembly().Location);

				//select complier
				ICodeCompiler compiler = this.GetCompiler(compilerType);

				//build code
				CompilerResults results = compiler.CompileAssemblyFromSource(parameters,programCode);
				// Only errors stop the build; warnings alone still produce an assembly. All error
				// texts are joined into one message and thrown as an ApplicationException, so a
				// caller gets an assembly, null for empty source, or this exception.
				if(results.Errors.HasErrors)
				{
					StringBuilder error = new StringBuilder(255);
					// The header names this method via reflection, giving a first line such as
					// "Error in  GenerateMemoryAssemblyFromSource" followed by a line break.
					error.AppendFormat("{0} {1} \r\n", "Error in ", MethodInfo.GetCurrentMethod().Name);
					foreach(CompilerError compilererror in results.Errors)
					{
						error.AppendFormat("{0} in line {1}\r\n", compilererror.ErrorText, compilererror.Line.ToString());
					}
					throw new ApplicationException(error.ToString());
				}
				assem = results.CompiledAssembly;
			}
			return assem;
		}

        /// <summary>
        /// add all dlls in current directory to complier parameter
        /// </summary>
        /// <param name="cParams"></param>
        /// <param name="executeAssemblyPath"></param>
		private void GetAllAssembliesInExecutingDirectory(CompilerParameters cParams, string executeAssemblyPath)
		{
			// A null parameter set adds nothing and returns quietly.
			if(cParams != null)
			{
				// Strips the file name from the assembly path so the DLL search runs in its
				// folder.
				string executeDir = Path.GetDirectoryName(executeAssemblyPath);
				Stack fileStack = null;

				string searchPath = string.Empty;
				// Builds a *.dll search pattern inside that directory for the file search below.
				searchPath = FileTool.FilePath(executeDir, "*.dll");
				// fileStack starts null and is passed by ref for the search to fill. If it is
				// still null afterward, no references are added.
				FileTool.SearchDirectoryForFiles(ref fileStack, searchPath, false);
				if(fileStack != null)
				{
					IEnumerator fileEnum = fileStack.GetEnumerator();
					// Every DLL found is added as a reference, including this library's own file,
					// on top of any passed explicitly; duplicates are not filtered.
					while(fileEnum.MoveNext())
						cParams.ReferencedAssemblies.Add( (string)fileEnum.Current);
					fileStack.Clear();
					fileStack = null;
				}
			}
		}

        /// <summary>
        /// get complier
        /// </summary>
        /// <param name="compilerType"></param>
        /// <returns></returns>
		private ICodeCompiler GetCompiler(CodeDomLanguage compilerType)
		{
			ICodeCompiler compiler = null;
			// Only CSharp and VBNet are mapped. Any other value returns null, and the later
			// CompileAssemblyFromSource call on that null compiler throws NullReferenceException.
			switch (compilerType)
			{
				case CodeDomLanguage.CSharp:
					compiler = new CSharpCodeProvider().CreateCompiler();
					break;
				case CodeDomLanguage.VBNet:
					compiler = new VBCodeProvider().CreateCompiler();
					break;
			}
			return compiler;
		}

        /// <summary>
        /// convest aes password in base 64
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>
        private string DecryptBase64RijndaelPassword(string pwd)
        {
            // pwd must be valid base64, or Convert.FromBase64String throws FormatException before
            // any decryption starts.
            byte[] tempbyts = Convert.FromBase64String(pwd);
            Stream s = new MemoryStream();
            // The decoded bytes are copied into a memory stream, because the decompressing
            // deserializer reads from a stream.
            s.Write(tempbyts, 0, tempbyts.Length);
            s.Flush();
            // The stream holds a compressed serialized object; a result that is not a string comes
            // back as null through the "as" cast.
            return StreamSerializeObject.BinaryDeserializeCompressedObject(s) as string;
            
        }
	}
}
