/*
 * Finds the digital-signature folder named inside a Domain Data XML file and, along the way,
 * copies attachment files that sit next to that XML into the paths its nodes name. The file-path
 * overload loads the document with external resolution turned off. It then passes the document and
 * the file's own directory to the XmlDocument overload. That overload walks every AttachmentImage
 * element and then every AttachmentFileName element through TraverseXmlAttachementNodeList, which
 * copies missing files and reports a directory that contains the configured signature folder name.
 * The AttachmentImage result is preferred, and the AttachmentFileName result is used only when the
 * first walk found none.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using log4net;

namespace XmlManipulationHelper
{
    using Common.DirectoryHelper;
    using Common.FileHelper;
    using Common.ExceptionHelper;
    using Common.LoggerHelper;
    using Common.DetermineValueHelper;
    using Common.StringHelper;
    using Evnevia.AppSettingConfiguration;

    /// <summary>
    /// 處理 Domain Data XML 的簽章附件檔 DigitalSignature 檔類別
    /// </summary>
    public sealed class DomainDataAttachmentHelper
    {
        #region Declare Class Level Constants

        /// <summary>AttachmentImage 節點Name</summary>
        private const string XmlAttachmentImageTag = "AttachmentImage";

        /// <summary>AttachmentFileName 節點Name</summary>
        private const string XmlAttachmentFileNameTag = "AttachmentFileName";

        #endregion

        #region Declare Class Level Variables
        private static ILog iLog = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        #endregion

        #region Constructors 

        /// <summary>
        /// Private so the class is never instantiated; all members are static.
        /// </summary>
        private DomainDataAttachmentHelper()
        {
        }
        #endregion

        #region Public Methods

        #region GetDomainDataFileDSFolder

        /// <summary>
        /// 取得Domain Data XML File using Digital Signature 所指向的檔案目錄
        /// </summary>
        /// <param name="xmlDataFile">已完成數位簽署 XML格式檔案</param>
        /// <returns> Digital Signature Path </returns>
        public static string GetDomainDataFileDSFolder(string xmlDataFile)
        {
            string strRtnDSFolder = string.Empty;

            // A null, empty or missing path returns an empty string without reading anything.
            if (!CheckNullEmptyString.IsNullEmptyString(xmlDataFile)
                && File.Exists(xmlDataFile))
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.Load(xmlDataFile);

                // The XML file's own directory is the source folder, so attachments are looked up
                // next to the signed file.
                strRtnDSFolder = GetDomainDataFileDSFolder(xDoc,
                                                    FileTool.ExtractDirNameFromPathFile(xmlDataFile));

                xDoc = null;
            }

            return strRtnDSFolder;
        }

        /// <summary>
        /// 取得 XmlNodeList 的 AttachmentImage/AttachmentFileName 的數位簽章存取路徑
        /// </summary>
        /// <param name="xl">XmlNodeList</param>
        /// <param name="sourceFolder">指定來源的檔案存放目錄</param>
        /// <returns>數位簽署檔案存取目錄</returns>
        private static string TraverseXmlAttachementNodeList(XmlNodeList xl, string sourceFolder)
        {
            string rtnDSFolder = string.Empty;
            string anttacheDSName = GetDSFolder();
            string currentFolder = string.Empty;

            if (xl != null && xl.Count > 0)
            {
                // Files are looked for in sourceFolder when it exists, otherwise in the process
                // working directory.
                if (!CheckNullEmptyString.IsNullEmptyString(sourceFolder)
                    && Directory.Exists(sourceFolder))
                    currentFolder = sourceFolder;
                else
                    currentFolder = Directory.GetCurrentDirectory();

                foreach (XmlNode node in xl)
                {
                    string innerText = NullVal.IfNullStringVal(node.InnerText, string.Empty);
                    string dirNameFromInnerText = FileTool.ExtractDirNameFromPathFile(innerText);
                    string newFilePath = FileTool.FilePath(dirNameFromInnerText,
                                                           FileTool.ExtractFileNameFromPathFile(innerText));

                    // This is a case-insensitive substring test on the directory part. When
                    // several nodes match, the last one wins because each match overwrites
                    // rtnDSFolder.
                    if (dirNameFromInnerText.ToLower().IndexOf(anttacheDSName.ToLower()) >= 0)
                        rtnDSFolder = dirNameFromInnerText;

                    if (!CheckNullEmptyString.IsNullEmptyString(innerText))
                    {
                        // Only the file name from the node text is kept, so the source file is
                        // looked up directly in currentFolder whatever directory the text names.
                        string srcPicFile = FileTool.FilePath(currentFolder,
                                                            FileTool.ExtractFileNameFromPathFile(innerText));

                        // Copies only when the source exists and the target is absent, so an
                        // existing target is left as it is despite the overwrite flag; the target
                        // directory is created first.
                        if (File.Exists(srcPicFile) && !File.Exists(newFilePath))
                        {
                            DirectoryTool.CreateDirectory(dirNameFromInnerText);
                            File.Copy(srcPicFile, newFilePath, true);
                        }
                    }
                }
            }
            return rtnDSFolder;
        }

        /// <summary>
        /// 取得Domain Data XML File using Digital Signature 所指向的檔案目錄
        /// </summary>
        /// <param name="xDoc"></param>
        /// <param name="currentFolder"></param>
        /// <returns> Digital Signature Path </returns>
        public static string GetDomainDataFileDSFolder(XmlDocument xDoc, string currentFolder)
        {
            string dsDataFolder = string.Empty;

            if (xDoc != null &&
                !CheckNullEmptyString.IsNullEmptyString(currentFolder) &&
                Directory.Exists(currentFolder))
            {
                XmlNodeList xImgList = xDoc.GetElementsByTagName(XmlAttachmentImageTag);
                dsDataFolder = TraverseXmlAttachementNodeList(xImgList, currentFolder);

                xImgList = xDoc.GetElementsByTagName(XmlAttachmentFileNameTag);
                string dsFileFolder = TraverseXmlAttachementNodeList(xImgList, currentFolder);

                // An empty result from the AttachmentImage walk means no image path named the
                // signature folder, so the AttachmentFileName result is taken instead; both walks
                // have already copied their files.
                if (CheckNullEmptyString.IsNullEmptyString(dsDataFolder))
                    dsDataFolder = dsFileFolder;
            }

            return dsDataFolder;
        }

        /// <summary>
        /// Reads the signature folder name from the shared application settings instance; the name
        /// is matched as a substring, not as a full path.
        /// </summary>
        private static string GetDSFolder()
        {
            AppConfigSetting setting = AppConfigSetting.GetInstance();
            return ((AppConfigSettingVO)setting).AttachmentDigitalSignatureFolder;
        }

        #endregion

        #endregion
    }
}
