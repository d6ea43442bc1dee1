// Stand-in for the outside document management (EDMS) library that the WEBT folder monitor loads by
// file name and calls by reflection (WebtConfigVO EdmsAssemblyName, EdmsClassName "EdmsRegister",
// EdmsInvokeMethod "Register", EdmsRegisterResultProperty "RegisterResult",
// EdmsRegisterErrorContentProperty "RegisterErrors"). Its document store is the folder EdmsStore beside
// this library: a registration with documents gets a subfolder named after the message folder, with a
// copy of every domain data file that carries an EDMS reference and the dissemination protocol, and a line
// per document and reference in EdmsStore/register.log.
using System;
using System.Collections;
using System.IO;
using DisseminateValidationManager;
using DisseminateValidationManager.ValueObjects;
using Evnevia.ValueObjects.WebtConfigurationVO;

namespace EdmsRegistration
{
	public class EdmsRegister
	{
		private ValueObjectStatus registerResult = ValueObjectStatus.Nil;
		private ArrayList registerErrors = new ArrayList();

		public ValueObjectStatus RegisterResult { get { return registerResult; } }

		/// <summary>ValidationErrorVO of the documents that could not be registered.</summary>
		public ArrayList RegisterErrors { get { return registerErrors; } }

		public void Register(DisseminationProtocolVO info, string folder)
		{
			string store = Path.Combine(Path.GetDirectoryName(typeof(EdmsRegister).Assembly.Location), "EdmsStore");
			string target = Path.Combine(store, Path.GetFileName(folder.TrimEnd('/', '\\')));
			foreach (ProjectInfoVO project in info.ProjectList)
				foreach (DomainDataFileVO domainFile in project.DomainFiles)
				{
					if (domainFile.DomainDataFile == null || !domainFile.HasWebtEdmsReferenceMappingInfo)
						continue;
					string name = Path.GetFileName(domainFile.DomainDataFile.FileName.Replace('\\', '/'));
					string source = Path.Combine(folder, name);
					if (!File.Exists(source))
					{
						registerResult = ValueObjectStatus.Error;
						registerErrors.Add(new ValidationErrorVO(ValidationErrorType.ValidationError, string.Format("EDMS: document {0} is missing.", source)));
						continue;
					}
					if (!Directory.Exists(target))
					{
						Directory.CreateDirectory(target);
						if (info.DisseminationXmlDocument != null)
							info.DisseminationXmlDocument.Save(Path.Combine(target, Path.GetFileName(info.DisseminateFileName)));
					}
					File.Copy(source, Path.Combine(target, name), true);
					foreach (WebtEdmsReferenceMapperVO reference in domainFile.WebtEdmsReferenceMapperList)
						File.AppendAllText(Path.Combine(store, "register.log"), string.Join("\t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
							folder, project.ProjectID, domainFile.DomainID, domainFile.DomainVersion, name, reference.EdmsDocumentName, reference.EdmsFileReference) + Environment.NewLine);
				}
		}
	}
}
