/*
 * Converts attachment images between the XML data file and files on disk, in both directions, and
 * rewrites the XML file in place. DecodeImageFile takes the base64 text from each AttachmentImage
 * node, writes the bytes to a uniquely named file in a new subfolder of the output directory, and
 * replaces the node text with that file's path. EncodeImageFile does the reverse: it reads each
 * path and replaces it with the file's base64 text. PDFLibHelper calls the decode step after
 * exporting form data and the encode step before importing it. Errors from parsing, decoding and
 * file access propagate to the caller.
 */
using System;
using System.IO;
using Microsoft.VisualBasic;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using Microsoft.VisualBasic.CompilerServices;

namespace PDFLib
{

    /// <summary>
    /// Holds no state between calls. Each method loads, edits and saves the XML file itself, so a
    /// new instance can be created for each use, as PDFLibHelper does.
    /// </summary>
    public class CodeBase64
    {

        //Static Image Node and Name

        private const string XML_IMAGE_NODE_NAME = "//AttachmentImage";
        /// <summary>
        /// XPath expressions that start with // match these elements at any depth. Image and
        /// extension nodes are paired by their position in document order.
        /// </summary>
        private const string XML_IMAGE_EXT_NODE_NAME = "//AttachmentExt";
        /// <summary>
        /// Output directory used by the two-argument DecodeImageFile overload.
        /// </summary>
        private const string DEFAULT_IMAGE_DIRECTORY = "C:\\EVNEVIA\\DS";
        private const string DATE_TIME_STRING_FORMAT = "yyyyMMddHHmmssffffff";


        public CodeBase64() : base() { }

        /// <summary>
        /// Decodes each non-empty AttachmentImage node and saves the updated XML back over
        /// sDataFile, returning true once it is saved. Node i takes its extension from the i-th
        /// AttachmentExt node, so the two lists must line up. An invalid base64 value throws
        /// FormatException and stops processing before the save, which leaves the file unchanged.
        /// </summary>
        public bool DecodeImageFile(string sPdfFile, string sDataFile, string outputDir)
        {
            bool ret = false;
            XmlDocument xDoc = new XmlDocument();

            try
            {
                // Setting XmlResolver to null keeps Load from fetching external resources, such as
                // a DTD that the file references.
                xDoc.XmlResolver = null;
                xDoc.Load(sDataFile);
                XmlElement xDocRoot = xDoc.DocumentElement;

                XmlNodeList xImageNodeList = xDocRoot.SelectNodes(XML_IMAGE_NODE_NAME);
                XmlNodeList xImageExtNodeList = xDocRoot.SelectNodes(XML_IMAGE_EXT_NODE_NAME);

                long i;

                XmlNode xImageNode = null;
                XmlNode xImageExtNode = null;
                string sFileBase64;
                string sFileExt;

                string sImageFile;
                byte[] bImageFile;

                object objSavePath = outputDir;
                // The unique subfolder is created only when at least one image node exists. A file
                // without images creates no folder, and objSavePath stays as outputDir.
                if (xImageNodeList != null && xImageNodeList.Count > 0)
                {
                  
                     objSavePath = Common.DirectoryHelper.DirectoryTool.CreateUniqueSubfolder(outputDir, string.Empty).FullName;
                  
                }


                // With a Count of 3 the loop runs for i = 0, 1 and 2. With a Count of 0 the bound
                // is -1 and the body never runs.
                for (i = 0; i <= xImageNodeList.Count - 1; i++)
                {
                    xImageNode = xImageNodeList.Item((int)i);
                    xImageExtNode = xImageExtNodeList.Item((int)i);

                    sFileBase64 = xImageNode.InnerText;
                    sFileExt = xImageExtNode.InnerText;

                    if (!(Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(sFileBase64)))
                    {
                        string sFileSource = string.Empty;
                        sImageFile = string.Empty;
                        bImageFile = null;
                        try
                        {
                            // For example, 8 base64 characters without padding decode to 6 bytes.
                            bImageFile = Convert.FromBase64String(sFileBase64);
                        }
                        catch (Exception ex1)
                        {
                            throw;
                        }

                        // Zero decoded bytes write no file. sImageFile stays empty, so the node
                        // text is cleared below.
                        if (bImageFile != null && bImageFile.Length > 0)
                        {
                           
                            // Makes sure the subfolder exists before a unique file name with the
                            // given extension is chosen inside it.
                            Common.DirectoryHelper.DirectoryTool.CreateDirectory(Conversions.ToString(objSavePath));

                            sImageFile = Common.FileHelper.FileTool.GetUniqueFileName(Conversions.ToString(objSavePath), string.Empty, sFileExt);
                            Common.FileHelper.FileTool.WriteBinaryDataToFile(sImageFile, bImageFile);
                        }

                        // The node now holds the path of the written file instead of the base64
                        // payload.
                        xImageNode.InnerText = sImageFile;
                    }
                }

                // Overwrites the source XML, so callers find the decoded paths in sDataFile
                // itself.
                xDoc.Save(sDataFile);
                xDoc = null;
                ret = true;
                return ret;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                if (xDoc != null)
                    xDoc = null;
            }
        }

        /// <summary>
        /// Decode base64-ed images in XML data file to files in the default image directory
        /// </summary>
        /// <param name="sPdfFile">Abosulate Path of Pdf File</param>        
        /// <param name="sDataFile">XML data file to be decoded</param>
        /// <returns>True if decoded successfully</returns>
        /// <remarks></remarks>
        public bool DecodeImageFile(string sPdfFile, string sDataFile)
        {
            // Delegates with the default image directory as the parent of the new subfolder.
            return DecodeImageFile(sPdfFile, sDataFile, DEFAULT_IMAGE_DIRECTORY);
        }

        /// <summary>
        /// Encode image files referenced in XML data file to base64-ed text
        /// </summary>
        /// <param name="sPdfFile">Path of destination PDF file</param>
        /// <param name="sDataFile">XML data file to be encoded</param>
        /// <param name="sSavePdfFile"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool EncodeImageFile(string sPdfFile, string sDataFile, string sSavePdfFile)
        {
            bool ret = false;
            string sFile;
            string sFileBase64 = string.Empty;
            XmlDocument xDoc = null;

            try
            {
                xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.Load(sDataFile);

                XmlElement xDocRoot = xDoc.DocumentElement;

                XmlNodeList xImageNodeList = xDocRoot.SelectNodes(XML_IMAGE_NODE_NAME);

                XmlNode xImageNode = null;

                long i;

                byte[] bFileContent;

                // Each non-empty node text is treated as a file path, and the file's bytes replace
                // the path as base64 text. Empty nodes, and files that read back as empty, keep
                // their original text.
                for (i = 0; i <= xImageNodeList.Count - 1; i++)
                {
                    xImageNode = xImageNodeList.Item((int)i);
                    sFile = xImageNode.InnerText;

                    if (!(Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(sFile)))
                    {
                        bFileContent = Common.FileHelper.FileTool.ReadFileContentToByteArray(sFile);

                        if (bFileContent != null && bFileContent.Length > 0)
                        {
                            sFileBase64 = System.Convert.ToBase64String(bFileContent);
                            xImageNode.InnerText = sFileBase64;
                        }
                    }
                }

                // Saves over sDataFile, so the data file handed to the import carries the image
                // data inline.
                xDoc.Save(sDataFile);
                xDoc = null;
                ret = true;
                return ret;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                if (xDoc != null)
                    xDoc = null;
            }
        }

    }
}
