// Stands in for Adobe Acrobat's application object (COM class AcroExch.App of the Acrobat type
// library Interop.Acrobat). Acrobat is not installed on these hosts; the documents it would show
// are kept in this process.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Interop.Acrobat
{
    public interface CAcroApp
    {
        bool Exit();
        bool CloseAllDocs();
        object GetActiveDoc();
    }

    public interface AcroApp : CAcroApp
    {
    }

    [Guid("5C0F7A3E-9B0D-4F7E-8E51-3A6C2D1B7E01")]
    public class AcroAppClass : AcroApp
    {
        /// <summary>
        /// View documents open in "Acrobat", most recently opened last. Like the one Acrobat
        /// process, this list is shared by every application object.
        /// </summary>
        internal static readonly List<AcroAVDocClass> OpenDocs = new List<AcroAVDocClass>();

        public bool Exit()
        {
            return true;
        }

        public bool CloseAllDocs()
        {
            lock (OpenDocs)
            {
                foreach (AcroAVDocClass doc in OpenDocs.ToArray())
                    doc.Close(1);
            }
            return true;
        }

        public object GetActiveDoc()
        {
            lock (OpenDocs)
            {
                return OpenDocs.Count > 0 ? OpenDocs[OpenDocs.Count - 1] : null;
            }
        }
    }
}
