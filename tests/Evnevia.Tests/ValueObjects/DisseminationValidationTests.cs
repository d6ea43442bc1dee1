/*
 * Validates a sample dissemination message folder with DisseminationProtocolValidator and checks
 * the value objects it fills, along with the plain-text notification body built from them. Each
 * test works on its own copy of the sample folder, so it can corrupt or delete files freely. One
 * test runs the valid sample, one breaks a Quantity value and one removes the data file.
 */
using System;
using System.IO;
using System.Linq;
using DisseminateValidationManager.ValidationProcess.DisseminationProtocolValidation;
using DisseminateValidationManager.ValueObjects;
using EmailNotifyTemplateManager;
using Xunit;

namespace Evnevia.Tests.ValueObjects
{
	public class DisseminationValidationTests
	{
		/// <summary>A fresh copy of the sample message folder (PRJ-001.dis, Order.xml, Order.txt).</summary>
		private static string CopyMessage()
		{
			// A new folder under a fresh temporary folder, so no test alters the shared sample
			// data.
			string dir = Path.Combine(TestFolder.Create(), "msg");
			Directory.CreateDirectory(dir);
			foreach (string file in Directory.GetFiles(TestFolder.Data("ValueObjects", "Message")))
				File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
			return dir;
		}

		private static DisseminationFolderVO Validate(string msgDir)
		{
			// StartValidation must run before DisseminationFolderVO is read; the schemas come from
			// the test data folder.
			DisseminationProtocolValidator validator = new DisseminationProtocolValidator(msgDir, TestFolder.Data("ValueObjects", "schemas"));
			validator.StartValidation();
			return validator.DisseminationFolderVO;
		}

		private static string Messages(AbstractDisseminateValueObject vo)
		{
			// The joined error texts serve as the assertion message, so a failing check shows what
			// the validator reported.
			return string.Join("\n", vo.ErrorList.Cast<ValidationErrorVO>().Select(e => e.ErrorMessage));
		}

		[Fact]
		public void MessageFolderIsValidatedIntoValueObjectsAndNotificationBodyBuilt()
		{
			DisseminationFolderVO folder = Validate(CopyMessage());

			Assert.False(folder.HasErrorOrWarning(), Messages(folder));
			Assert.Equal("sender@localhost", folder.DisseminationInfo.Sender.PersonEmail);
			// Three entries, one for each file in the sample folder.
			Assert.Equal(3, folder.FolderFileList.Count);
			ProjectInfoVO project = (ProjectInfoVO)Assert.Single(folder.DisseminationInfo.ProjectList);
			Assert.Equal("PRJ-001", project.ProjectID);
			Assert.Equal("recipient@localhost", ((RecipientInfoVO)Assert.Single(project.RecipientList)).PersonEmail);
			DomainDataFileVO data = (DomainDataFileVO)Assert.Single(project.DomainFiles);
			Assert.Equal(DomainDataFileType.WDD, data.DomainDataFileType);
			Assert.Equal("Order.xml", data.DomainDataFile.FileName);
			Assert.Equal("Order.txt", ((FileInfoVO)Assert.Single(data.Attachments)).FileName);
			Assert.False(data.HasErrorOrWarning(), Messages(data));

			string body;
			bool isHtml;
			new WmsEmailNotifyTextBodyTemplate().BuildupEmailNotifyBodyMessage(out body, out isHtml, folder, project);
			Assert.False(isHtml);
			Assert.Contains("Dissemination Protocol Data File: PRJ-001.dis", body);
			Assert.Contains("Sender Name: Sample Sender", body);
			Assert.Contains("Project ID: PRJ-001", body);
			Assert.Contains("recipient@localhost", body);
			Assert.Contains("Domain ID: Order", body);
			Assert.Contains("Status: Passed", body);
		}

		[Fact]
		public void InvalidDataFileIsReportedWithItsError()
		{
			string msg = CopyMessage();
			// The replacement depends on the sample holding exactly this element text; the test
			// expects the non-numeric quantity to fail schema validation.
			File.WriteAllText(Path.Combine(msg, "Order.xml"), File.ReadAllText(Path.Combine(msg, "Order.xml")).Replace("<Quantity>1</Quantity>", "<Quantity>none</Quantity>"));

			DisseminationFolderVO folder = Validate(msg);

			ProjectInfoVO project = (ProjectInfoVO)folder.DisseminationInfo.ProjectList[0];
			DomainDataFileVO data = (DomainDataFileVO)project.DomainFiles[0];
			Assert.True(data.HasErrorOrWarning());
			string errors = Messages(data);
			// The expected text names the full path of the copied data file, not the sample's.
			Assert.Contains("Xml data (" + Path.Combine(msg, "Order.xml") + ") validation is failed.", errors);
			Assert.Contains("Quantity", errors);
		}

		[Fact]
		public void MissingDataFileIsReported()
		{
			string msg = CopyMessage();
			File.Delete(Path.Combine(msg, "Order.xml"));

			DisseminationFolderVO folder = Validate(msg);

			Assert.True(folder.HasErrorOrWarning());
			DomainDataFileVO data = (DomainDataFileVO)((ProjectInfoVO)folder.DisseminationInfo.ProjectList[0]).DomainFiles[0];
			// The missing-file error sits on the DomainDataFile inside the domain entry, while the
			// folder as a whole also reports an error; the message text, including its space
			// before the full stop, must match exactly.
			Assert.Contains("Domain data file (" + Path.Combine(msg, "Order.xml") + ") not found .", Messages(data.DomainDataFile));
		}
	}
}
