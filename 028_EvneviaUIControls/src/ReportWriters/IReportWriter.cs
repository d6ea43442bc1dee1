/*
 * Report writer with a read-write property object and a method that returns its template control.
 * RenderXsl produces an XSL string from a repeat flag and two string arguments.
 */
using System;

namespace Evnevia.UI.Controls.ReportWriters
{
    /// <summary>
    /// IReportWriter
    /// </summary>
    public interface IReportWriter
    {
        /// <summary>
        /// ReportWriterPropertyObject
        /// </summary>
        ReportWriterPropertyObject ReportWriterPropertyObject
        {
            get;
            set;
        }
        /// <summary>
        /// GetTemplateControl
        /// </summary>
        Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes.ReportWriterControl GetTemplateControl();
        /// <summary>
        /// RenderXsl
        /// </summary>
        String RenderXsl(Boolean bRepeat, String strRepeat, String strN1);
    }
}
