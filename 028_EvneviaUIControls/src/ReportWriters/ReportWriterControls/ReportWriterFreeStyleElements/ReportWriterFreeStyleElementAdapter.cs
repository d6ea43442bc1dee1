/*
 * Lays out a free-style element by stacking its children between the start tag, which is pinned at
 * the top, and the end tag below them. It then fits the element's height to that stack, and it
 * does no horizontal shifting.
 */
using System.Windows.Forms;

using Common;
using Evnevia.UI.Controls;
using Evnevia.UI.Controls.DragDropControl;
using Evnevia.UI.Controls.ReportWriters;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterElements;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls;

using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterFreeStyleElements
{
    public class ReportWriterFreeStyleElementAdapter : ReportWriterSectionAdapter
	{
        public ReportWriterFreeStyleElementAdapter(IDragDropControl ctlParent)
            : base(ctlParent) { }

        #region override
        public override int RePositionByLeft(int iStart)
        {
            // Left layout is a no-op; the start value passes through unchanged.
            return iStart;
        }

        public override int RePositionByTop(int iStart)
        {
            ReportWriterFreeStyleElement rwEle = (ReportWriterFreeStyleElement)ParentControl;

            rwEle.ElementStartTag.Top = 0;
            // Children start below the start tag plus VGap. For example, a tag height of 20 and a
            // VGap of 4 start them at 24, and the end tag goes wherever the base layout stops.
            iStart = base.RePositionByTop(VGap + rwEle.ElementStartTag.Height);
            rwEle.ElementEndTag.Top = iStart;
            iStart = rwEle.ElementEndTag.Top + rwEle.ElementEndTag.Height;

            return iStart;
        }

        public override int ReSizeHeight(int iStart)
        {
            ReportWriterFreeStyleElement rwEle = (ReportWriterFreeStyleElement)ParentControl;
            
            int heightOfTail = rwEle.ElementStartTag.Height + VGap;
            iStart = CalHeight(heightOfTail);
            // With no children, the height is the start tag + VGap + the end tag, e.g. 20 + 4 + 20
            // = 44. Otherwise it is VGap + the CalHeight result + the end tag.
            if (DragDropControls.Controls.Count == 0)
                return rwEle.Height = heightOfTail + rwEle.ElementEndTag.Height;
            else
                return rwEle.Height = VGap + iStart + rwEle.ElementEndTag.Height;
        }

        /// <summary>
        /// Left empty, so this adapter removes nothing here.
        /// </summary>
        public override void RemoveUnWantedControl()
        {
        }
        #endregion
	}
}
