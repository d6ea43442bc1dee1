/*
 * Holds one dissemination request: the sender, the ProjectInfoVO list, the dissemination file name
 * with its derived XML namespace and file info, and an optional XmlDocument. Setting
 * DisseminateFileName fills in the namespace and file info from it. AddProjectInfo appends
 * projects while skipping duplicate object IDs.
 */
using System;
using System.Threading;
using System.Xml;
using System.Collections;

using Common.ObjectHelper;
using Common.FileHelper;
using Common.StringHelper;
using Common.ExceptionHelper;
using XmlManipulationHelper;

namespace DisseminateValidationManager.ValueObjects
{
	[Serializable]
	public class DisseminationProtocolVO : AbstractDisseminateValueObject
	{
		private PersonInfoVO senderInfo = new PersonInfoVO();
		private ArrayList projectList = new ArrayList(255);
		private string disseminateFileName = string.Empty;
		private string namespaceURI = string.Empty;
		private XmlDocument dissemDoc = null;
		private FileInfoVO disseminateFileInfo = new FileInfoVO();
	
		public DisseminationProtocolVO() : base()
		{
		}

		/// <summary>
		/// The sender and project list are kept by reference, so the caller's later changes show
		/// here, and Dispose clears that same project list. The file name goes straight to the
		/// field, so the namespace and file info are not derived the way the DisseminateFileName
		/// setter derives them.
		/// </summary>
		public DisseminationProtocolVO(string disseminateFileName, 
			                           PersonInfoVO sender, 
			                           ArrayList projects) : this()
		{
			this.senderInfo = sender;
			this.projectList = projects;
			this.disseminateFileName = disseminateFileName;
			SetVODirtyStatus();
		}

		public PersonInfoVO Sender
		{
			get { return senderInfo; }
			set 
			{ 
				using (TimedLock.Lock(this.lockObj))
				{
					senderInfo = value; 
					SetVODirtyStatus();
				}
			}
		}
	
		public ArrayList ProjectList
		{
			get { return projectList; }
			set 
			{ 
				using (TimedLock.Lock(this.lockObj))
				{
					projectList = value;
					SetVODirtyStatus();
				}
			}
		}

		public string DisseminateFileName
		{
			get { return disseminateFileName; }
			set 
			{ 
				using (TimedLock.Lock(this.lockObj))
				{
					disseminateFileName = value;
					// XmlDomainDataHelper derives the namespace from the full value, while the
					// file info keeps only what FileTool extracts as the file name. The signed and
					// encrypted flags are reset to false for each new file.
					DisseminateXmlNamespaceURI = XmlDomainDataHelper.GetNamespaceFromDomainDataFile(disseminateFileName);
					this.disseminateFileInfo.FileName = FileTool.ExtractFileNameFromPathFile(value);
					this.disseminateFileInfo.IsDigitalSigned = false;
					this.disseminateFileInfo.IsEncrypted = false;
					SetVODirtyStatus();
				}
			}
		}

		public string DisseminateXmlNamespaceURI
		{
			get { return namespaceURI; }
			set 
			{ 
				using (TimedLock.Lock(this.lockObj))
				{
					namespaceURI = value; 
					SetVODirtyStatus();
				}
			}
		}

		public FileInfoVO DisseminateFileInfoVO
		{
			get { return this.disseminateFileInfo; }
			set 
			{ 
				using (TimedLock.Lock(this.lockObj))
				{
					this.disseminateFileInfo = value; 
					SetVODirtyStatus();
				}
			}
		}

		public XmlDocument DisseminationXmlDocument
		{
			get { return dissemDoc; }
			set 
			{
				using (TimedLock.Lock(this.lockObj))
				{
					dissemDoc = value;
					SetVODirtyStatus();
				}
			}
		}

		/// <summary>
		/// Ignored when the project or the list is null. A project is skipped when one with the
		/// same ObjectID, compared case-insensitively, is already present. Each instance generates
		/// its own ObjectID, so two separately built projects with equal data are both added.
		/// </summary>
		public void AddProjectInfo(ProjectInfoVO project)
		{
			if( project != null && projectList != null )
			{
				bool bFlag = true;

				foreach(ProjectInfoVO proVO in this.projectList)
				{
					if( string.Compare(proVO.ObjectID, project.ObjectID, true) == 0 ) 
					{
						bFlag = false;
						break;
					}
				}

				if( bFlag ) 
				{
					using (TimedLock.Lock(this.lockObj))
					{
						this.projectList.Add(project);
						SetVODirtyStatus();
					}
				}
			}
		}

		public bool HasProjectInfo
		{
			get
			{
				return projectList != null && projectList.Count > 0;
			}
		}

		#region IDisposable thing
		/// <summary>
		/// Clears the project list in place before dropping it, which also empties it for any
		/// caller still holding it; the XmlDocument is only dereferenced.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try 
			{
				if (!disposedValue) 
				{
					if (disposing) 
					{
						if (this.projectList != null)
						{
							this.projectList.Clear();
							this.projectList = null;
						}

                        if (this.dissemDoc != null)
                        {
                            this.dissemDoc = null;
                        }
					}
				}
			}
			catch 
			{ }
			finally 
			{
				base.Dispose(disposing);
			}
		}
		#endregion
	}
}
