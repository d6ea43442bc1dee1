using System;

namespace Evnevia.UI.Controls.MapControls
{
    /// <summary>
    /// IDataComponent
    /// </summary>
    public interface IDataComponent
    {
        /// <summary>
        /// DataComponentId
        /// </summary>
        String DataComponentId
        {
            // Read-only through this interface.
            get;
        }
        /// <summary>
        /// TargetMappings
        /// </summary>
        DataComponentCollection TargetMappings
        {
            // Mappings are kept per direction, and each collection can be replaced whole through
            // its setter.
            get;
            set;
        }
        /// <summary>
        /// SourceMappings
        /// </summary>
        DataComponentCollection SourceMappings
        {
            get;
            set;
        }
    }
}
