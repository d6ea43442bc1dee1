using System;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using System.Collections;

namespace DisseminateValidationManager
{
    using Common;
    using XmlManipulationHelper;
    using DisseminateValidationManager.ValueObjects;

    /// <summary>
    /// This package contains the Common Dissemination Validation Manager API
    /// library which are developed mainly to execute the validation
    /// procedures for:<br/>
    /// 1) dissemination protocol data, attachment files and domain data;<br/>
    /// 2) conversion tool source file and its attachment file, if it has;<br/>
    /// 3) Schema and CodeList update tool source xml, excel file, and its
    /// attachment file, if it has.<br/>
    /// In addition, there are other supporting helper classes provided to
    /// perform EVNEVIA packaging, EVNEVIA file decryption, EVNEVIA file signature
    /// signing, EVNEVIA file signature checking and SDCT add-in lookup table mappings.
    ///
    /// Dissemination Data Helper is a helper class for processing the dissemination
    /// data contained in the EVNEVIA dissemination protocol. Data includes sender
    /// information, recipient list, domain data information (filename,
    /// encryption and digital signature status), project ID and name.
    /// </summary>
    public sealed class DisseminationProtocolDataHelper
    {
        /// <summary>
        /// This lock object is never taken in the code shown. Every method here is static and
        /// builds only local state.
        /// </summary>
        private static readonly object lockObj = new object();
        private static readonly log4net.ILog iLog = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The private constructor stops instances from being made. All members are static.
        /// </summary>
        private DisseminationProtocolDataHelper() { }

        /// <summary>
        /// Builds an XPath string literal holding the given value.
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            // A null id is turned into the empty literal ''. The query then runs and matches
            // nothing instead of throwing.
            if (value == null) value = string.Empty;
            // Single quotes are tried first. A value with no apostrophe can be wrapped in them as
            // is, so abc becomes 'abc'.
            if (value.IndexOf('\'') < 0) return "'" + value + "'";
            // The value holds an apostrophe but no double quote, so wrapping it in double quotes
            // keeps it a single literal.
            if (value.IndexOf('"') < 0) return "\"" + value + "\"";
            // Both quote kinds are present, so the value is split at each apostrophe and rebuilt
            // with concat. For example, a'b"c becomes concat('a',"'",'b"c'), which XPath evaluates
            // back to a'b"c.
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        /// <summary>
        /// Date created: 27/2/2007<br/>
        /// Date last modified: 3/1/2008, 13/5/2016<br/>
        /// The method to find the dissemination sender information from the
        /// dissemination xml document object.
        /// </summary>
        /// <param name="xDoc">Type XmlDocument for the dissemination xml document object.</param>
        /// <param name="nsPrefix">Type string for the namespace prefix for the dissemination protocol data</param>
        /// <param name="nsURI">Type string for the namespace URI for the dissemination protocol data.</param>
        /// <returns>Type PersonInfoVO. The newly created PersonInfoVO for
        /// storing this dissemination sender information</returns>
        public static PersonInfoVO GetDisseminationSenderInfo(XmlDocument xDoc, string nsPrefix, string nsURI)
        {
            PersonInfoVO senderInfo = new PersonInfoVO();
            XmlNode xNode = null;

            // parsing for the information
            xNode = GetDisseminationSenderName(xDoc, nsPrefix, nsURI);
            // The name must be non-empty, while the other fields below are only checked for null.
            // An empty Name element therefore yields a validation error, but an empty EmailAddress
            // does not.
            if (xNode != null && !StringHelper.CheckNullEmptyString.IsNullEmptyString(xNode.InnerText))
                senderInfo.PersonName = xNode.InnerText;
            else
                senderInfo.AddValidationError(ValidationErrorType.ValidationError, GlobalVars.InvalidSenderNameMsg);

            // A missing email node is also recorded as an error on the returned object rather than
            // thrown. Callers must inspect the validation errors, because the object is always
            // returned.
            xNode = GetDisseminationSenderEmail(xDoc, nsPrefix, nsURI);
            if (xNode != null && !StringHelper.CheckNullEmptyString.IsNullString(xNode.InnerText))
                senderInfo.PersonEmail = xNode.InnerText;
            else
                senderInfo.AddValidationError(ValidationErrorType.ValidationError, GlobalVars.InvalidSenderEmailAddressMsg);

            // Organization, telephone and fax are optional. When they are absent no error is added
            // and the properties keep their default values.
            xNode = GetDisseminationSenderOrganization(xDoc, nsPrefix, nsURI);
            if (xNode != null && !StringHelper.CheckNullEmptyString.IsNullString(xNode.InnerText))
                senderInfo.Organization = xNode.InnerText;

            xNode = GetDisseminationSenderTelephone(xDoc, nsPrefix, nsURI);
            if (xNode != null && !StringHelper.CheckNullEmptyString.IsNullString(xNode.InnerText))
                senderInfo.PhoneNo = xNode.InnerText;

            xNode = GetDisseminationSenderFascimile(xDoc, nsPrefix, nsURI);
            if (xNode != null && !StringHelper.CheckNullEmptyString.IsNullString(xNode.InnerText))
                senderInfo.FaxNo = xNode.InnerText;

            return senderInfo;
        }

        /// <summary>
        /// Date created: 25/8/2009<br/>
        /// Date last modified: 26/8/2009<br/>
        /// This method gets the Name node of the sender in the dissemination protocol xml string.
        /// </summary>
        /// <param name="xDoc">Type XmlDocument. The xml document of dissemination protocol data in which we can query from it.</param>
        /// <param name="nsPrefix">Type string. The namespace prefix of the dissemination protocol data</param>
        /// <param name="nsURI">Type string. The namespace URI of the dissemination protocol data</param>
        /// <returns></returns>
        public static XmlNode GetDisseminationSenderName(XmlDocument xDoc, string nsPrefix, string nsURI)
        {
            XmlNode disseminationNode = null;
            // make sure the data passed in are all valid
            if (xDoc != null && !StringHelper.CheckNullEmptyString.IsNullString(nsPrefix) &&
                !StringHelper.CheckNullEmptyString.IsNullString(nsURI))
            {
                // xpath to find Name tag under Sender tag under Dissemination root element
                string xpath = string.Format("//{0}:Dissemination/{0}:Sender/{0}:Name", nsPrefix);
                // The search starts with // so Dissemination can sit at any depth. The helper
                // returns only the first match, so any later Sender/Name elements are ignored.
                disseminationNode = GetDisseminationDataSingleNode(xDoc, nsPrefix, nsURI, xpath);
            }
            return disseminationNode;
        }

        /// <summary>
        /// Date created: 25/8/2009<br/>
        /// Date last modified: 26/8/2009<br/>
        /// This method gets the Email node of the sender in the dissemination protocol xml string.
        /// </summary>
        /// <param name="xDoc">Type XmlDocument. The xml document of dissemination protocol data in which we can query from it.</param>
        /// <param name="nsPrefix">Type string. The namespace prefix of the dissemination protocol data</param>
        /// <param name="nsURI">Type string. The namespace URI of the dissemination protocol data</param>
        /// <returns></returns>
        public static XmlNode GetDisseminationSenderEmail(XmlDocument xDoc, string nsPrefix, string nsURI)
        {
            XmlNode disseminationNode = null;
            // make sure the data passed in are all valid
            if (xDoc != null && !StringHelper.CheckNullEmptyString.IsNullString(nsPrefix) &&
                !StringHelper.CheckNullEmptyString.IsNullString(nsURI))
            {
                // xpath to find Email tag under Sender tag under Dissemination root element
                string xpath = string.Format("//{0}:Dissemination/{0}:Sender/{0}:EmailAddress", nsPrefix);
                disseminationNode = GetDisseminationDataSingleNode(xDoc, nsPrefix, nsURI, xpath);
            }
            return disseminationNode;
        }

        /// <summary>
        /// Date created: 25/8/2009<br/>
        /// Date last modified: 26/8/2009<br/>
        /// This method gets the Organization node of the sender in the dissemination protocol xml string.
        /// </summary>
        /// <param name="xDoc">Type XmlDocument. The xml document of dissemination protocol data in which we can query from it.</param>
        /// <param name="nsPrefix">Type string. The namespace prefix of the dissemination protocol data</param>
        /// <param name="nsURI">Type string. The namespace URI of the dissemination protocol data</param>
        /// <returns></returns>
        public static XmlNode GetDisseminationSenderOrganization(XmlDocument xDoc, string nsPrefix, string nsURI)
        {
            XmlNode disseminationNode = null;
            // make sure the data passed in are all valid
            if (xDoc != null && !StringHelper.CheckNullEmptyString.IsNullString(nsPrefix) &&
                !StringHelper.CheckNullEmptyString.IsNullString(nsURI))
            {
                // xpath to find Organization tag under Sender tag under Dissemination root element
                string xpath = string.Format("//{0}:Dissemination/{0}:Sender/{0}:Organization", nsPrefix);
                disseminationNode = GetDisseminationDataSingleNode(xDoc, nsPrefix, nsURI, xpath);
            }
            return disseminationNode;
        }

        /// <summary>
        /// Date created: 25/8/2009<br/>
        /// Date last modified: 26/8/2009<br/>
        /// This method gets the Telephone node of the sender in the dissemination protocol xml string.
        /// </summary>
        /// <param name="xDoc">Type XmlDocument. The xml document of dissemination protocol data in which we can query from it.</param>
        /// <param name="nsPrefix">Type string. The namespace prefix of the dissemination protocol data</param>
        /// <param name="nsURI">Type string. The namespace URI of the dissemination protocol data</param>
        /// <returns></returns>
        public static XmlNode GetDisseminationSenderTelephone(XmlDocument xDoc, string nsPrefix, string nsURI)
        {
            XmlNode disseminationNode = null;
            // make sure the data passed in are all valid
            if (xDoc != null && !StringHelper.CheckNullEmptyString.IsNullString(nsPrefix) &&
                !StringHelper.CheckNullEmptyString.IsNullString(nsURI))
            {
                // xpath to find Telephone tag under Sender tag under Dissemination root element
                string xpath = string.Format("//{0}:Dissemination/{0}:Sender/{0}:Telephone", nsPrefix);
                disseminationNode = GetDisseminationDataSingleNode(xDoc, nsPrefix, nsURI, xpath);
            }
            return disseminationNode;
        }

        /// <summary>
        /// Date created: 25/8/2009<br/>
        /// Date last modified: 26/8/2009<br/>
        /// This method gets the Facsimile node of the sender in the dissemination protocol xml string.
        /// </summary>
        /// <param name="xDoc">Type XmlDocument. The xml document of dissemination protocol data in which we can query from it.</param>
        /// <param name="nsPrefix">Type string. The namespace prefix of the dissemination protocol data</param>
        /// <param name="nsURI">Type string. The namespace URI of the dissemination protocol data</param>
        /// <returns></returns>
        public static XmlNode GetDisseminationSenderFascimile(XmlDocument xDoc, string nsPrefix, string nsURI)
        {
            XmlNode disseminationNode = null;
            // make sure the data passed in are all valid
            if (xDoc != null && !StringHelper.CheckNullEmptyString.IsNullString(nsPrefix) &&
                !StringHelper.CheckNullEmptyString.IsNullString(nsURI))
            {
                // xpath to find Facsimile tag under Sender tag under Dissemination root element
                string xpath = string.Format("//{0}:Dissemination/{0}:Sender/{0}:Facsimile", nsPrefix);
                disseminationNode = GetDisseminationDataSingleNode(xDoc, nsPrefix, nsURI, xpath);
            }
            return disseminationNode;
        }

        /// <summary>
        /// Date created: 25/8/2009<br/>
        /// Date last modified: 26/8/2009<br/>
        /// This method gets an single xml data node from the xml document.
        /// The search is based on the xpath.
        /// </summary>
        /// <param name="xDoc">Type XmlDocument. The xml document of dissemination protocol data in which we can query from it.</param>
        /// <param name="nsPrefix">Type string. The namespace prefix of the dissemination protocol data</param>
        /// <param name="nsURI">Type string. The namespace URI of the dissemination protocol data</param>
        /// <param name="xPath">Type string. The path to xml node</param>
        /// <returns></returns>
        public static XmlNode GetDisseminationDataSingleNode(XmlDocument xDoc,
                    string nsPrefix, string nsURI, string xPath)
        {
            XmlNode disseminationNode = null;

            // make sure the data passed in are all valid
            if (xDoc != null && !StringHelper.CheckNullEmptyString.IsNullString(nsPrefix) &&
                !StringHelper.CheckNullEmptyString.IsNullString(nsURI) &&
                !StringHelper.CheckNullEmptyString.IsNullString(xPath))
            {
                 // call xml manipulation helper lib to search the xml tree...
                disseminationNode = XPathSelectNodeHelper.XPathSelectSingleNode(xDoc, nsPrefix, nsURI, xPath);
            }
            return disseminationNode;
        }

        /// <summary>
        /// Date created: 13/10/2009<br/>
        /// Date last modified: 23/10/2009<br/>
        /// This method gets the dissemination protocol value object from the dissemination protocol xml document.
        /// </summary>
        /// <param name="xDoc">Type XmlDocument. The xml document of dissemination protocol data in which we can query from it.</param>
        /// <param name="nsPrefix">Type string. The namespace prefix of the dissemination protocol data</param>
        /// <param name="nsURI">Type string. The namespace URI of the dissemination protocol data</param>
        /// <returns></returns>
        public static DisseminationProtocolVO GetDisseminationProtocolVO(XmlDocument xDoc, string nsPrefix, string nsURI)
        {
            DisseminationProtocolVO newObj = new DisseminationProtocolVO();

            // The document and URI are stored on the value object so later validation steps can
            // query it again. The prefix is not stored, so those steps must supply their own.
            newObj.DisseminationXmlDocument = xDoc;
            newObj.DisseminateXmlNamespaceURI = nsURI;
            // The sender is parsed before the projects, but the two do not depend on each other. A
            // sender with errors does not stop project parsing.
            newObj.Sender = GetDisseminationSenderInfo(xDoc, nsPrefix, nsURI);
            newObj.ProjectList = GetDisseminationProtocolProjectList(xDoc, nsPrefix, nsURI);

            return newObj;
        }

        /// <summary>
        /// Date created: 13/10/2009<br/>
        /// Date last modified: 23/10/2009, 23/9/2011<br/>
        /// This method gets the project information from the dissemination protocol.
        /// It includes the project ID, name and ... information.
        /// </summary>
        /// <param name="xDoc">Type XmlDocument. The xml document of dissemination protocol data in which we can query from it.</param>
        /// <param name="nsPrefix">Type string. The namespace prefix of the dissemination protocol data</param>
        /// <param name="nsURI">Type string. The namespace URI of the dissemination protocol data</param>
        /// <returns></returns>
        public static ArrayList GetDisseminationProtocolProjectList(XmlDocument xDoc, string nsPrefix, string nsURI)
        {
            // The value 255 is only the starting capacity, not a limit. An ArrayList grows past it
            // when more items are added.
            ArrayList collections = new ArrayList(255);
            string xpath = string.Format("//{0}:Dissemination/{0}:Projects/{0}:Project", nsPrefix);

            // make sure the data passed in are all valid
            if (xDoc != null && !StringHelper.CheckNullEmptyString.IsNullString(nsPrefix) &&
                !StringHelper.CheckNullEmptyString.IsNullString(nsURI))
            {
                XmlNodeList xNodeList = XPathSelectNodeHelper.XPathSelectNodes(xDoc, nsPrefix, nsURI, xpath);
                if (xNodeList != null && xNodeList.Count > 0)
                {
                    ProjectInfoVO prjObj = null;
                    string prjID = null;
                    string prjName = null;

                    // loop to handle all project nodes...
                    foreach (XmlNode pNode in xNodeList)
                        if (pNode is XmlElement && string.Compare(pNode.Name, GlobalVars.UpperProject, true) == 0)
                        {
                            prjObj = new ProjectInfoVO();
                            prjID = string.Empty;
                            prjName = string.Empty;

                            GetProjectIDAndName(pNode, out prjID, out prjName);
                            prjObj.ProjectID = prjID;
                            prjObj.ProjectName = prjName;

                            // Files are only looked up when a ProjectID was found. They are
                            // selected by matching that ID, so projects that share an ID would
                            // merge each other's files.
                            if (!StringHelper.CheckNullEmptyString.IsNullString(prjObj.ProjectID))
                            {
                                // select the WDD file
                                GetDomainDataFiles(xDoc, nsPrefix, nsURI, DomainDataFileType.WDD, ref prjObj);
                                // select the UDD file
                                GetDomainDataFiles(xDoc, nsPrefix, nsURI, DomainDataFileType.UDD, ref prjObj);
                            }

                            // select the recipients..
                            GetProjectRecipientList(xDoc, nsPrefix, nsURI, ref prjObj);
                            // Every Project element is added, even one with no ID, files or
                            // recipients. The list count therefore equals the number of matching
                            // nodes.
                            collections.Add(prjObj);
                        }
                }
            }
            return collections;
        }

        /// <summary>
        /// Date created: 27/12/2007<br/>
        /// Date last modified: 3/1/2008, 23/9/2011<br/>
        /// This method gets the project recipient person list from the
        /// given dissemination xml document object.
        /// </summary>
        /// <param name="xDoc">Type XmlDocument containing the dissemination
        /// xml document object</param>
        /// <param name="nsPrefix">Type string for the namespace prefix for the dissemination protocol data</param>
        /// <param name="nsURI">Type string for the namespace URI for the dissemination protocol data.</param>
        /// <param name="projID">Type string for the project ID</param>
        /// <returns>Type ArrayList. The newly created ArrayList storing the
        /// project recipients</returns>
        public static ArrayList GetProjectRecipientList(XmlDocument xDoc,
                                                        string nsPrefix,
                                                        string nsURI,
                                                        string projID)
        {
            // create a arraylist to store the recipents
            ArrayList collections = new ArrayList(255);

            // make sure the data passed in are all valid
            if (xDoc != null && !StringHelper.CheckNullEmptyString.IsNullString(nsPrefix) &&
                !StringHelper.CheckNullEmptyString.IsNullString(nsURI) &&
                !StringHelper.CheckNullEmptyString.IsNullEmptyString(projID))
            {
                // xpath to find Recipient tag under Recipients tag under Dissemination root element
                // and make sure the project ID is the same
                string xpath = string.Format("//{0}:Dissemination/{0}:Projects/{0}:Project[./{0}:ProjectID={1}]/{0}:Recipients/{0}:Recipient",
                                            nsPrefix, ToXPathLiteral(projID));
                XmlNodeList xNodeList = XPathSelectNodeHelper.XPathSelectNodes(xDoc, nsPrefix, nsURI, xpath);
                if (xNodeList != null && xNodeList.Count > 0)
                {
                    // loop to handle all recipient nodes...
                    foreach (XmlNode rNode in xNodeList)
                        if (rNode is XmlElement && string.Compare(rNode.Name, GlobalVars.UpperRecipient, true) == 0
                            && rNode.HasChildNodes)
                        {
                            RecipientInfoVO rObj = GetRecipientInfoVO(rNode.ChildNodes);
                            if (rObj != null) collections.Add(rObj);
                        }
                }
            }
            return collections;
        }

        /// <summary>
        /// This overload adds recipients straight to pvObj.ProjectRecipientList and does not return
        /// a new list. A null pvObj makes it do nothing.
        /// </summary>
        public static void GetProjectRecipientList(XmlDocument xDoc,
                                                string nsPrefix,
                                                string nsURI,
                                                ref ProjectInfoVO pvObj)
        {
            // make sure the data passed in are all valid
            if (xDoc != null && !StringHelper.CheckNullEmptyString.IsNullString(nsPrefix) &&
                !StringHelper.CheckNullEmptyString.IsNullString(nsURI) && pvObj != null)
            {
                // xpath to find Recipient tag under Recipients tag under Dissemination root element
                // and make sure the project ID is the same
                string xpath = string.Format("//{0}:Dissemination/{0}:Projects/{0}:Project[./{0}:ProjectID={1}]/{0}:Recipients/{0}:Recipient",
                                            nsPrefix, ToXPathLiteral(pvObj.ProjectID));
                XmlNodeList xNodeList = XPathSelectNodeHelper.XPathSelectNodes(xDoc, nsPrefix, nsURI, xpath);
                if (xNodeList != null && xNodeList.Count > 0)
                {
                    // loop to handle all recipient nodes...
                    foreach (XmlNode rNode in xNodeList)
                        if (rNode is XmlElement && string.Compare(rNode.Name, GlobalVars.UpperRecipient, true) == 0
                            && rNode.HasChildNodes)
                        {
                            RecipientInfoVO rObj = GetRecipientInfoVO(rNode.ChildNodes);
                            // Recipients are appended, not replaced. Calling this twice for the
                            // same project adds every recipient twice.
                            if (rObj != null) pvObj.AddRecipientInfo(rObj);
                        }
                }
            }
        }

        /// <summary>
        /// Date created: 3/1/2008<br/>
        /// Date last modified: 3/1/2008<br/>
        /// The method to parse the XmlNodeList to return a valid PersonInfoVO object
        /// </summary>
        /// <param name="xList">Type XmlNodeList containing the dissemination
        /// xml document object</param>
        /// <returns>Type PersonInfoVO. The newly created PersonInfoVO for
        /// storing this dissemination sender information</returns>
        public static PersonInfoVO GetPersonInfoVO(XmlNodeList xList)
        {
            PersonInfoVO newObj = null;
            // Null or empty input returns null, not an empty object. A Recipient with only
            // whitespace text children still yields an object with every field null.
            if (xList != null && xList.Count > 0)
            {
                newObj = new PersonInfoVO();
                foreach (XmlNode xNode in xList)
                {
                    if (xNode is XmlElement)
                    {
                        // The element name is upper-cased and trimmed to match the GlobalVars
                        // constants. A prefixed name such as NS:NAME matches none of them and is
                        // silently ignored.
                        switch (xNode.Name.ToUpper().Trim())
                        {
                            case GlobalVars.UpperPersonName:
                                // If a child element appears more than once, the last one wins.
                                // Any missing child leaves its property null rather than empty.
                                newObj.PersonName = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                                break;
                            case GlobalVars.UpperEmailAddress:
                                newObj.PersonEmail = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                                break;
                            case GlobalVars.UpperOrganization:
                                newObj.Organization = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                                break;
                            case GlobalVars.UpperTelephone:
                                newObj.PhoneNo = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                                break;
                            case GlobalVars.UpperFacsimile:
                                newObj.FaxNo = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            return newObj;
        }

        /// <summary>
        /// Date created: 3/1/2008<br/>
        /// Date last modified: 3/1/2008<br/>
        /// The method to parse the XmlNodeList to return a valid RecipientInfoVO object
        /// </summary>
        /// <param name="xList">Type XmlNodeList containing the dissemination
        /// xml document object</param>
        /// <returns>Type RecipientInfoVO. The newly created RecipientInfoVO for
        /// storing this dissemination recipient.</returns>
        public static RecipientInfoVO GetRecipientInfoVO(XmlNodeList xList)
        {
            RecipientInfoVO newObj = null;
            // Null or empty input returns null. The callers only pass non-empty ChildNodes, so
            // null is only returned for direct calls.
            if (xList != null && xList.Count > 0)
            {
                newObj = new RecipientInfoVO();
                foreach (XmlNode xNode in xList)
                {
                    if (xNode is XmlElement)
                    {
                        switch (xNode.Name.ToUpper().Trim())
                        {
                            case GlobalVars.UpperPersonName:
                                newObj.PersonName = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                                break;
                            case GlobalVars.UpperEmailAddress:
                                newObj.PersonEmail = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                                break;
                            case GlobalVars.UpperOrganization:
                                newObj.Organization = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                                break;
                            case GlobalVars.UpperTelephone:
                                newObj.PhoneNo = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                                break;
                            case GlobalVars.UpperFacsimile:
                                newObj.FaxNo = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            return newObj;
        }

        /// <summary>
        /// Date created: 13/10/2009<br/>
        /// Date last modified: 23/10/2009, 23/9/2011<br/>
        /// This method gets the domain data file information from the dissemination protocol.
        /// It includes the domain ID, name and ... information.
        /// </summary>
        /// <param name="xDoc">Type XmlDocument. The xml document of dissemination protocol data in which we can query from it.</param>
        /// <param name="nsPrefix">Type string. The namespace prefix of the dissemination protocol data</param>
        /// <param name="nsURI">Type string. The namespace URI of the dissemination protocol data</param>
        /// <param name="ddType">Type DomainDataFileType.</param>
        /// <param name="prjObj">Type ProjectInfoVO. Contains the project info stores also the domain data file.</param>
        public static void GetDomainDataFiles(XmlDocument xDoc, string nsPrefix, string nsURI, DomainDataFileType ddType, ref ProjectInfoVO prjObj)
        {
            // make sure the data passed in are all valid
            if (xDoc != null && !StringHelper.CheckNullEmptyString.IsNullString(nsPrefix) &&
                !StringHelper.CheckNullEmptyString.IsNullString(nsURI) && prjObj != null)
            {
                string xpath = string.Empty;

                // Any type other than WDD, including Nil, takes the UDD path.
                if (ddType == DomainDataFileType.WDD)
                    // for WDD...
                    xpath = string.Format("//{0}:Dissemination/{0}:Projects/{0}:Project" +
                        "[./{0}:ProjectID={1}]/{0}:Files/{0}:WDD/{0}:File",
                        nsPrefix, ToXPathLiteral(prjObj.ProjectID));
                else
                    // for UDD...
                    xpath = string.Format("//{0}:Dissemination/{0}:Projects/{0}:Project" +
                        "[./{0}:ProjectID={1}]/{0}:Files/{0}:UDD/{0}:File",
                        nsPrefix, ToXPathLiteral(prjObj.ProjectID));

                XmlNodeList xNodeList = XPathSelectNodeHelper.XPathSelectNodes(xDoc, nsPrefix, nsURI, xpath);
                if (xNodeList != null && xNodeList.Count > 0)
                {
                    DomainDataFileVO ddObj = null;

                    // loop to handle all project nodes...
                    foreach (XmlNode pNode in xNodeList)
                        if (pNode is XmlElement && string.Compare(pNode.Name, GlobalVars.UpperFile, true) == 0
                            && pNode.HasChildNodes)
                        {
                            ddObj = GetDomainDataFileContent(ddType, pNode.ChildNodes, xDoc, nsPrefix, nsURI, prjObj.ProjectID);
                            // File entries with an empty DataFileName are dropped without any
                            // error. A File that only lists attachments therefore never reaches
                            // the project.
                            if (ddObj != null && !ddObj.DomainDataFile.IsEmptyFileName()) prjObj.AddProjectDomainFile(ddObj);
                        }
                }
            }
        }

        /// <summary>
        /// Date created: 13/10/2009<br/>
        /// Date last modified: 23/10/2009, 23/9/2011<br/>
        /// This method gets the domain data file (WDD or UDD) information from the dissemination protocol.
        /// </summary>
        /// <param name="ddType">Type DomainDataFileType.</param>
        /// <param name="xFCList">Type XmlNodeList. The file child node list.</param>
        /// <param name="xDoc">Type XmlDocument. The xml document of dissemination protocol data in which we can query from it.</param>
        /// <param name="nsPrefix">Type string. The namespace prefix of the dissemination protocol data</param>
        /// <param name="nsURI">Type string. The namespace URI of the dissemination protocol data</param>
        /// <param name="projectID">Type string.</param>
        /// <returns></returns>
        public static DomainDataFileVO GetDomainDataFileContent(DomainDataFileType ddType, XmlNodeList xFCList, XmlDocument xDoc, string nsPrefix, string nsURI, string projectID)
        {
            DomainDataFileVO newObj = null;
            if (xFCList != null && xFCList.Count > 0 && xDoc != null &&
                !StringHelper.CheckNullEmptyString.IsNullString(nsPrefix) &&
                !StringHelper.CheckNullEmptyString.IsNullEmptyString(nsURI))
            {
                newObj = new DomainDataFileVO();
                newObj.DomainDataFileType = ddType;
                foreach (XmlNode xNode in xFCList)
                {
                    // Unlike the other parsers, this switch does not check for XmlElement, but
                    // text and comment nodes have names like #text that never match a case.
                    switch (xNode.Name.ToUpper().Trim())
                    {
                        case GlobalVars.UpperDomainID:
                            newObj.DomainID = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                            break;
                        case GlobalVars.UpperDomainVersion:
                            newObj.DomainVersion = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                            break;
                        case GlobalVars.UpperFileIsEncrypted:
                            // The flag falls back to false when the text cannot be read as a
                            // boolean, as decided by IfNullBoolVal.
                            newObj.DomainDataFile.IsEncrypted = DetermineValueHelper.NullVal.IfNullBoolVal(xNode.InnerText, false);
                            break;
                        case GlobalVars.UpperFileIsDigitalSigned:
                            newObj.DomainDataFile.IsDigitalSigned = DetermineValueHelper.NullVal.IfNullBoolVal(xNode.InnerText, false);
                            break;
                        case GlobalVars.UpperDataFileName:
                            newObj.DomainDataFile.FileName = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                            break;
                        case GlobalVars.UpperAttachmentFiles:
                            newObj.Attachments = GetAttachmentFileInfoVOList(xNode.ChildNodes);
                            break;
                        default:
                            break;
                    }
                }

                // do further process for retrieving the schema and codelist file info only if the volume is UDD
                if (ddType == DomainDataFileType.UDD) newObj.SchemaFileList = GetSchemaFileInfoVOList(xDoc, nsPrefix, nsURI, projectID, newObj.DomainID, newObj.DomainVersion);
            }
            return newObj;
        }

        /// <summary>
        /// Date created: 4/9/2009<br/>
        /// Date last modified: 4/9/2009<br/>
        /// This method queries the child node of a project node for retrieving the project ID and project name
        /// </summary>
        /// <param name="parentParseNode">Type XmlNode. The xml node under the project node.</param>
        /// <param name="projectID">Type string.</param>
        /// <param name="projectName">Type string.</param>
        public static void GetProjectIDAndName(XmlNode parentParseNode, out string projectID, out string projectName)
        {
            // Both outputs start as empty strings, so callers get empty rather than null when the
            // node or child is missing.
            projectID = string.Empty;
            projectName = string.Empty;
            if (parentParseNode != null && parentParseNode.HasChildNodes)
            {
                foreach (XmlNode xNode in parentParseNode.ChildNodes)
                {
                    switch (xNode.Name.ToUpper().Trim())
                    {
                        case GlobalVars.UpperProjectID:
                            projectID = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                            break;
                        case GlobalVars.UpperProjectName:
                            projectName = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Get the ArrayList containing the SchemaFileInfoVO.
        /// </summary>
        /// <param name="xDoc">Type XmlDocument. The xml document of dissemination protocol data in which we can query from it.</param>
        /// <param name="nsPrefix">Type string. The namespace prefix of the dissemination protocol data</param>
        /// <param name="nsURI">Type string. The namespace URI of the dissemination protocol data</param>
        /// <param name="projectID">Type string.</param>
        /// <param name="domainID">Type string.</param>
        /// <param name="domainVersion">Type string.</param>
        /// <returns></returns>
        public static ArrayList GetSchemaFileInfoVOList(XmlDocument xDoc, string nsPrefix, string nsURI, string projectID, string domainID, string domainVersion)
        {
            ArrayList collections = new ArrayList(255);
            if (xDoc != null && !StringHelper.CheckNullEmptyString.IsNullString(nsPrefix) &&
                !StringHelper.CheckNullEmptyString.IsNullString(nsURI))
            {
                // SchemaInfo is matched on both DomainID and DomainVersion. A version written as
                // 0.10 does not match 0.1, because the comparison is by string.
                string xpath = string.Format("//{0}:Dissemination/{0}:Projects/{0}:Project" +
                     "[./{0}:ProjectID={1}]/{0}:Files/{0}:UDDSchema/{0}:SchemaInfo" +
                     "[./{0}:DomainID={2} and ./{0}:DomainVersion={3}]/{0}:SchemaFiles/{0}:SchemaFile", nsPrefix,
                     ToXPathLiteral(projectID), ToXPathLiteral(domainID), ToXPathLiteral(domainVersion));
                XmlNodeList xNodeList = XPathSelectNodeHelper.XPathSelectNodes(xDoc, nsPrefix, nsURI, xpath);
                if (xNodeList != null && xNodeList.Count > 0)
                {
                    SchemaFileInfoVO sfObj;
                    foreach (XmlNode parentNode in xNodeList)
                        if (parentNode is XmlElement && string.Compare(parentNode.Name, GlobalVars.UpperSchemaFile, true) == 0)
                        {
                            sfObj = new SchemaFileInfoVO();
                            foreach (XmlNode xNode in parentNode.ChildNodes)
                            {
                                switch (xNode.Name.ToUpper().Trim())
                                {
                                    case GlobalVars.UpperSchemaFileName:
                                        sfObj.SchemaFileVO.FileName = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                                        break;
                                    case GlobalVars.UpperCodelistFileName:
                                        sfObj.SchemaCodeListFileVO.FileName = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            // A SchemaFile with neither child is still added, with both file names
                            // left at their defaults.
                            collections.Add(sfObj);
                        }
                }
            }
            return collections;
        }

        /// <summary>
        /// Date created: 13/10/2009<br/>
        /// Date last modified: 23/10/2009<br/>
        /// Get the FileInfoVO.
        /// </summary>
        /// <param name="parentParseNode">Type XmlNode. The parent xml node.</param>
        /// <returns></returns>
        public static FileInfoVO GetFileInfoVO(XmlNode parentParseNode)
        {
            FileInfoVO fvObj = null;

            // A node without children returns null, not an empty FileInfoVO.
            if (parentParseNode != null && parentParseNode.HasChildNodes)
            {
                fvObj = new FileInfoVO();

                foreach (XmlNode xNode in parentParseNode.ChildNodes)
                {
                    switch (xNode.Name.ToUpper().Trim())
                    {
                        case GlobalVars.UpperFileName:
                            fvObj.FileName = DetermineValueHelper.NullVal.IfNullStringVal(xNode.InnerText, string.Empty);
                            break;
                        case GlobalVars.UpperFileIsEncrypted:
                            fvObj.IsEncrypted = DetermineValueHelper.NullVal.IfNullBoolVal(xNode.InnerText, false);
                            break;
                        case GlobalVars.UpperFileIsDigitalSigned:
                            fvObj.IsDigitalSigned = DetermineValueHelper.NullVal.IfNullBoolVal(xNode.InnerText, false);
                            break;
                        default:
                            break;
                    }
                }
            }
            return fvObj;
        }

        /// <summary>
        /// Date created: 29/9/2009<br/>
        /// Date last modified: 23/10/2009<br/>
        /// This method gets the FileInfoVO (attachment file info) and stores into a ArrayList.
        /// </summary>
        /// <param name="xList">Type XmlNodeList. The XmlNodeList containing child nodes to be performed on.</param>
        /// <returns>Type ArrayList. The ArrayList containing FileInfoVO.</returns>
        public static ArrayList GetAttachmentFileInfoVOList(XmlNodeList xList)
        {
            ArrayList collections = new ArrayList(255);
            if (xList != null && xList.Count > 0)
            {
                FileInfoVO fiVO = null;
                foreach (XmlNode xNode in xList)
                    if (xNode is XmlElement && string.Compare(xNode.Name, GlobalVars.UpperAttachmentFile, true) == 0)
                    {
                        fiVO = GetFileInfoVO(xNode);
                        // Attachments without a FileName are skipped, so the list only holds named
                        // files.
                        if (fiVO != null && !fiVO.IsEmptyFileName()) collections.Add(fiVO);
                    }
            }
            return collections;
        }
    }
}
