/*
 * Carries a destination folder name and a flag for whether it has a backend system, on top of the
 * base object's ID, status and error list.
 */
using System;

namespace DisseminateValidationManager.ValueObjects
{
	[Serializable]
	public class DisseminateDestinationFolderVO : AbstractDisseminateValueObject
	{
		private string folderName = string.Empty;
		private bool hasBackendSystem = false;

		#region Constructor
		public DisseminateDestinationFolderVO() : base()
		{
        }

        public DisseminateDestinationFolderVO(string folderName, bool hasBackendSystem) : this()
		{
			this.folderName = folderName;
			this.hasBackendSystem = hasBackendSystem;
		}
		#endregion

		#region value object properties
		/// <summary>
		/// These setters assign directly, without taking the lock or marking the object dirty.
		/// </summary>
		public string FolderName
		{
			get	{ return this.folderName; }
			set	{ this.folderName = value; }
		}

        public bool HasBackendSystem
        {
            get { return this.hasBackendSystem; }
            set { this.hasBackendSystem = value; }
        }
		#endregion
	}
}
