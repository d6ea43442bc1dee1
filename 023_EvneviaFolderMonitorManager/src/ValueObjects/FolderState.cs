using System;

namespace Evnevia.FolderMonitorManager.ValueObjects
{
    /// <summary>
    /// State of a watched sub-folder in the monitor table. Nil is the value of a new entry,
    /// Initial and Deleted entries are skipped by the scan loop, and Deleted entries are purged.
    /// </summary>
    [Serializable]
    public enum FolderState
    {
        Nil,
        Initial,
        Created,
        Renamed,
        Deleted,
        UnDefined
    }
}
