using System;
using System.Collections;

using Evnevia.ValueObjects;

namespace DisseminateValidationManager
{
    namespace ValueObjects
    {
        /// <summary>
        /// Date created: 13/10/2009<br/>
        /// Date lastmodified: 23/10/2009<br/>
        /// This value object contains the dissemination protocol information
        /// such as publication types, sender info, project info...
        /// </summary>
        public sealed class DisseminationProtocolVO
        {
            public PersonInfoVO Sender { get; set; }
            public ArrayList ProjectList { get; set; }

            /// <summary>
            /// The xml document containing the dissemination xml here!!
            /// </summary>
            public System.Xml.XmlDocument DisseminationXmlDocument { get; set; }

            /// <summary>
            /// The namespace URI...
            /// </summary>
            public string DisseminateXmlNamespaceURI { get; set; }

            /// <summary>
            /// Date created: 13/10/2009<br/>
            /// Date lastmodified: 23/10/2009, 23/9/2011<br/>
            /// Consturctor of this class...
            /// </summary>
            public DisseminationProtocolVO()
            {
                // Sender stays null until GetDisseminationSenderInfo fills it, so code using a VO
                // built directly must check for null.
                this.Sender = null;
                // ProjectList starts empty, not null, so it can be enumerated before any parsing.
                this.ProjectList = new ArrayList(255);
            }
        }

        /// <summary>
        /// Date created: 13/10/2009<br/>
        /// Date last modified: 13/10/2009<br/>
        /// This value object contains involved project infomation.
        ///
        /// Foe example,
        /// <Project>
        /// <ProjectID>TestProject09102009</ProjectID>
        /// <ProjectName>Test Project 10 October 2009</ProjectName>
        /// <Files>
        /// <WDD>
        /// <File>
        /// <DomainID>TestDomain01</DomainID>
        /// <DomainVersion>0.1</DomainVersion>
        /// <FileIsEncrypted>false</FileIsEncrypted>
        /// <FileIsDigitalSigned>false</FileIsDigitalSigned>
        /// <DataFileName>TestDomain09102009.wdd</DataFileName>
        /// </File>
        /// </WDD>
        /// </Files>
        /// <Recipients>
        /// <Recipient>
        /// <Organization>Test Org</Organization>
        /// </Recipient>
        /// </Recipients>
        /// </Project>
        /// </summary>
        public sealed class ProjectInfoVO
        {
            /// <summary>
            /// Type string. The Project ID.
            /// </summary>
            public string ProjectID { get; set; }

            /// <summary>
            /// Type string. The project name.
            /// </summary>
            public string ProjectName { get; set; }

            /// <summary>
            /// Type ArrayList. The ArrayList containing DomainDataFileVO.
            /// </summary>
            public ArrayList ProjectDomainFiles { get; set; }

            /// <summary>
            /// Type ArrayList. The ArrayList containg RecipientInfoVO for this project.
            /// </summary>
            public ArrayList ProjectRecipientList { get; set; }

            /// <summary>
            /// Date created: 13/10/2009<br/>
            /// Date last modified: 13/10/2009<br/>
            /// Constructor of this class
            /// </summary>
            public ProjectInfoVO()
            {
                // The id starts empty, not null. The parser later tests it with IsNullString, so
                // an empty id still counts as present there.
                this.ProjectID = string.Empty;
                this.ProjectName = string.Empty;
                this.ProjectDomainFiles = new ArrayList(255);
                this.ProjectRecipientList = new ArrayList(255);
            }

            /// <summary>
            /// Date created: 23/10/2009<br/>
            /// Date last modified: 23/10/2009<br/>
            /// This method is to add a DomainDataFileVO into the arraylist.
            /// </summary>
            /// <param name="ddfVO"></param>
            public void AddProjectDomainFile(DomainDataFileVO ddfVO)
            {
                // The list is recreated here because its public setter may have set it to null.
                if (this.ProjectDomainFiles == null) this.ProjectDomainFiles = new ArrayList(255);
                if (ddfVO != null) this.ProjectDomainFiles.Add(ddfVO);
            }

            /// <summary>
            /// Date created: 27/11/2009<br/>
            /// Date last modified: 27/11/2009<br/>
            /// This method adds a RecipientInfoVO into the array list.
            /// </summary>
            /// <param name="rVO">Type RecipientInfoVO</param>
            public void AddRecipientInfo(RecipientInfoVO rVO)
            {
                // check if empty or not, if yes then initialize them
                if (this.ProjectRecipientList == null) this.ProjectRecipientList = new ArrayList(255);
                if (rVO != null) this.ProjectRecipientList.Add(rVO);
            }
        }

        /// <summary>
        /// Date created: 13/10/2009<br/>
        /// Date last modified: 13/10/2009<br/>
        /// This value object contains recipient's name, organization, email, etc
        ///
        /// For example, following XML data portion is mapped to the value object...
        /// <Recipient>
        /// <Organization>Test Org</Organization>
        /// </Recipient>
        /// </summary>
        public sealed class RecipientInfoVO
        {
            /// <summary>
            /// Type string. The person's name
            /// </summary>
            public string PersonName { get; set; }

            /// <summary>
            /// Type string. The person's email address
            /// </summary>
            public string PersonEmail { get; set; }

            /// <summary>
            /// Type string. The person's organization name.
            /// </summary>
            public string Organization { get; set; }

            /// <summary>
            /// Type string. The phone number of this person.
            /// </summary>
            public string PhoneNo { get; set; }

            /// <summary>
            /// Type string. The fax number of this person.
            /// </summary>
            public string FaxNo { get; set; }
        }

        /// <summary>
        /// Date created: 13/10/2009<br/>
        /// Date last modified: 23/10/2009<br/>
        /// This value object contains the domain data file (WDD or UDD) info.
        /// For example,
        /// <DomainID>TestDomain01</DomainID>
        /// <DomainVersion>0.1</DomainVersion>
        /// <FileIsEncrypted>false</FileIsEncrypted>
        /// <FileIsDigitalSigned>false</FileIsDigitalSigned>
        /// <DataFileName>TestDomain09102009.wdd</DataFileName>
        /// </summary>
        public sealed class DomainDataFileVO
        {
            /// <summary>
            /// Type DomainDataFileType.
            /// </summary>
            public DomainDataFileType DomainDataFileType { get; set; }

            /// <summary>
            /// Type string. The domain ID value.
            /// </summary>
            public string DomainID { get; set; }

            /// <summary>
            /// Type string. The domain version value.
            /// </summary>
            public string DomainVersion { get; set; }

            /// <summary>
            /// Type FileInfoVO. The file name, encrypted status, digital signed status of the domain data.
            /// </summary>
            public FileInfoVO DomainDataFile { get; set; }

            /// <summary>
            /// Type ArrayList. It contains attachment files.
            /// </summary>
            public ArrayList Attachments { get; set; }

            /// <summary>
            /// This is looks necessary if the user design something
            /// wrongly in UDD dissemination protocol.
            /// Type ArrayList containing SchemaFileInfoVO.
            /// </summary>
            public ArrayList SchemaFileList { get; set; }

            /// <summary>
            /// Date created: 13/10/2009<br/>
            /// Date last modified: 23/10/2009<br/>
            /// Constructor of thsi class
            /// </summary>
            public DomainDataFileVO()
            {
                this.DomainDataFileType = DomainDataFileType.Nil;
                this.DomainID = string.Empty;
                this.DomainVersion = string.Empty;
                // DomainDataFile is created up front so the parser can set its fields without a
                // null check. IsEmptyFileName is then true until a DataFileName is read.
                this.DomainDataFile = new FileInfoVO();
                // Attachments is replaced wholesale when an AttachmentFiles element is parsed. A
                // second such element overwrites the first.
                this.Attachments = new ArrayList(255);
                this.SchemaFileList = new ArrayList(255);
            }
        }

        /// <summary>
        /// Summary description for SchemaFileInfoVO.
        /// </summary>
        public sealed class SchemaFileInfoVO
        {
            /// <summary>
            /// Type FileInfoVO.
            /// </summary>
            public FileInfoVO SchemaFileVO { get; set; }
            /// <summary>
            /// This is filled from CodelistFileName. The constructor always creates it, so it is
            /// never null even when that element is absent.
            /// </summary>
            public FileInfoVO SchemaCodeListFileVO { get; set; }

            /// <summary>
            /// Date created: 13/10/2009<br/>
            /// Date last modified: 13/10/2009<br/>
            /// Constructor of thsi class
            /// </summary>
            public SchemaFileInfoVO()
            {
                // Both file objects exist from construction, so the parser can assign FileName
                // directly.
                this.SchemaFileVO = new FileInfoVO();
                this.SchemaCodeListFileVO = new FileInfoVO();
            }
        }
    }
}
