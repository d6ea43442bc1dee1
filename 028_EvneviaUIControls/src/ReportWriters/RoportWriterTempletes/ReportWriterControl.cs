/*
 * Defines the XML-serializable template model for a report layout and the code that writes, reads
 * and rebuilds it. A ReportWriterTemplate holds a source description and one root
 * ReportWriterControl. Each control node stores its runtime type name, a shared property block
 * with optional type-specific sub-blocks, and its child nodes, so the layout is saved as a tree.
 * ReportWriterTemplateHelper rebuilds live controls in passes: SetProperty suspends each control's
 * function controller while applying settings, SetTemplateControls creates or locates children
 * recursively, and Resume and Reconfig then walk the finished tree.
 */
using System;
using System.Windows.Forms;

namespace Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes
{
    public class ReportWriterControl
    {
        /// <summary>
        /// Holds the full type name of the control this node was saved from, written as an XML
        /// attribute. The loader resolves it with Type.GetType, which looks up a name without an
        /// assembly part only in the calling assembly and mscorlib.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("Type")]
        public string Type;

        [System.Xml.Serialization.XmlElementAttribute("ReportWriterControlProperty")]
        public ReportWriterControlProperty ReportWriterControlProperty;

        /// <summary>
        /// Null when the control had no children; the loader then skips the child pass.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ReportWriterControls")]
        public ReportWriterControls ReportWriterControls;
    
    }

    public class ReportWriterControlProperty
    {
        [System.Xml.Serialization.XmlElementAttribute("FontName")]
        public string FontName;

        /// <summary>
        /// Value-type fields such as FontSize, Bold, Width and Left are always written. An element
        /// missing from the XML reads back as 0 or false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FontSize")]
        public float FontSize;

        [System.Xml.Serialization.XmlElementAttribute("FontColor")]
        public string FontColor;

        [System.Xml.Serialization.XmlElementAttribute("Bold")]
        public bool Bold;

        [System.Xml.Serialization.XmlElementAttribute("Italic")]
        public bool Italic;

        [System.Xml.Serialization.XmlElementAttribute("Underline")]
        public bool Underline;

        [System.Xml.Serialization.XmlElementAttribute("BackGroundColor")]
        public string BackGroundColor;

        [System.Xml.Serialization.XmlElementAttribute("SchemaPath")]
        public string SchemaPath;

        [System.Xml.Serialization.XmlElementAttribute("Width")]
        public int Width;

        [System.Xml.Serialization.XmlElementAttribute("Height")]
        public int Height;

        [System.Xml.Serialization.XmlElementAttribute("Left")]
        public int Left;

        [System.Xml.Serialization.XmlElementAttribute("Top")]
        public int Top;

        /// <summary>
        /// The type-specific blocks below are optional, and a null block is left out of the XML.
        /// The loader checks the element label, table cell and dummy cell blocks to decide how to
        /// build the control.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ReportWriterElementLabelProperty")]
        public ReportWriterElementLabelProperty ReportWriterElementLabelProperty;


        [System.Xml.Serialization.XmlElementAttribute("ReportWriterFreeStyleElementProperty")]
        public ReportWriterFreeStyleElementProperty ReportWriterFreeStyleElementProperty;

        [System.Xml.Serialization.XmlElementAttribute("ReportWriterTableControlProperty")]
        public ReportWriterTableControlProperty ReportWriterTableControlProperty;

        [System.Xml.Serialization.XmlElementAttribute("ReportWriterTableCellProperty")]
        public ReportWriterTableCellProperty ReportWriterTableCellProperty;

        [System.Xml.Serialization.XmlElementAttribute("ReportWriterDummyCellProperty")]
        public ReportWriterDummyCellProperty ReportWriterDummyCellProperty;

        [System.Xml.Serialization.XmlElementAttribute("ReportWriterDummyControlProperty")]
        public ReportWriterDummyControlProperty ReportWriterDummyControlProperty;

        [System.Xml.Serialization.XmlElementAttribute("ReportWriterUILabelProperty")]
        public ReportWriterUILabelProperty ReportWriterUILabelProperty;

        [System.Xml.Serialization.XmlElementAttribute("ReportWriterUIImageProperty")]
        public ReportWriterUIImageProperty ReportWriterUIImageProperty;

        [System.Xml.Serialization.XmlElementAttribute("ReportWriterUILineProperty")]
        public ReportWriterUILineProperty ReportWriterUILineProperty;



        /// <summary>
        /// These lower-case fields keep their capitalized XML element names, CurrenType included.
        /// Changing an element name would leave the field empty when reading templates saved under
        /// the current name, because the serializer ignores unknown elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("BaseType")]
        public string baseType;

        [System.Xml.Serialization.XmlElementAttribute("CurrenType")]
        public string currenType;

        [System.Xml.Serialization.XmlElementAttribute("Formatting")]
        public string formatting;

        [System.Xml.Serialization.XmlElementAttribute("FunctionText")]
        public string functionText;
    }

    public class ReportWriterControls
    {
        /// <summary>
        /// Because XmlElement is on the array, children appear as repeated ReportWriterControl
        /// elements directly inside ReportWriterControls, with no extra wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ReportWriterControl")]
        public ReportWriterControl[] ReportWriterControlGroup;
    }
    
    public class ReportWriterDummyCellProperty
    {
        /// <summary>
        /// Gives a saved cell's position inside its parent dummy control. The loader uses it to
        /// find an existing cell rather than create one.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RowIndex")]
        public int RowIndex;

        [System.Xml.Serialization.XmlElementAttribute("ColumnIndex")]
        public int ColumnIndex;
    }

    public class ReportWriterDummyControlProperty
    {
        [System.Xml.Serialization.XmlElementAttribute("Border")]
        public int Border;

        [System.Xml.Serialization.XmlElementAttribute("BorderColor")]
        public string BorderColor;

        [System.Xml.Serialization.XmlElementAttribute("Columns")]
        public int Columns;

        [System.Xml.Serialization.XmlElementAttribute("Rows")]
        public int Rows;
    }

    public class ReportWriterElementLabelProperty
    {
        [System.Xml.Serialization.XmlElementAttribute("ImageFolder")]
        public string ImageFolder;

        [System.Xml.Serialization.XmlElementAttribute("TextAlignment")]
        public string TextAlignment;

        [System.Xml.Serialization.XmlElementAttribute("Type")]
        public string Type;

        [System.Xml.Serialization.XmlElementAttribute("ElementText")]
        public string ElementText;
    }

    public class ReportWriterFreeStyleElementProperty
    {
        [System.Xml.Serialization.XmlElementAttribute("ElementText")]
        public string ElementText;
    }

    public class ReportWriterSource
    {
        [System.Xml.Serialization.XmlElementAttribute("SourceInfo")]
        public string SourceInfo;

        [System.Xml.Serialization.XmlAttributeAttribute("Root")]
        public string Root;
    }

    public class ReportWriterTableCellProperty
    {
        /// <summary>
        /// Locates an existing cell of the parent table on load; for example, 1 and 2 select
        /// Rows[1].Cells[2].
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RowIndex")]
        public int RowIndex;

        [System.Xml.Serialization.XmlElementAttribute("ColumnIndex")]
        public int ColumnIndex;
    }

    public class ReportWriterTableControlProperty
    {
        [System.Xml.Serialization.XmlElementAttribute("Border")]
        public int Border;

        [System.Xml.Serialization.XmlElementAttribute("BorderColor")]
        public string BorderColor;

        [System.Xml.Serialization.XmlElementAttribute("Columns")]
        public int Columns;

        [System.Xml.Serialization.XmlElementAttribute("Rows")]
        public int Rows;
    }

    [System.Xml.Serialization.XmlRootAttribute("ReportWriterTemplate")]
    public class ReportWriterTemplate 
    {
        [System.Xml.Serialization.XmlElementAttribute("ReportWriterSource")]
        public ReportWriterSource ReportWriterSource;

        [System.Xml.Serialization.XmlElementAttribute("ReportWriterControl")]
        public ReportWriterControl ReportWriterControl;

        public void SaveTemplate(string strFile)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ReportWriterTemplate));
            // StreamWriter creates the file or overwrites an existing one, writing UTF-8.
            System.IO.TextWriter writer = new System.IO.StreamWriter(strFile);
            serializer.Serialize(writer, this);
            writer.Close();
        }

        public string GetTemplateString()
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ReportWriterTemplate));
            System.IO.StringWriter writer = new System.IO.StringWriter();
            serializer.Serialize(writer, this);
            string strXml = writer.GetStringBuilder().ToString();
            writer.Close();

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(strXml);
   
            // Only the root's inner XML is returned, so the XML declaration and the
            // ReportWriterTemplate wrapper are dropped. The result holds whichever
            // ReportWriterSource and ReportWriterControl elements were set, side by side, with no
            // single root.
            return doc.DocumentElement.InnerXml;
        }

        public static ReportWriterTemplate LoadTemplate(string strFile)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ReportWriterTemplate));
            // FileMode.Open requires the file to exist, and FileShare.Read lets other readers open
            // it at the same time. The serializer rejects a file whose root is not
            // ReportWriterTemplate before the cast is reached.
            System.IO.FileStream fs = new System.IO.FileStream(strFile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
            Object result = serializer.Deserialize(fs);
            fs.Close();
            return (ReportWriterTemplate)result;
        }
    }

    public class ReportWriterTemplateHelper
    {
        public static void SetTemplateControls(Evnevia.UI.Controls.DragDropControl.IDragDropControl ctlParent, ReportWriterControl templateParent)
        {
            // Handles one level of saved children and recurses into each, so the whole subtree
            // under ctlParent is rebuilt.
            if (templateParent.ReportWriterControls != null)
            {
                Evnevia.UI.Controls.DragDropControl.IDragDropControl control2;
                foreach (ReportWriterControl control in templateParent.ReportWriterControls.ReportWriterControlGroup)
                {
                    control2 = null;
                    // Table and dummy cells are not created here. They are looked up on the
                    // parent, which must already be the matching table or dummy control with
                    // enough rows and cells, and then only receive the saved properties.
                    if (control.ReportWriterControlProperty.ReportWriterTableCellProperty != null)
                    {
                        control2 = (((Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls.ReportWriterTableControl)ctlParent).Rows[control.ReportWriterControlProperty.ReportWriterTableCellProperty.RowIndex].Cells[control.ReportWriterControlProperty.ReportWriterTableCellProperty.ColumnIndex]);
                        SetProperty(control2, control.ReportWriterControlProperty);
                    }
                    else if (control.ReportWriterControlProperty.ReportWriterDummyCellProperty != null)
                    {
                        control2 = (((Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls.ReportWriterDummyControl)ctlParent).Rows[control.ReportWriterControlProperty.ReportWriterDummyCellProperty.RowIndex].Cells[control.ReportWriterControlProperty.ReportWriterDummyCellProperty.ColumnIndex]);
                        SetProperty(control2, control.ReportWriterControlProperty);
                    }
                    else
                    {
                        object[] objArray = null;
                        if (control.ReportWriterControlProperty.ReportWriterElementLabelProperty != null)
                        {
                            // An element label is constructed with its element text as the single
                            // constructor argument. Every other type gets a null argument array,
                            // which selects its parameterless constructor.
                            objArray = new object[1];
                            objArray[0] = control.ReportWriterControlProperty.ReportWriterElementLabelProperty.ElementText;
                        }
                        control2 = (Evnevia.UI.Controls.DragDropControl.IDragDropControl)Activator.CreateInstance(GetTemplateControlType(control.Type), objArray);
                        // Properties are applied before the control is added to the parent's
                        // adapter at the saved Left and Top.
                        SetProperty(control2, control.ReportWriterControlProperty);
                        ctlParent.Adapter.AddDragDropControl((Control)(control2), control.ReportWriterControlProperty.Left, control.ReportWriterControlProperty.Top);
                        
                       
                    }
                    // Recursing with the control just created or found rebuilds that control's own
                    // children, including the content placed inside a cell.
                    SetTemplateControls(control2, control);
                }
            }
        }

        private static Type GetTemplateControlType(string typeName)
        {
            // A name that resolves must be a Control implementing both IDragDropControl and
            // IReportWriter, or an ArgumentException is thrown. A name that does not resolve is
            // returned as null.
            Type type = Type.GetType(typeName);
            if (type != null &&
                !(typeof(Evnevia.UI.Controls.DragDropControl.IDragDropControl).IsAssignableFrom(type) &&
                  typeof(IReportWriter).IsAssignableFrom(type) &&
                  typeof(Control).IsAssignableFrom(type)))
                throw new ArgumentException("Type '" + typeName + "' is not a report writer control.", "typeName");
            return type;
        }

        public static void SetProperty(Evnevia.UI.Controls.DragDropControl.IDragDropControl control, ReportWriterControlProperty property)
        {
            // The controller is suspended here and left suspended. Resume must run over the tree
            // afterwards, as ReportWriterPage.SetTemplateControls does.
            if (control.FunctionController is ReportWriterFunctionControllerBase)
                ((ReportWriterFunctionControllerBase)control.FunctionController).Suspend();
            ((IReportWriter)control).ReportWriterPropertyObject.SetTemplateProperty(property);
            
        }

        public static void Resume(Evnevia.UI.Controls.DragDropControl.IDragDropControl control)
        {
            if (control.FunctionController is ReportWriterFunctionControllerBase)
                ((ReportWriterFunctionControllerBase)control.FunctionController).Resume();
            // Recursion goes through each control's adapter children, so every control reachable
            // that way is resumed, not only the one passed in.
            foreach (Evnevia.UI.Controls.DragDropControl.IDragDropControl control2 in control.Adapter.DragDropControls.Controls)
                Resume(control2);
        }

        public static void Reconfig(Evnevia.UI.Controls.DragDropControl.IDragDropControl control)
        {
            // Only elements, free-style elements, tables and dummy controls are reconfigured.
            // Their FunctionController is cast directly, so it must be a
            // ReportWriterFunctionControllerBase. Rows and other types are only walked through.
            if (control is Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterElements.ReportWriterElement ||
                control is Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterFreeStyleElements.ReportWriterFreeStyleElement ||
                control is Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls.ReportWriterTableControl ||
                control is Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls.ReportWriterDummyControl)
                ((ReportWriterFunctionControllerBase)control.FunctionController).ReConfigure();
            foreach (Evnevia.UI.Controls.DragDropControl.IDragDropControl control2 in control.Adapter.DragDropControls.Controls)
                Reconfig(control2);
           
        }
    }

    public class ReportWriterUIImageProperty
    {
        [System.Xml.Serialization.XmlElementAttribute("ImageFile")]
        public string ImageFile;

        [System.Xml.Serialization.XmlElementAttribute("ReferenceImageFile")]
        public string ReferenceImageFile;

        [System.Xml.Serialization.XmlElementAttribute("Fill")]
        public bool Fill;
    }

    public class ReportWriterUILabelProperty
    {
        [System.Xml.Serialization.XmlElementAttribute("TextAlignment")]
        public string TextAlignment;

        [System.Xml.Serialization.XmlElementAttribute("Text")]
        public string Text;
    }

    public class ReportWriterUILineProperty
    {
        [System.Xml.Serialization.XmlElementAttribute("LineColor")]
        public string LineColor;

        [System.Xml.Serialization.XmlElementAttribute("LineSize")]
        public int LineSize;
    }
}
