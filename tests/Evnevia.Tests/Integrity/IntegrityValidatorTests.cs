/*
 * Checks IntegrityValidator against the sample schema folder. IsIntegrityValid reports the
 * checksum check of the schema files, IsXmlValid reports validation of the data file, and HasError
 * reports problems that stop validation. Tests that alter schemas work on a copy made by
 * Sample.CopySchemas. The last two tests cover the round trip between schemaLocation and a local
 * file in EvneviaInfo, and IntegrityHelper's descriptor generation.
 */
using System.IO;
using System.Xml;
using MineNor;
using MineNor.IntegrityValidation;
using Xunit;

namespace Evnevia.Tests.Integrity
{
	public class IntegrityValidatorTests
	{
		private static IntegrityValidator Validate(string schemaRoot, string dataFile)
		{
			IntegrityValidator validator = new IntegrityValidator();
			// WorkFolder must be set before ValidateXmlDocument, because schemas are looked up
			// under it.
			validator.WorkFolder = schemaRoot;
			validator.ValidateXmlDocument(dataFile);
			return validator;
		}

		[Fact]
		public void ValidDataFileIsAccepted()
		{
			IntegrityValidator validator = Validate(Sample.Path("schemas"), Sample.Path("data", "Order-valid.xml"));

			Assert.Equal(string.Empty, validator.Message());
			Assert.False(validator.HasError);
			Assert.True(validator.IsIntegrityValid);
			Assert.True(validator.IsXmlValid);
		}

		[Fact]
		public void InvalidDataFileIsReportedWithItsError()
		{
			IntegrityValidator validator = Validate(Sample.Path("schemas"), Sample.Path("data", "Order-invalid.xml"));

			Assert.True(validator.IsIntegrityValid);
			Assert.False(validator.IsXmlValid);
			// The message quotes the value the schema rejected.
			Assert.Contains("'none'", validator.Message());
		}

		[Fact]
		public void ValidatorReusedAfterAFailedFileStillChecksTheNextOne()
		{
			IntegrityValidator validator = Validate(Sample.Path("schemas"), Sample.Path("data", "Order-missing.xml"));
			Assert.True(validator.HasError);

			// The same validator is reused: the earlier stopping error must not carry over to this
			// file.
			validator.ValidateXmlDocument(Sample.Path("data", "Order-invalid.xml"));

			Assert.False(validator.HasError);
			Assert.False(validator.IsXmlValid);
		}

		[Fact]
		public void SchemaWithChangedBytesIsRefused()
		{
			string root = Sample.CopySchemas();
			// Appending a comment changes the file's bytes but not what the schema accepts, so
			// only the checksum can notice it.
			File.AppendAllText(Path.Combine(root, "Wdd", "1.0", "Order.xsd"), "<!-- changed -->");

			IntegrityValidator validator = Validate(root, Sample.Path("data", "Order-valid.xml"));

			Assert.False(validator.IsIntegrityValid);
			Assert.Contains("Order.xsd (version 1.0) failed the integrity check", validator.Message());
		}

		[Fact]
		public void SchemaLocationMapsToTheLocalSchemaAndBack()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(Sample.Path("data", "Order-valid.xml"));
			EvneviaInfo info = new EvneviaInfo(Sample.Path("schemas"));
			info.SetDataVersionAndNamespace(doc.DocumentElement);
			string location = info.GetSchemaLocationFromXmlElement(doc.DocumentElement);

			// The schemaLocation maps to the local Order.xsd, and after SetRemainFile the mapping
			// gives back the same location.
			string schemaFile = info.GetMapFile(location);
			info.SetRemainFile(schemaFile);

			Assert.Equal(Sample.Path("schemas", "Wdd", "1.0", "Order.xsd"), schemaFile);
			Assert.Equal(location, info.GetSchemaLocation());
		}

		[Fact]
		public void SchemaRootWithoutControlFileStopsValidation()
		{
			string root = Sample.CopySchemas();
			// Without the 1.0 control file, validation stops with an error instead of reporting
			// the schema as valid or invalid.
			File.Delete(Path.Combine(root, "Wdd", "1.0", "integrity-1.0.icf"));

			IntegrityValidator validator = Validate(root, Sample.Path("data", "Order-valid.xml"));

			Assert.True(validator.HasError);
			Assert.Contains("There is no target namespace for integrity checking", validator.Message());
		}

		[Fact]
		public void DescriptorWrittenForASchemaValidatesThatSchema()
		{
			string schema = Sample.Path("schemas", "Wdd", "1.0", "Order.xsd");
			string descriptor = Path.Combine(TestFolder.Create(), "Order.integrity.xml");
			// A descriptor is generated from the schema's own checksum and written to a fresh
			// folder, apart from the sample.
			File.WriteAllText(descriptor, IntegrityHelper.GenerateXMLSource(1, "1.0", schema, IntegrityHelper.GenerateFileChecksum(schema)));

			Assert.True(IntegrityHelper.ValidateIntegrity(schema, descriptor));
		}
	}
}
