/*
 * Hosts the report design surface: a scrolling panel that owns one ReportWriterSection and tracks
 * whether Ctrl is held for multi-selection. XSL rendering and template save/load are forwarded to
 * the section. Loading a template runs four helper passes over the section in a fixed order, and
 * the template produced for saving is pinned to the origin.
 */
using System;
using System.Windows.Forms;
using Evnevia.Data.Xml;
using Evnevia.Data.Xml.SchemaInstances;
using System.Drawing;
using Evnevia.UI.Controls.DragDropControl;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWritterSelectButtons;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
using Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews;

namespace Evnevia.UI.Controls.ReportWriters
{
    public class ReportWriterPage : Panel
    {
        ReportWriterSection section = new ReportWriterSection();
        private bool mbMultiSelect = false;

        public ReportWriterPage()
            : base()
        {
            this.BorderStyle = BorderStyle.None;
            this.BackColor = SystemColors.AppWorkspace;
            this.AllowDrop = false;
            this.AutoScroll = true;
            this.Controls.Add(section);
            
            section.BackColor = Color.White;
            section.Location = new Point(0, 0);
            section.Size = new Size(796, 628);
            section.Click += new EventHandler(section_Click);
            section.AutoScroll = false;
            // Docking to the top stretches the section to the panel width while keeping the
            // 628-pixel height set above.
            section.Dock = DockStyle.Top;
          
            this.KeyDown +=new KeyEventHandler(ReportWriterPage_KeyDown);
            this.KeyUp +=new KeyEventHandler(ReportWriterPage_KeyUp);
        }
    
        void section_Click(object sender, EventArgs e)
        {
            // A click on the section itself is reported to the section's own adapter as focus on
            // the section.
            this.section.Adapter.OnChildFocus(this.section);
        }
        public ReportWriterSection FirstPage
        {
            get { return this.section; }
            set { this.section = value; }
        }

        public string RenderXsl(string strRootElement,string strNameSpace,string strSL,string dataInfo)
        {
            this.section.SchemaLocation = strSL;
            // The schema location is stored on the section before rendering, and the section is
            // rendered as not repeated with an empty repeat string.
            return this.section.RenderXsl(false, "",strRootElement,strNameSpace,dataInfo);
        }

        public ReportWriterControl GetTemplateControl()
        {
            ReportWriterControl newOne = this.section.GetTemplateControl();
            // The saved root is reset to 0,0 whatever the section's current location.
            newOne.ReportWriterControlProperty.Left = 0;
            newOne.ReportWriterControlProperty.Top = 0;
            return newOne;
        }

        public void SetTemplateControls(ReportWriterControl ctlTemp)
        {
            if (ctlTemp != null)
            {
                // Order matters. SetProperty suspends the section's controller and applies its
                // settings. SetTemplateControls then builds the child tree, suspending each new
                // control the same way. Resume walks the whole tree to resume every controller,
                // and Reconfig runs last, once every control exists.
                ReportWriterTemplateHelper.SetProperty(this.section, ctlTemp.ReportWriterControlProperty);
                ReportWriterTemplateHelper.SetTemplateControls(this.section, ctlTemp);
                ReportWriterTemplateHelper.Resume(this.section);
                ReportWriterTemplateHelper.Reconfig(this.section);
            }
        }

        void ReportWriterPage_KeyDown(object sender, KeyEventArgs e)
        {
            // Holding Ctrl turns multi-select on until KeyUp for the same key clears it. Other
            // code can also set the flag through MultiSelect.
            if (e.KeyCode == Keys.ControlKey)
                this.mbMultiSelect = true;
        }

        void ReportWriterPage_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey)
                this.mbMultiSelect = false;
        }

        public bool MultiSelect
        {
            get { return this.mbMultiSelect; }
            set { this.mbMultiSelect = value; }
        }
    }
}
