/*
 * Turns the current state of a MapperPanel into a saved mapping template. Each Write method fills
 * one part of a private MapperInfo: the source, the target, the function boxes or the lines.
 * GetTemplateString serializes that object. The SaveTemplateAs overloads put the result in a
 * MapperInfo element under a Conversion root, next to the caller's conversion XML, and write it to
 * disk. The Write calls must come before saving, because only what has been set so far is
 * serialized. Line ends are stored as tree paths or box names, which MapperReader uses to
 * reconnect them.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using Common.FileHelper;
using Common.StringHelper;
using LanguageCaptionHelper;
using log4net;
using MessageBoxComponent;
using Evnevia.AppSettingConfiguration;
using Evnevia.Conversion;
using Evnevia.Data.Xml;
using Evnevia.UI.Controls.MapControls.FunctionBoxes;
using Evnevia.UI.Controls.MapControls.FunctionPoints;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls.LinePoints;
using Evnevia.UI.Controls.MapControls.NodePoints;

namespace Evnevia.UI.Controls.MapControls.MapperBuilder
{
    #region MapperWriter

    /// <summary>
    /// The field mapperPanel is the panel being read. The field named mapper is the MapperInfo
    /// being built.
    /// </summary>
    public class MapperWriter
    {
        public MapperWriter(MapperPanel mapper)
        {
            mapperPanel = mapper;
        }

        /// <summary>
        /// Extension passed to FileTool.SaveBackupFile when a save first backs up the existing
        /// file.
        /// </summary>
        private const string BackupFileExtension = "bak";

        /// <summary>
        /// A null input leaves any earlier SourceInfo in place. Otherwise structure must be
        /// non-null, because its root name is always read. An input of none of the three types gets
        /// a null Type but still a Root.
        /// </summary>
        public void WriteSource(IConversionFile input, SchemaStructure structure)
        {
            if (input != null)
            {
                mapper.SourceInfo = new MapperSourceInfo();
                if (input is ConversionXMLFile)
                {
                    ConversionXMLFile xmlFile = (ConversionXMLFile)input;
                    mapper.SourceInfo.Type = "XML";
                    // What is saved is the RemainFile value set by SetRemainFile, not FileLocation
                    // itself. MapperReader later prefixes it with the root directory.
                    mapperPanel.EvneviaInfo.SetRemainFile(xmlFile.FileLocation, true);
                    mapper.SourceInfo.SourceInfo = mapperPanel.EvneviaInfo.RemainFile;
                }
                else if (input is ConversionCSVFile)
                {
                    ConversionCSVFile csvFile = (ConversionCSVFile)input;
                    mapper.SourceInfo.Type = "CSV";
                    // For CSV and PDF, the file's description is stored inline as XML text, not as
                    // a path.
                    mapper.SourceInfo.SourceInfo = csvFile.ToXmlSchemaString();
                }
                else if (input is ConversionPDFFile)
                {
                    ConversionPDFFile pdfFile = (ConversionPDFFile)input;
                    mapper.SourceInfo.Type = "PDF";
                    mapper.SourceInfo.SourceInfo = pdfFile.ToXmlSchemaString();
                }
                mapper.SourceInfo.Root = structure.Root.Name;
            }
        }

        /// <summary>
        /// Mirrors WriteSource for the output side and fills TargetInfo.
        /// </summary>
        public void WriteTarget(IConversionFile output, SchemaStructure structure)
        {
            if (output != null)
            {
                mapper.TargetInfo = new MapperTargetInfo();
                if (output is ConversionXMLFile)
                {
                    ConversionXMLFile xmlFile = (ConversionXMLFile)output;
                    mapper.TargetInfo.Type = "XML";
                    mapperPanel.EvneviaInfo.SetRemainFile(xmlFile.FileLocation, true);
                    mapper.TargetInfo.TargetInfo = mapperPanel.EvneviaInfo.RemainFile;
                }
                else if (output is ConversionCSVFile)
                {
                    ConversionCSVFile csvFile = (ConversionCSVFile)output;
                    mapper.TargetInfo.Type = "CSV";
                    mapper.TargetInfo.TargetInfo = csvFile.ToXmlSchemaString();
                }
                else if (output is ConversionPDFFile)
                {
                    ConversionPDFFile pdfFile = (ConversionPDFFile)output;
                    mapper.TargetInfo.Type = "PDF";
                    mapper.TargetInfo.TargetInfo = pdfFile.ToXmlSchemaString();
                }
                mapper.TargetInfo.Root = structure.Root.Name;
            }
        }

        /// <summary>
        /// The array length equals the function point count, so an empty adapter gives an empty
        /// array, not null. Each point's MapObject must be a FunctionBox, or the cast throws.
        /// </summary>
        public void WriteFunctionBoxes(FunctionPointAdapter adapter)
        {
            mapper.FunctionBoxes = new FunctionBoxInfos();
            mapper.FunctionBoxes.FunctionBoxes = new FunctionBoxInfo[adapter.MapPoints.Count];
            for (int i = 0; i < adapter.MapPoints.Count; i++)
            {
                mapper.FunctionBoxes.FunctionBoxes[i] = ((FunctionBox)adapter.MapPoints[i].MapObject).GetFunctionBoxInfo();
            }
        }

        /// <summary>
        /// The mapperPanel parameter hides the field of the same name, so the lookups below use the
        /// panel that is passed in.
        /// </summary>
        public void WriteLines(LineControlCollection lines, MapperPanel mapperPanel)
        {
            mapper.LinesInfos = new LineInfos();
            mapper.LinesInfos.Lines = new LineInfo[lines.Count];
            for (int i = 0; i < lines.Count; i++)
            {
                LineControl line = lines[i];
                LineInfo obj = new LineInfo();
                obj.Id = line.Id.ToString();
                LinePoint sp = line.SourcePoint;
                // A tree-node start saves the node's FullPath, for example Root\Order\Id with the
                // default backslash separator. A function box start saves the box's name. Any
                // other point type leaves both values null.
                if (sp is NodeSourceLinePoint)
                {
                    obj.LineSourceType = "TREENODE";
                    obj.LineSourceInfo = ((TreeNode)mapperPanel.NodePointSourceAdapter.MapPoints.GetMapPoint(sp).MapObject).FullPath;
                }
                else if (sp is FunctionTargetLinePoint)
                {
                    obj.LineSourceType = "FUNCTIONBOX";
                    obj.LineSourceInfo = ((FunctionBox)mapperPanel.FunctionPointAdapter.MapPoints.GetMapPoint(sp).MapObject).BoxName;
                }
                LinePoint tp = line.TargetPoint;
                // The target end is recorded the same way, using the target tree adapter or the
                // function box's source point.
                if (tp is NodeTargetLinePoint)
                {
                    obj.LineTargetType = "TREENODE";
                    obj.LineTargetInfo = ((TreeNode)mapperPanel.NodePointTargetAdapter.MapPoints.GetMapPoint(tp).MapObject).FullPath;
                }
                else if (tp is FunctionSourceLinePoint)
                {
                    obj.LineTargetType = "FUNCTIONBOX";
                    obj.LineTargetInfo = ((FunctionBox)mapperPanel.FunctionPointAdapter.MapPoints.GetMapPoint(tp).MapObject).BoxName;
                }
                mapper.LinesInfos.Lines[i] = obj;
            }
        }

        /// <summary>
        /// Backs up any existing file first. If strCnv is given, it must be a whole XML document,
        /// and its root's inner XML is copied under a new Conversion root. With no strCnv, an empty
        /// Input, Mapping and Output trio is used instead.
        /// </summary>
        public void SaveTemplateAs(string strFile, string strCnv)
        {
            string strCnv1 = string.Empty;

            //ensure the file is not locked
            String strBckFile = FileTool.SaveBackupFile(strFile, BackupFileExtension);

            if (strCnv != null && strCnv != string.Empty)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(strCnv);
                strCnv1 = doc.DocumentElement.InnerXml;
            }
            else
            {
                strCnv1 = "<Input /><Mapping /><Output />";
            }
            // The result has the form <Conversion>inner conversion XML<MapperInfo>serialized
            // fields</MapperInfo></Conversion>. It is parsed once, so malformed parts throw before
            // anything is written.
            string strMIStr = "<MapperInfo>" + GetTemplateString() + "</MapperInfo>";
            string strW1 = "<Conversion>" + strCnv1 + strMIStr + "</Conversion>";
            XmlDocument wdoc = new XmlDocument();
            wdoc.LoadXml(strW1);
            wdoc.Save(strFile);
            wdoc = null;
            // After saving, the text is read back with the system default encoding and rewritten
            // as UTF-8.
            string content = FileTool.ReadTextFileContent(strFile, System.Text.Encoding.Default, false);
            FileTool.WriteTextToFile(strFile, content, false, System.Text.Encoding.UTF8);

            //notify user of the back up file
            if (!CheckNullEmptyString.IsNullEmptyString(strBckFile))
            {
                AppConfigSetting appSetting = AppConfigSetting.GetInstance();

                String mgs = LanguageCaptionTool.GetLangTextMSG(appSetting.LanguageCaptionDataTable,
                                                appSetting.LanguageCode, "MapperWriter", "fileSaveMsg");
                MsgBox.Show(mgs + strBckFile,
                            DialogType.Information,
                            "Information",
                            false,
                            MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Same as the two-argument overload, except that a true bGeneration puts a GenerationMode
        /// element holding FromFile first inside MapperInfo. MapperReader.LoadTemplate(string)
        /// strips that element again before deserializing.
        /// </summary>
        public void SaveTemplateAs(string strFile, string strCnv, bool bGeneration)
        {
            string strCnv1 = string.Empty;

            //ensure the file is not locked
            String strBckFile = FileTool.SaveBackupFile(strFile, BackupFileExtension);

            if (strCnv != null && strCnv != string.Empty)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(strCnv);
                strCnv1 = doc.DocumentElement.InnerXml;
            }
            else
            {
                strCnv1 = "<Input /><Mapping /><Output />";
            }
            string strMIStr = string.Empty;
            if (bGeneration)
                strMIStr = "<MapperInfo><GenerationMode>FromFile</GenerationMode>" + GetTemplateString() + "</MapperInfo>";
            else
                strMIStr = "<MapperInfo>" + GetTemplateString() + "</MapperInfo>";

            string strW1 = "<Conversion>" + strCnv1 + strMIStr + "</Conversion>";
            XmlDocument wdoc = new XmlDocument();
            wdoc.LoadXml(strW1);
            wdoc.Save(strFile);
            wdoc = null;
            string content = FileTool.ReadTextFileContent(strFile, System.Text.Encoding.Default, false);
            FileTool.WriteTextToFile(strFile, content, false, System.Text.Encoding.UTF8);

            //notify user of the back up file
            if (!CheckNullEmptyString.IsNullEmptyString(strBckFile))
            {
                AppConfigSetting appSetting = AppConfigSetting.GetInstance();

                String mgs = LanguageCaptionTool.GetLangTextMSG(appSetting.LanguageCaptionDataTable,
                                                appSetting.LanguageCode, "MapperWriter", "fileSaveMsg");
                MsgBox.Show(mgs + strBckFile,
                            DialogType.Information,
                            "Information",
                            false,
                            MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Serializes the MapperInfo and returns only the inner XML of its root element, so callers
        /// add their own MapperInfo wrapper.
        /// </summary>
        public string GetTemplateString()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(MapperInfo));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, mapper);
            string str = writer.GetStringBuilder().ToString();
            writer.Close();

            XmlDocument tempDoc = new XmlDocument();
            tempDoc.LoadXml(str);
            return tempDoc.DocumentElement.InnerXml;
        }


        private MapperPanel mapperPanel = null;
        /// <summary>
        /// Built up by the Write methods and kept across saves, so a part that is not rewritten
        /// keeps its earlier value.
        /// </summary>
        private MapperInfo mapper = new MapperInfo();
        private readonly log4net.ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }

    #endregion
}
