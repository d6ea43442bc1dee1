/*
 * Defines a report row: a drag-drop container that accepts items dragged from the schema tree or
 * from select buttons. It renders its children to XSL in the order set by ReArrangeByLeft, and can
 * save itself and its children as a template node. A context menu deletes the row or inserts a new
 * row above or below. For a row nested deeper in the layout, those actions act on the outermost
 * enclosing row, whose parent is cast to the section. Painting draws a light frame that stacked
 * rows share, so adjacent borders do not double.
 */
using System;
using System.Collections.Generic;
using Evnevia.UI.Controls.DragDropControl;
using System.Windows.Forms;
using Evnevia.Data.Xml;
using Evnevia.Data.Xml.SchemaInstances;
using System.Drawing;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWritterSelectButtons;
using Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterElements;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterFreeStyleElements;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
using MessageBoxComponent;
using Common;

namespace Evnevia.UI.Controls.ReportWriters
{
    public class ReportWriterRow : DragDropControlPage, IReportWriter
    {
        #region IReportWriter Members

        ReportWriterPropertyObject reportWriterPropertyObject = null;
        public ReportWriterPropertyObject ReportWriterPropertyObject
        {
            get { return this.reportWriterPropertyObject; }
            set { this.reportWriterPropertyObject = value; }
        }

        #endregion

        #region Save and Load Tempate for this interface
        public ReportWriterControl GetTemplateControl()
        {
            ReportWriterControl newControl = new ReportWriterControl();
            // GetType returns the runtime type, so a subclass records its own full type name. The
            // loader later resolves this string with Type.GetType.
            newControl.Type = base.GetType().ToString();
            newControl.ReportWriterControlProperty = reportWriterPropertyObject.GetTemplateProperty();

            // An empty row leaves ReportWriterControls null, which the loader treats as having no
            // children.
            if (this.Adapter.DragDropControls.Controls.Count > 0)
            {
                newControl.ReportWriterControls = new RoportWriterTempletes.ReportWriterControls();
                newControl.ReportWriterControls.ReportWriterControlGroup = new ReportWriterControl[this.Adapter.DragDropControls.Controls.Count];

                // Each child is cast to IReportWriter and asked for its own template, so the
                // subtree is saved recursively in the adapter's child order.
                for (int i = 0; i < this.Adapter.DragDropControls.Controls.Count; i++)
                    newControl.ReportWriterControls.ReportWriterControlGroup[i] =
                        ((IReportWriter)this.Adapter.DragDropControls.Controls[i]).GetTemplateControl();
            }

            return newControl;
        }
        #endregion


        private ContextMenu contextMenu = new ContextMenu();
        private MenuItem deleteCurrentRow = new MenuItem("Delete current row");
        private MenuItem addUpRow = new MenuItem("Add a new row before current");
        private MenuItem addDownRow = new MenuItem("Add a new row after current");


        public ReportWriterRow()
            : base()
        {
            this.reportWriterPropertyObject = new ReportWriterPropertyObject(this);
            // This Type string is the label the row's property object reports. The function
            // controller accepts drops only from the tree view's or a select button's sender type.
            this.reportWriterPropertyObject.Type = "Block Row";
            this.Adapter = new ReportWriterRowAdapter(this);
            this.FunctionController = new ReportWriterFunctionControllerBase(this);
            this.FunctionController.AllowDropTypes = new string[] 
                    { ReportWriterTreeView.SenderType, ReportWriterSelectButton.SenderType };
            this.AutoScroll = false;
            this.BorderStyle = BorderStyle.None;
            this.BackColor = Color.Transparent;

            // Each item is inserted at index 0, so the menu ends up reversed: add before, add
            // after, delete.
            this.contextMenu.MenuItems.Add(0,this.deleteCurrentRow);
            this.contextMenu.MenuItems.Add(0,this.addDownRow);
            this.contextMenu.MenuItems.Add(0,this.addUpRow);
            this.ContextMenu = contextMenu;
            this.deleteCurrentRow.Click += new EventHandler(deleteCurrentRow_Click);
            this.addUpRow.Click += new EventHandler(addUpRow_Click);
            this.addDownRow.Click += new EventHandler(addDownRow_Click);
        }

        void deleteCurrentRow_Click(object sender, EventArgs e)
        {
            // A row placed directly on the section removes itself, and asks for confirmation only
            // when it has child controls. A row nested inside another control always asks, then
            // removes the outermost row enclosing it rather than itself.
            if (base.Parent.GetType().Equals(typeof(ReportWriterSection)))
            {
                if (base.Controls.Count > 0)
                {
                    DialogResult result = ShowMessageBox("Delete Row", "Are you sure to delete the current row ?", "deleteRow");
                    if (result == DialogResult.Yes)
                        base.Parent.Controls.Remove(this);
                }
                else
                    base.Parent.Controls.Remove(this);
            }
            else
            {
                DialogResult result = ShowMessageBox("Delete Row", "Are you sure to delete the current row ?", "deleteRow");
                if (result == DialogResult.Yes)
                {
                    Control firstRow = FindFirstRowParent(base.Parent);
                    firstRow.Parent.Controls.Remove(firstRow);
                }
            }
                
        }


        private DialogResult ShowMessageBox(string title, string defaultMessage, string messageID)
        {
            Evnevia.AppSettingConfiguration.AppConfigSetting appConfigSetting
                                    = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();
            // The text starts as defaultMessage. When app settings exist, it is replaced by the
            // localized caption for messageID, with defaultMessage passed again as the fallback to
            // that lookup. The title is shown as given.
            string languageCaption = defaultMessage;

            if (appConfigSetting != null)
                languageCaption =
                    Common.DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(appConfigSetting.LanguageCaptionDataTable,
                      appConfigSetting.LanguageCode, appConfigSetting.ApplicationName, messageID), defaultMessage);

            DialogResult result = MessageBox.Show(this, languageCaption, title,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            return result;
        }

        /// <summary>
        /// Climbs from control's parent and returns the outermost ReportWriterRow found; if none,
        /// returns the top-level control reached.
        /// </summary>
        private Control FindFirstRowParent(Control control)
        {
            // Example: for section > row A > table > cell > row B, row B passes the cell. The
            // climb starts at the table, records A, passes the section and returns A. The
            // top-level control itself is never tested, because the loop stops once Parent is
            // null.
            Control findControl = control.Parent;
            Control outerRow = null;
            while (findControl.Parent != null)
            {
                if (findControl.GetType().Equals(typeof(ReportWriterRow)))
                    outerRow = findControl;
                findControl = findControl.Parent;   
            }
            return outerRow != null ? outerRow : findControl;
        }

        void addUpRow_Click(object sender, EventArgs e)
        {
            if (base.Parent.GetType().Equals(typeof(ReportWriterSection)))
            {
                ReportWriterSection parent = (ReportWriterSection)base.Parent;
                // The new row goes one pixel above the current row: a row at Top 40 gives y 39.
                // The section's controller is reconfigured after the add.
                int y = base.Top - 1;
                parent.Adapter.AddDragDropControl(new ReportWriterRow(), 0, y);
                ((ReportWriterFunctionControllerBase)parent.FunctionController).ReConfigure();
            }
            else
            {
                Control findParent = FindFirstRowParent(base.Parent);
                // For a nested row the position comes from the outermost row, and that row's
                // parent is cast to ReportWriterSection, so it must sit directly on a section.
                ReportWriterSection parent = (ReportWriterSection)findParent.Parent;
                int y = findParent.Top - 1;
                parent.Adapter.AddDragDropControl(new ReportWriterRow(), 0, y);
                ((ReportWriterFunctionControllerBase)parent.FunctionController).ReConfigure();

            }
        }

        void addDownRow_Click(object sender, EventArgs e)
        {
            if (base.Parent.GetType().Equals(typeof(ReportWriterSection)))
            {
                ReportWriterSection parent = (ReportWriterSection)base.Parent;
                // This is the last pixel line of the current row: Top 40 and Height 25 give y 64.
                int y = base.Top + base.Height - 1;
                parent.Adapter.AddDragDropControl(new ReportWriterRow(), 0, y);
                ((ReportWriterFunctionControllerBase)parent.FunctionController).ReConfigure();
            }
            else
            {
                Control findParent = FindFirstRowParent(base.Parent);
                ReportWriterSection parent = (ReportWriterSection)findParent.Parent;
                int y = findParent.Top + findParent.Height - 1;
                parent.Adapter.AddDragDropControl(new ReportWriterRow(), 0, y);
                ((ReportWriterFunctionControllerBase)parent.FunctionController).ReConfigure();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // On Mono the transparent label of a row still being built paints this row before it
            // has a parent; there are no siblings to frame against yet.
            if (base.Parent == null)
                return;
            // Searches for the sibling row with the smallest Top. topest is seeded from the
            // control at index 0 when that control is a row.
            int index = -1, topest = -1;
            Pen p = new Pen(Color.Gainsboro);
            for (int i = 0; i < base.Parent.Controls.Count; i++)
                if (base.Parent.Controls[i].GetType().Equals(typeof(ReportWriterRow)))
                    if (i == 0)
                    {
                        topest = base.Parent.Controls[i].Top;
                        index = i;
                    }
                    else if (topest > base.Parent.Controls[i].Top)
                    {
                        topest = base.Parent.Controls[i].Top;
                        index = i;
                    }
            // The topmost row draws a full frame. Every other row starts its frame one pixel above
            // itself at full height, so its top edge falls outside the row and the bottom edge of
            // the row above acts as the divider. With Height 30, the topmost frame spans y 0 to 29
            // and the others y -1 to 29.
            if (index > -1)
                if (base.Parent.Controls[index] == this)
                    e.Graphics.DrawRectangle(p, 0, 0, base.Width - 1, base.Height - 1);
                else
                    e.Graphics.DrawRectangle(p, 0, -1, base.Width - 1, base.Height);
        }

        public virtual string RenderXsl(bool bRepeat, string strRepeat, string strN1)
        {
            string strResult = string.Empty;
            Control beforeControl = null;
            // Children are reordered by ReArrangeByLeft before the walk, so the output follows
            // that order rather than the order they were added.
            this.Adapter.DragDropControls.ReArrangeByLeft();

            IReportWriter rptWriter;
            foreach (IDragDropControl ctl in this.Adapter.DragDropControls.Controls)
                if (ctl is IReportWriter)
                {
                    rptWriter = (IReportWriter)ctl;
                    // Each writer gets the previously rendered writer as RefControl, and the first
                    // gets null. Children that are not IReportWriter are skipped and never become
                    // a reference.
                    rptWriter.ReportWriterPropertyObject.RefControl = beforeControl;
                    strResult += rptWriter.RenderXsl(bRepeat, strRepeat, strN1);
                    beforeControl = (Control)rptWriter;
                }
            return strResult;
            
        } 

    }
}
