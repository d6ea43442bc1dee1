namespace Evnevia.Designer
{
    using System;

    /// <summary>
    ///     Klasa AppInfo.
    /// </summary>
    public class AppInfo
    {
        #region ozanaczenia członków prywatnych klasy AppInfo
        /// <summary>
        /// Every text starts as an empty string rather than null, so a freshly constructed AppInfo
        /// can be read and concatenated before any value is assigned.
        /// </summary>
        private string strOpen = String.Empty;
        private string strSave = String.Empty;
        private string strSaveAs = String.Empty;
        private string strBuild = String.Empty;
        private string strBuildAs = String.Empty;
        private string strFullName = String.Empty;
        private string strName = String.Empty;
        private string strSingleName = String.Empty;
        #endregion

        /// <summary>
        ///     Konstruktor klasy AppInfo.
        /// </summary>
        public AppInfo()
        {
        }

        #region właściwości klasy AppInfo
        /// <summary>
        ///     Właściwość <strong>Open</strong>.
        /// </summary>
        /// <value>
        ///     Get or set <code>Open</code>.
        /// </value>
        public string Open
        {
            // Each getter returns the backing field directly, so a value read right after a set is
            // the same string that was assigned.
            get { return this.strOpen; }
            // The setter stores the value as given with no check, so assigning null makes the
            // getter return null afterwards. The same holds for every other property in this
            // class.
            set { this.strOpen = value; }
        }

        /// <summary>
        ///     Właściwość <strong>Save</strong>.
        /// </summary>
        /// <value>
        ///     Get or set <code>Save</code>.
        /// </value>
        public string Save
        {
            get { return this.strSave; }
            set { this.strSave = value; }
        }

        /// <summary>
        ///     Właściwość <strong>SaveAs</strong>.
        /// </summary>
        /// <value>
        ///     Get or set <code>SaveAs</code>.
        /// </value>
        public string SaveAs
        {
            get { return this.strSaveAs; }
            set { this.strSaveAs = value; }
        }

        /// <summary>
        ///     Właściwość <strong>Build</strong>.
        /// </summary>
        /// <value>
        ///     Get or set <code>Build</code>.
        /// </value>
        public string Build
        {
            get { return this.strBuild; }
            // Build and BuildAs are separate texts just like Save and SaveAs. Setting one leaves
            // the other unchanged.
            set { this.strBuild = value; }
        }

        /// <summary>
        ///     Właściwość <strong>BuildAs</strong>.
        /// </summary>
        /// <value>
        ///     Get or set <code>BuildAs</code>.
        /// </value>
        public string BuildAs
        {
            get { return this.strBuildAs; }
            set { this.strBuildAs = value; }
        }

        /// <summary>
        ///     Właściwość <strong>FullName</strong>.
        /// </summary>
        /// <value>
        ///     Get or set <code>FullName</code>.
        /// </value>
        public string FullName
        {
            get { return this.strFullName; }
            // FullName, Name and SingleName are three independent fields. Changing one never
            // updates the others, so callers that need them to agree must set each one.
            set { this.strFullName = value; }
        }

        /// <summary>
        ///     Właściwość <strong>Name</strong>.
        /// </summary>
        /// <value>
        ///     Get or set <code>Name</code>.
        /// </value>
        public string Name
        {
            get { return this.strName; }
            set { this.strName = value; }
        }

        /// <summary>
        ///     Właściwość <strong>SingleName</strong>.
        /// </summary>
        /// <value>
        ///     Get or set <code>SingleName</code>.
        /// </value>
        public string SingleName
        {
            get { return this.strSingleName; }
            set { this.strSingleName = value; }
        }
        #endregion
    }
}
