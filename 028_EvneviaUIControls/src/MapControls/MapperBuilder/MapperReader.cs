/*
 * Rebuilds a MapperPanel from a saved mapping template. LoadTemplate(string) reads the file, takes
 * the MapperInfo child of its root, removes any GenerationMode children from that node in memory,
 * and deserializes the rest into the private mapperInfo field. BuildMapperPanel then reads that
 * field to fill the panel. The order of the build steps matters: the source and target trees and
 * their node points come first, then function boxes, and only then lines. Each saved line is
 * reconnected by looking up a node point by tree path or a function point by box name.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using log4net;
using Evnevia.AppSettingConfiguration;
using Evnevia.Conversion;
using Evnevia.Data.Xml;
using Evnevia.UI.Controls.DataTreeViews;
using Evnevia.UI.Controls.DataTreeViews.DataTreeNodes;
using Evnevia.UI.Controls.MapControls.FunctionBoxes;
using Evnevia.UI.Controls.MapControls.FunctionPoints;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls.LinePoints;
using Evnevia.UI.Controls.MapControls.NodePoints;

namespace Evnevia.UI.Controls.MapControls.MapperBuilder
{
    #region MapperReader
    /// <summary>
    /// One reader fills one panel. It keeps the last deserialized MapperInfo so that
    /// BuildMapperPanel can use it after LoadTemplate.
    /// </summary>
    public class MapperReader
    {
        public MapperReader(MapperPanel mapper)
        {
            this.mapper = mapper;
        }

        /// <summary>
        /// 读取Mapper文本并反序列化成对应对象
        /// </summary>
        /// <param name="strFile"></param>
        public void LoadTemplate(string strFile)
        {
            // XmlDocument.Load throws if the file is missing or is not well-formed XML, before any
            // state here changes.
            XmlDocument doc = new XmlDocument();
            doc.Load(strFile);
            // A relative path finds only a direct child of the document element. The file's root
            // must therefore hold MapperInfo as a child, which is how MapperWriter.SaveTemplateAs
            // writes it, inside a Conversion element.
            XmlNode node = doc.DocumentElement.SelectSingleNode(mapperInfo_xPath);
            if (node == null)
            {
                throw new Exception("Data Conversion Mapper information is missing.");
            }
            // MapperWriter adds GenerationMode only when bGeneration is true. It is removed from
            // the loaded node, not from the file on disk, so that only the serialized fields reach
            // the XmlSerializer.
            XmlNodeList nds = node.SelectNodes(generationMode_xPath);
            if (nds != null && nds.Count > 0)
            {
                for (int i = 0; i < nds.Count; i++)
                {
                    XmlNode nd = nds[i];
                    node.RemoveChild(nd);
                }
            }

            // OuterXml keeps the MapperInfo element itself, so the text handed to the serializer
            // still has its root element.
            StringReader reader = new StringReader(node.OuterXml);
            LoadTemplate(reader);
            reader.Close();
        }

        /// <summary>
        /// Deserializes reader into mapperInfo and closes the reader. If Deserialize throws,
        /// mapperInfo stays the empty MapperInfo created on the first line, not the previously
        /// loaded one.
        /// </summary>
        public void LoadTemplate(StringReader reader)
        {
            mapperInfo = new MapperInfo();
            XmlSerializer serializer = new XmlSerializer(typeof(MapperInfo));
            object objBase = serializer.Deserialize(reader);
            reader.Close();
            mapperInfo = (MapperInfo)objBase;
        }

        /// <summary>
        /// Must follow LoadTemplate, because mapperInfo is null before that. Both tree views must
        /// already hold a node at index 0, or Nodes[0] throws.
        /// </summary>
        public void BuildMapperPanel()
        {
            BuildSource();
            BuildTarget();
            BuildFunctionBoxes();
            // Lines are built after the trees and the boxes because BuildLines looks up points
            // that those steps created. The sequence step runs only after every line is in place.
            BuildLines();
            this.SetFunctionBoxexSeq();
            // Runs last, after every node point and line has been built from the full trees.
            DataTreeView.ShowAttributes(mapper.TreeViewSource.Nodes[0] as DataTreeNodeBase, false);
            DataTreeView.ShowAttributes(mapper.TreeViewTarget.Nodes[0] as DataTreeNodeBase, false);
        }

        /// <summary>
        /// 根据Mapper Reader 中的MapperInfo 属性中的MapperSourceInfo，在MapperPanel
        /// 中构建Source 部分
        /// </summary>
        private void BuildSource()
        {
            // A null SourceInfo leaves the whole source side of the panel as it was.
            if (mapperInfo.SourceInfo != null)
            {
                SchemaStructure ss = new SchemaStructure();
                // The Type text is matched exactly against "XML", "CSV" and "PDF", the values
                // MapperWriter.WriteSource stores. Any other value loads no schema, but
                // SelectRootElement below still runs.
                if (mapperInfo.SourceInfo.Type == "XML")
                {
                    // For XML, SourceInfo is a path relative to the panel's root directory, joined
                    // with a backslash. For example, root C:\Work and "in.xsd" give
                    // C:\Work\in.xsd.
                    string filePath = this.mapper.EvneviaInfo.RootDirectory + "\\" + this.mapperInfo.SourceInfo.SourceInfo;
                    MineNor.IntegrityValidation.IntegrityValidator iv = new MineNor.IntegrityValidation.IntegrityValidator();
                    iv.WorkFolder = this.mapper.EvneviaInfo.RootDirectory;
                    // The integrity check runs before the schema is loaded. An error or an invalid
                    // result aborts the whole build with the validator's combined message.
                    iv.CheckIntegrity(filePath);
                    if (iv.HasError || !iv.IsIntegrityValid)
                    {
                        throw new Exception(iv.ValidationItems.GetTotalError());
                    }

                    ss.LoadSchema(filePath);
                    ConversionXMLFile xmlFile = new ConversionXMLFile();
                    xmlFile.FileLocation = filePath;
                    this.mapper.InputConversionFile = xmlFile;
                }
                else if (mapperInfo.SourceInfo.Type == "CSV")
                {
                    // For CSV, SourceInfo holds the XML text produced by ToXmlSchemaString, which
                    // rebuilds the CSV definition.
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(mapperInfo.SourceInfo.SourceInfo);
                    ConversionCSVFile csv = new ConversionCSVFile(xmlDoc.DocumentElement);
                    mapper.InputConversionFile = csv;
                    // The CSV's schema is written to text and read back as an XmlSchema, because
                    // that is the form LoadSchema takes here.
                    StringWriter sw = new StringWriter();
                    csv.WriteXmlSchema(sw);
                    StringReader sr = new StringReader(sw.ToString());
                    System.Xml.Schema.XmlSchema xsd = System.Xml.Schema.XmlSchema.Read(sr, null);
                    ss.LoadSchema(xsd);
                }
                else if (mapperInfo.SourceInfo.Type == "PDF")
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(mapperInfo.SourceInfo.SourceInfo);
                    ConversionPDFFile pdf = new ConversionPDFFile(xmlDoc.DocumentElement);
                    mapper.InputConversionFile = pdf;
                    AppConfigSetting appSetting = AppConfigSetting.GetInstance();
                    // For PDF, the target-namespace text from app settings is replaced by the root
                    // directory plus a backslash. This turns the schema location into a path under
                    // the working folder before it goes through MapperPanel.LocalPath.
                    String schemaloc = pdf.SchemaLocation.Replace(appSetting.EvneviaTargetNamespace, mapper.EvneviaInfo.RootDirectory + "\\");
                    ss.LoadSchema(MapperPanel.LocalPath(schemaloc));
                }
                // Root is the element name WriteSource saved from structure.Root.Name.
                ss.SelectRootElement(mapperInfo.SourceInfo.Root);
                this.mapper.LeftStructure = ss;
                // Maps the schema onto the source tree's first node. The returned node is where
                // BuildTreeNodePoint starts its recursion, so the point order follows the tree
                // order.
                DataTreeNodeBase root = DataSchemaNodeMapper.MapTreeNode(mapper.TreeViewSource.Nodes[0] as DataTreeNodeBase, mapper.LeftStructure.Root, true);
                mapper.NodePointSourceAdapter.BuildTreeNodePoint(root);
                // The new points have only their Left set until RePosition gives them a vertical
                // position.
                mapper.NodePointSourceAdapter.RePosition();
                if (mapper.TreeViewSource.Nodes[0] != null)
                {
                    mapper.TreeViewSource.Nodes[0].EnsureVisible();
                }                
            }
        }


        /// <summary>
        /// 根据Mapper Reader 中的MapperInfo 属性中的MapperTargetInfo，在MapperPanel
        /// 中构建Target 部分
        /// </summary>
        private void BuildTarget()
        {
            // Mirrors BuildSource for the right-hand tree. The results go to OutputConversionFile,
            // RightStructure and the target node point adapter instead.
            if (mapperInfo.TargetInfo != null)
            {
                SchemaStructure ss = new SchemaStructure();
                if (mapperInfo.TargetInfo.Type == "XML")
                {
                    // TargetInfo is relative to the root directory, exactly as on the source side.
                    string filePath = this.mapper.EvneviaInfo.RootDirectory + "\\" + this.mapperInfo.TargetInfo.TargetInfo;
                    MineNor.IntegrityValidation.IntegrityValidator iv = new MineNor.IntegrityValidation.IntegrityValidator();
                    iv.WorkFolder = this.mapper.EvneviaInfo.RootDirectory;
                    iv.CheckIntegrity(filePath);
                    if (iv.HasError || !iv.IsIntegrityValid)
                    {
                        throw new Exception(iv.ValidationItems.GetTotalError());
                    }

                    ss.LoadSchema(filePath);
                    ConversionXMLFile xmlFile = new ConversionXMLFile();
                    xmlFile.FileLocation = filePath;
                    this.mapper.OutputConversionFile = xmlFile;
                }
                else if (mapperInfo.TargetInfo.Type == "CSV")
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(mapperInfo.TargetInfo.TargetInfo);
                    ConversionCSVFile csv = new ConversionCSVFile(xmlDoc.DocumentElement);
                    mapper.OutputConversionFile = csv;
                    StringWriter sw = new StringWriter();
                    csv.WriteXmlSchema(sw);
                    StringReader sr = new StringReader(sw.ToString());
                    System.Xml.Schema.XmlSchema xsd = System.Xml.Schema.XmlSchema.Read(sr, null);
                    ss.LoadSchema(xsd);
                }
                else if (mapperInfo.TargetInfo.Type == "PDF")
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(mapperInfo.TargetInfo.TargetInfo);
                    ConversionPDFFile pdf = new ConversionPDFFile(xmlDoc.DocumentElement);
                    mapper.OutputConversionFile = pdf;
                    AppConfigSetting appSetting = AppConfigSetting.GetInstance();
                    String schemaloc = pdf.SchemaLocation.Replace(appSetting.EvneviaTargetNamespace, mapper.EvneviaInfo.RootDirectory + "\\");
                    ss.LoadSchema(MapperPanel.LocalPath(schemaloc));
                }
                ss.SelectRootElement(mapperInfo.TargetInfo.Root);
                this.mapper.RightStructure = ss;
                // The target tree's first node receives the mapped schema, and point building
                // starts from the returned root.
                DataTreeNodeBase root = DataSchemaNodeMapper.MapTreeNode(mapper.TreeViewTarget.Nodes[0] as DataTreeNodeBase, mapper.RightStructure.Root, true);

                mapper.NodePointTargetAdapter.BuildTreeNodePoint(root);
                mapper.NodePointTargetAdapter.RePosition();
                if (mapper.TreeViewTarget.Nodes[0] != null)
                {
                    mapper.TreeViewTarget.Nodes[0].EnsureVisible();
                }                
            }
        }
        

        /// <summary>
        /// 在MapperPanel中构建连接线
        /// </summary>
        private void BuildLines()
        {
            // Each line is rebuilt in two calls on the panel's line adapter: SetSource records the
            // start, and SetTarget returns the finished LineControl.
            LineControlsAdapter adp = mapper.LineControlsAdapter;

            // LinesInfos itself must be present; only its Lines array may be null.
            if (mapperInfo.LinesInfos.Lines != null)
            {
                foreach (LineInfo lineInfo in mapperInfo.LinesInfos.Lines)
                {
                    LineControl line = null;
                    if (lineInfo.LineSourceType == "TREENODE")
                    {
                        if (mapper.NodePointSourceAdapter != null)
                        {
                            // Tree ends are found by TreeNode.FullPath, the value WriteLines
                            // saved. A path with no matching node returns null, and reading
                            // LinePoint then throws NullReferenceException.
                            NodePoint mp = mapper.NodePointSourceAdapter.GetNodePoint(lineInfo.LineSourceInfo);
                            LinePoint lp1 = mp.LinePoint;
                            adp.SetSource(lp1);
                        }                        
                    }
                    else if (lineInfo.LineSourceType == "FUNCTIONBOX")
                    {
                        if (mapper.FunctionPointAdapter != null)
                        {
                            // When a line starts at a function box, the box's TargetPoint is used.
                            // When a line ends at a box, its SourcePoint is used.
                            FunctionPoint fp = mapper.FunctionPointAdapter.GetFunctionPoint(lineInfo.LineSourceInfo);
                            LinePoint lp1 = fp.TargetPoint;
                            adp.SetSource(lp1);
                        }                        
                    }

                    if (lineInfo.LineTargetType == "TREENODE")
                    {
                        if (mapper.NodePointTargetAdapter != null)
                        {
                            NodePoint mp = mapper.NodePointTargetAdapter.GetNodePoint(lineInfo.LineTargetInfo);
                            LinePoint lp2 = mp.LinePoint;
                            line = adp.SetTarget(lp2);
                        }
                    }
                    else if (lineInfo.LineTargetType == "FUNCTIONBOX")
                    {
                        if (mapper.FunctionPointAdapter != null)
                        {
                            FunctionPoint fp = mapper.FunctionPointAdapter.GetFunctionPoint(lineInfo.LineTargetInfo);
                            LinePoint lp2 = fp.SourcePoint;
                            line = adp.SetTarget(lp2);
                        }
                    }

                    // Restores the Guid string that WriteLines saved from line.Id, so a line keeps
                    // the same Id across a save and reload.
                    line.Id = new Guid(lineInfo.Id);
                }
            }
        }

        /// <summary>
        /// 根据Mapper Reader 中的MapperInfo 属性中的FunctionBoxes，在MapperPanel
        /// 中构建FunctionBoxes
        /// </summary>
        private void BuildFunctionBoxes()
        {
            // The FunctionBoxes container must be non-null; only its array may be null.
            if (mapperInfo.FunctionBoxes.FunctionBoxes != null)
            {
                foreach (FunctionBoxInfo boxInfo in mapperInfo.FunctionBoxes.FunctionBoxes)
                {
                    //20090817, solve empty space can't be saved issue

                    boxInfo.Content = boxInfo.Content.Replace("&nbsp", " ");
                    
                    FunctionBox functionBoxControl = FunctionBox.GetFunctionBox(boxInfo);
                    // The box is placed at its saved X and Y through the panel's drag-drop
                    // adapter. BuildLines later finds it by the BoxName set next.
                    mapper.Adapter.AddDragDropControl(functionBoxControl, boxInfo.X, boxInfo.Y);
                    functionBoxControl.BoxName = boxInfo.Name;        
                }
            }
        }

        /// <summary>
        /// Runs only when boxes were loaded. It then walks every function point registered in the
        /// panel, not only the ones loaded here.
        /// </summary>
        private void SetFunctionBoxexSeq()
        {
            if (mapperInfo.FunctionBoxes.FunctionBoxes != null)
            {
                foreach (FunctionPoint point in this.mapper.FunctionPointAdapter.MapPoints)
                {
                    point.FunctionBox.SetSequence();
                }

            }
        }
                
        
        /// <summary>
        /// Returns null until the first LoadTemplate call.
        /// </summary>
        public MapperInfo  MapperInfo
        {
            get
            {
                return mapperInfo;
            }
        }
        
        private MapperInfo mapperInfo;
        private MapperPanel mapper = null;

        /// <summary>
        /// Element names used as relative XPath: MapperInfo sits under the document root, and
        /// GenerationMode sits under MapperInfo.
        /// </summary>
        private const string mapperInfo_xPath = "MapperInfo";
        private const string generationMode_xPath = "GenerationMode";
        private readonly log4net.ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

     }
    #endregion
}
