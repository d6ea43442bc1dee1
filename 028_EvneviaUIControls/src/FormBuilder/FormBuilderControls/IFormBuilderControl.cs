using System;

namespace Evnevia.UI.Controls.FormBuilder.FormBuilderControls
{
    /// <summary>
    /// IFormBuilderControl
    /// </summary>
    public interface IFormBuilderControl
    {
        /// <summary>
        /// RenderTag
        /// </summary>
        String RenderTag();
    }
}
