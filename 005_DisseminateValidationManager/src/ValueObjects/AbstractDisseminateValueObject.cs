/*
 * Base for the dissemination value objects. Each instance gets a unique, timestamped objectID when
 * it is built, and carries a status (Nil, Warning, PartialError or Error), a dirty flag and a list
 * of ValidationErrorVO entries. Adding an error goes through DetermineVOObjectStatus, which raises
 * the status through the SetVO…Status methods, and those mark the object dirty. ResetVOStatus
 * returns it to Nil and clean. Setters take lockObj through TimedLock, and subclasses chain
 * Dispose(bool) so their own members are released before this class's cleanup.
 */
using System;
using System.Collections;
using System.Xml;
using System.Threading;
using System.IO;

using Common.ObjectHelper;
using Common.ExceptionHelper;
using Common.FileHelper;
using Common.StringHelper;

namespace DisseminateValidationManager.ValueObjects
{
	[Serializable]
	public abstract class AbstractDisseminateValueObject : IDisposable
	{
		protected bool disposedValue = false;
		protected string objectID = string.Empty;
		protected object lockObj = new Object();

		// error handling related
		protected string keyID = string.Empty;
		protected string parentKey = string.Empty;
		protected ValueObjectStatus voStatus = ValueObjectStatus.Nil;
		/// <summary>
		/// Holds the entries added by AddValidationError; 255 is only the initial capacity, not a
		/// limit.
		/// </summary>
		protected ArrayList errorList = new ArrayList(255);

		// backup schema and global variable
		protected string schemaFolder = string.Empty;
		/// <summary>
		/// Set by every setter and status change; ResetVOStatus is the place that clears it.
		/// </summary>
		protected bool isDirty = false;
		
		#region Constructor
		/// <summary>
		/// keyID starts equal to objectID and stays so until KeyID is set or BuildupKeyIDValue
		/// builds it from a parent key.
		/// </summary>
		public AbstractDisseminateValueObject() 
		{
			GenerateUniqueKey();
			this.keyID = this.objectID;
		}
		#endregion

		#region VO properties
		public ValueObjectStatus VOStatus
		{
			get { return voStatus; }
		}

		public object LockObject
		{
			get { return lockObj; }
		}

		public string ParentKey
		{
			get { return parentKey; }
			set 
			{ 
				using (TimedLock.Lock(this.lockObj))
				{
					parentKey = value; 
					this.SetVODirtyStatus();
				}
			}
		}

		public string KeyID
		{
			get { return keyID; }
			set 
			{ 
				using (TimedLock.Lock(this.lockObj))
				{
					keyID = value; 
					this.SetVODirtyStatus();
				}
			}
		}

		public string ObjectID
		{
			get { return objectID; }
		}

        public string SchemaFolder
        {
            get { return schemaFolder; }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    schemaFolder = value;
                    SetVODirtyStatus();
                }
            }
        }

		public ArrayList ErrorList
		{
			get { return errorList; }
		}
		#endregion

		#region utility
		/// <summary>
		/// Produces an 18-digit local timestamp (year down to ten-thousandths of a second), a
		/// hyphen and the GUID as 32 uppercase hex digits without hyphens, 51 characters in all.
		/// The GUID keeps two IDs distinct even when they share a timestamp.
		/// </summary>
		protected virtual void GenerateUniqueKey()
		{
			using (TimedLock.Lock(this.lockObj))
			{
				this.objectID = System.Guid.NewGuid().ToString();
				this.objectID = this.objectID.Replace("-", string.Empty).ToUpper();
				this.objectID = string.Format("{0}-{1}", DateTime.Now.ToString("yyyyMMddHHmmssffff"), objectID);
			}
		}

		public bool HasError()
		{
			bool hasError = false;
            hasError = this.voStatus == ValueObjectStatus.Error;
			return hasError;
		}

		public bool HasWarning()
		{
			bool hasWarning = false;
            hasWarning = this.voStatus == ValueObjectStatus.Warning;
			return hasWarning;
		}

		public bool HasErrorOrWarning()
		{
			bool hasErrorOrWarning = false;

			if( this.voStatus == ValueObjectStatus.Error || this.voStatus == ValueObjectStatus.Warning )
				hasErrorOrWarning = true;

			return hasErrorOrWarning;
		}

		public bool IsDirty()
		{
			return isDirty;
		}

		/// <summary>
		/// Error outranks every other status: the warning setters below do not replace it unless
		/// forced.
		/// </summary>
		public virtual void SetVOErrorStatus() 
		{
			using (TimedLock.Lock(this.lockObj))
			{
				this.voStatus = ValueObjectStatus.Error;
				SetVODirtyStatus();
			}
		}

		public virtual void SetVOWarningStatus() 
		{
			using (TimedLock.Lock(this.lockObj))
			{
				if( this.voStatus != ValueObjectStatus.Error )
				{
					this.voStatus = ValueObjectStatus.Warning;
					SetVODirtyStatus();
				}
			}
		}

		/// <summary>
		/// With compulsorySet true, even an Error status is replaced by Warning; with false it
		/// behaves like the overload above.
		/// </summary>
		public virtual void SetVOWarningStatus(bool compulsorySet) 
		{
			using (TimedLock.Lock(this.lockObj))
			{
				if( this.voStatus != ValueObjectStatus.Error || compulsorySet == true )
				{
					this.voStatus = ValueObjectStatus.Warning;
					SetVODirtyStatus();
				}
			}
		}

		public virtual void SetVODirtyStatus()
		{
			using (TimedLock.Lock(this.lockObj))
			{
				this.isDirty = true;
			}
		}

		public virtual void ResetVOStatus()
		{
			using (TimedLock.Lock(this.lockObj))
			{
				this.voStatus = ValueObjectStatus.Nil;
				this.isDirty = false;
			}
		}
		#endregion

		#region IDisposable thing
		public virtual void Dispose() 
		{
			Dispose(true);
		}

		/// <summary>
		/// disposedValue is set in the finally block, so a second call skips cleanup even when the
		/// first one threw. Exceptions during cleanup are swallowed. Subclasses release their own
		/// members first and then call this.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			try 
			{
				if (!disposedValue) 
				{
					if (disposing) 
					{
						if (this.lockObj != null)
							this.lockObj = null;

						if (this.errorList != null)
						{
							this.errorList.Clear();
							this.errorList = null;
						}
					}
				}
			}
			catch 
			{ }
			finally 
			{
				disposedValue = true;

				try 
				{
					if (disposing)
					{
						GC.SuppressFinalize(this);
						GC.Collect();
					}
				}
				catch { }
			}
		}
		#endregion

		#region super k
		/// <summary>
		/// Stores the parent key and then rebuilds keyID from it. Unlike the ParentKey and KeyID
		/// setters, this neither locks nor marks the object dirty.
		/// </summary>
		public virtual void BuildupKeyIDValue(string parentKey)
		{
			this.parentKey = parentKey;
			BuildupKeyIDValue();
		}

		public virtual void BuildupKeyIDValue()
		{
			this.keyID = ValidationValueObjectHelper.ConstructVOKeyValue(parentKey, objectID);
		}
		#endregion

		/// <summary>
		/// Returns null in three cases: the path is null or empty, the file does not exist, or
		/// loading fails. Only the failure case records a ValidationFatalError, which sets the
		/// status to Error, so callers can tell the cases apart through HasError or ErrorList.
		/// </summary>
		public virtual XmlDocument LoadXmlData(string xmlFile)
		{
			XmlDocument document = null;
			
			try
			{
				if( !CheckNullEmptyString.IsNullEmptyString(xmlFile) )
				{
                    if( File.Exists(xmlFile) )
					{
						document = new XmlDocument();
						document.Load(xmlFile);
					}
				}
			}
			catch(Exception exp)
			{
				AddValidationError(ValidationErrorType.ValidationFatalError, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp));
				document = null;
			}

			return document;
		}

		public virtual void AddValidationError(ValidationErrorType vType, string errMSG)
		{
			ValidationErrorVO vo = new ValidationErrorVO(vType, errMSG);

			// Contains relies on ValidationErrorVO equality, so an equal entry is neither added
			// again nor allowed to change the status.
			if( !this.errorList.Contains(vo) )
			{
				using (TimedLock.Lock(this.lockObj))
				{
					this.errorList.Add(vo);
					DetermineVOObjectStatus(vo.ErrorType);
				}
			}
		}

		public virtual void AddValidationError(ValidationErrorType vType, ArrayList eList)
		{
			ValidationErrorVO vo = new ValidationErrorVO(vType, eList);

			if( !this.errorList.Contains(vo) )
			{
				using (TimedLock.Lock(this.lockObj))
				{
					this.errorList.Add(vo);
					DetermineVOObjectStatus(vo.ErrorType);
				}
			}
		}

		/// <summary>
		/// Error is left as is; any other status becomes PartialError, without taking the lock or
		/// touching isDirty.
		/// </summary>
		protected virtual void SetPartialErrorStatus()
		{
			if( this.voStatus != ValueObjectStatus.Error )
				this.voStatus = ValueObjectStatus.PartialError;
		}

		/// <summary>
		/// ValidationError and ValidationFatalError both set Error. ValidationWarning sets Warning
		/// only when the status is not already Error. A type not listed leaves the status
		/// unchanged.
		/// </summary>
		protected virtual void DetermineVOObjectStatus(ValidationErrorType vType)
		{
			switch(vType)
			{
				case ValidationErrorType.ValidationError:
				case ValidationErrorType.ValidationFatalError:
					SetVOErrorStatus();
					break;

				case ValidationErrorType.ValidationWarning:
					SetVOWarningStatus();
					break;
			}
		}
	}
}
