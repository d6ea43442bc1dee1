using System;
using System.Reflection;
using Common.ObjectHelper;
using CodeDomUtility;
using Xunit;

namespace Evnevia.Tests.CodeDom
{
	public class CodeDomHelperTests
	{
		private const string Source = "public class Adder { public static int Add(int a, int b) { return a + b; } }";

		private static int CallAdd(Assembly assembly)
		{
			// Calls the static Add with 2 and 3. Every test expects 5, which shows the compiled
			// type loads and runs.
			return (int)assembly.GetType("Adder").GetMethod("Add").Invoke(null, new object[] { 2, 3 });
		}

		[Fact]
		public void CompilesCSharpSourceTextIntoAnInMemoryAssembly()
		{
			Assembly assembly = new CodeDomHelper().GenerateMemoryAssemblyFromSourceCode(CodeDomLanguage.CSharp, SourceContentType.NormalString, Source, null, false);

			Assert.Equal(5, CallAdd(assembly));
		}

		[Fact]
		public void CompilesSerializedSourceText()
		{
			// The source is turned into the compressed Base64 text that the BinaryCompressBase64
			// content type takes.
			string b64 = StreamSerializeObject.BinaryCompressedSerializeObjectToBase64(Source);

			Assembly assembly = new CodeDomHelper().GenerateMemoryAssemblyFromSourceCode(CodeDomLanguage.CSharp, SourceContentType.BinaryCompressBase64, b64, null, false);

			Assert.Equal(5, CallAdd(assembly));
		}

		[Fact]
		public void SourceWithOnlyAWarningStillCompiles()
		{
			// The unused local raises only a compiler warning, and a warning must not make the
			// helper throw.
			string warned = "public class Adder { public static int Add(int a, int b) { int unused; return a + b; } }";

			Assembly assembly = new CodeDomHelper().GenerateMemoryAssemblyFromSource(CodeDomLanguage.CSharp, warned, null, false);

			Assert.Equal(5, CallAdd(assembly));
		}

		[Fact]
		public void CompileErrorsAreThrownWithTheirLine()
		{
			ApplicationException e = Assert.Throws<ApplicationException>(() =>
				new CodeDomHelper().GenerateMemoryAssemblyFromSource(CodeDomLanguage.CSharp, "public class Broken {\n int x = ; }", null, false));

			Assert.Contains("in line 2", e.Message);
		}
	}
}
