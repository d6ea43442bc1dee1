using System;
using System.Collections;
using System.Text;
using Common;

using Common.ObjectHelper;

namespace Evnevia.ValueObjects
{
	#region Error Occur Event
	/// <summary>
	/// Define the method delegate function use by the Data Layer to fire event during run time.
	/// </summary>
	/// <remarks>
	/// To be use with Classic COM+ event handling because the event is unable to handle
	/// .NET Framework event outside the process arcitecture
	/// </remarks>
	[Serializable]
	public delegate void ErrorOccurHandler(System.Collections.ArrayList errorList);
	#endregion
	/// <summary>
	/// Base for every value object here. It derives from MarshalByRefObject, so remote callers hold
	/// a proxy instead of a copy, and it tracks state, dirtiness, timestamps and errors under a
	/// shared lock object.
	/// </summary>
	[Serializable]
	/// <summary>
	/// An abstract class for value object.
	/// </summary>
	public class AbstractValueObject : MarshalByRefObject , IDisposable
	{

		#region Error Occur Event
		//use with Concurrent mode in COM+
		/// <summary>
		/// Event handler attach to Error occur in DataLayer
		/// </summary>
		private ErrorOccurHandler errorOccurEvent;
		/// <summary>
		/// Event handler attach to Error occur in DataLayer
		/// </summary>
		public event ErrorOccurHandler ErrorOccurEvent
		{
			// Synchronized add and remove lock the whole instance, so concurrent subscribe and
			// unsubscribe calls cannot lose a handler when the delegate is recombined.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				errorOccurEvent += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				errorOccurEvent -= value;
			}
		}
		#endregion

		/// <summary>
		/// Internal persistent field.
		/// </summary>
		protected bool disposedValue = false;

		/// <summary>
		/// Internal persistent states field.
		/// </summary>
		protected bool isDirty = false;
		/// <summary>
		/// internal persistent field for instanceID.  Defaulted to empty string.
		/// </summary>
		protected string instanceID = string.Empty;
		/// <summary>
		/// internal persistent field for created date time.
		/// </summary>
		protected System.DateTime createDateTime = System.DateTime.Now;
		/// <summary>
		/// internal persistent field for latest modified date time.
		/// </summary>
		protected System.DateTime modifyDateTime = System.DateTime.Now;
		
		/// <summary>
		/// internal field for the locking object.
		/// </summary>
		protected object syncRoot = new object();
		/// <summary>
		/// internal field for the state of object.
		/// </summary>
		protected ValueObjectEnum.ValueObjectStatus voStatus = ValueObjectEnum.ValueObjectStatus.IsGhost;
		
		/// <summary>
		/// internal persistent field.
		/// </summary>
		protected ArrayList errorList = new ArrayList(255);//default to 255 error.

		/// <summary>
		/// Constructor
		/// </summary>
		public AbstractValueObject()
		{
			// Runs a virtual method from the base constructor, so an override runs before the
			// derived class's own constructor body.
			InitialInstanceVars();
		}

		/// <summary>
		/// Public method.
		/// </summary>
		public bool HasError {get{return (errorList != null && errorList.Count > 0) ? true : false;}}
		/// <summary>
		/// Public method.
		/// </summary>
		public string InstanceID{get{return instanceID;}}
		/// <summary>
		/// Every TimedLock in this hierarchy locks this one object, so derived setters and the base
		/// state checks serialize against each other.
		/// </summary>
		public object SyncRoot{get{return syncRoot;}}
		/// <summary>
		/// Public method.
		/// </summary>
		public System.DateTime CreationDateTime {get{return createDateTime;}}
		/// <summary>
		/// Public method.
		/// </summary>
		public System.DateTime ModifiedDateTime {get{return modifyDateTime;}}
		/// <summary>
		/// public method.
		/// </summary>
		public System.Collections.ArrayList ErrorList
		{
			// Returns the live list rather than a copy, so callers that change it bypass
			// AddErrorMessage's duplicate and empty checks.
			get{return errorList;}
			set
			{
				// May be set to null. HasError, AddErrorMessage, ClearErrorMessageList and
				// GetErrorMessage all allow for that.
				errorList = value;
				RenewalModifiedDate();
			}
		}
		/// <summary>
		/// public method.
		/// </summary>
		public bool IsGhost()
		{
			// The status checks hold the lock only while comparing voStatus, so the answer can be
			// stale by the time the caller acts on it.
			TimedLock __lock__=TimedLock.Lock(SyncRoot); try {return (voStatus == ValueObjectEnum.ValueObjectStatus.IsGhost) ? true : false;
}
			finally{__lock__.Dispose();}

		}
		/// <summary>
		/// public method.
		/// </summary>
		public bool IsLoaded()
		{
			TimedLock __lock__=TimedLock.Lock(SyncRoot); try {return (voStatus == ValueObjectEnum.ValueObjectStatus.IsLoaded) ? true : false;
}
			finally{__lock__.Dispose();}
		}
		/// <summary>
		/// public method.
		/// </summary>
		public bool IsNewAddState()
		{
			TimedLock __lock__=TimedLock.Lock(SyncRoot); try {return (voStatus == ValueObjectEnum.ValueObjectStatus.IsNewAdd) ? true : false;
}
			finally{__lock__.Dispose();}
		}
		/// <summary>
		/// public method.
		/// </summary>
		public bool IsEditState()
		{
			TimedLock __lock__=TimedLock.Lock(SyncRoot); try {return (voStatus == ValueObjectEnum.ValueObjectStatus.IsEdited) ? true : false;
}
			finally{__lock__.Dispose();}

		}
		/// <summary>
		/// public method.
		/// </summary>
		public bool IsMarkDelete()
		{
			TimedLock __lock__=TimedLock.Lock(SyncRoot); try {return (voStatus == ValueObjectEnum.ValueObjectStatus.IsMarkDelete) ? true : false;
}
			finally{__lock__.Dispose();}

		}
		/// <summary>
		/// public method.
		/// </summary>
		public bool IsDeleted()
		{
			TimedLock __lock__=TimedLock.Lock(SyncRoot); try {return (voStatus == ValueObjectEnum.ValueObjectStatus.IsDeleted) ? true : false;
}
			finally{__lock__.Dispose();}

		}
		/// <summary>
		/// public method.
		/// </summary>
		public bool IsSelected()
		{
			TimedLock __lock__=TimedLock.Lock(SyncRoot); try {return (voStatus == ValueObjectEnum.ValueObjectStatus.IsSelected) ? true : false;
}
			finally{__lock__.Dispose();}

		}
		/// <summary>
		/// public method.
		/// </summary>
		public virtual void AddErrorMessage(string msg)
		{
			// Null or empty messages are dropped, so HasError never turns true because of a blank
			// entry.
			if(!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(msg))
			{
				// Recreates the list if ErrorList was set to null, so this never throws on a null
				// list.
				if(errorList == null)
					errorList = new ArrayList(255);// default capacity is 255

				// Duplicates are ignored. Adding "Timeout" twice leaves one entry, so the list
				// holds distinct messages in first-seen order.
				if(!errorList.Contains(msg)) 
					errorList.Add(msg);
			}
		}
		/// <summary>
		/// public method.
		/// </summary>
		public virtual void ClearErrorMessageList()
		{
			if(errorList != null)
				errorList.Clear();
		}
		/// <summary>
		/// public method.
		/// </summary>
		public void SetDirty()
		{
			// A ghost object is never marked dirty, but its modified time is still renewed.
			TimedLock __lock__= TimedLock.Lock(SyncRoot); try { if(voStatus != ValueObjectEnum.ValueObjectStatus.IsGhost){isDirty=true;}
				RenewalModifiedDate();
}
			finally{__lock__.Dispose();}

		}
		/// <summary>
		/// public method.
		/// </summary>
		public void ClearDirty()
		{
			TimedLock __lock__=TimedLock.Lock(SyncRoot); try {isDirty=false;
}
			finally{__lock__.Dispose();}

		}
		/// <summary>
		/// public method.
		/// </summary>
		public bool IsDirty()
		{
			TimedLock __lock__=TimedLock.Lock(SyncRoot); try {return isDirty;
}
			finally{__lock__.Dispose();}
		}
		/// <summary>
		/// public method.
		/// </summary>
		public virtual bool HasErrorOccurEvent()
		{
			// Only reports whether any handler is attached. Nothing in this class raises the
			// event.
			bool retVal = (this.errorOccurEvent == null) ? false: true;
			return retVal;
		}
		/// <summary>
		/// public method.
		/// </summary>
		public virtual int ErrorOccurEventList()
		{
			// Gives the number of attached handlers, and 0 when there are none.
			if(this.errorOccurEvent != null)
				return this.errorOccurEvent.GetInvocationList().Length;
			else
				return 0;
		}
		/// <summary>
		/// public method.
		/// </summary>
		public virtual string GetErrorMessage()
		{
			string retValue = string.Empty;
			if(errorList != null && errorList.Count > 0)
			{
				// Joins the messages with CRLF and no trailing separator. ["A","B"] gives
				// "A\r\nB", and an empty or null list gives an empty string.
				System.Text.StringBuilder errors = new StringBuilder(255);
				foreach(string e in errorList)
				{
					if(errors.Length == 0)
						errors.Append(e);
					else
						errors.AppendFormat("\r\n{0}",e);
				}
				retValue = errors.ToString();
				errors.Length = 0;
				errors = null;
			}
			return retValue;
		}

		/// <summary>
		/// protected method.
		/// </summary>
		protected virtual void InitialInstanceVars()
		{
			// Example key: "202401311530451234-1F2E...". It is a 18-digit timestamp to the
			// ten-thousandth of a second, a dash, then an uppercase dashed GUID.
			instanceID = CreateUniqueKey(true,true);
		}
		/// <summary>
		/// protected method.
		/// </summary>
		protected virtual string CreateUniqueKey(bool keepDash, bool addDateTimeStamp)
		{
			string retVal = string.Empty;
			// Uniqueness comes from the GUID. The timestamp prefix only makes keys sort roughly by
			// creation time.
			TimedLock __lock__=TimedLock.Lock(syncRoot); try {retVal = System.Guid.NewGuid().ToString().ToUpper();
				if(!keepDash)
					retVal = retVal.Replace("-",string.Empty);
				if(addDateTimeStamp)
					retVal = string.Format("{0}-{1}",System.DateTime.Now.ToString("yyyyMMddHHmmssffff"),retVal );
			
}
			finally{__lock__.Dispose();}

			return retVal;
		}
		/// <summary>
		/// Protected method.
		/// </summary>
		protected void RenewalModifiedDate()
		{
			// Uses local time, the same as createDateTime, so the two timestamps can be compared.
			modifyDateTime = System.DateTime.Now;
		}	
		/// <summary>
		/// Public method.
		/// </summary>
		public virtual void Dispose()
		{
			Dispose(true);
		}
		/// <summary>
		/// Protected method.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			try
			{
				if(!this.disposedValue)
				{
					if(disposing)
					{
						// After disposal syncRoot is null. Any later call that locks SyncRoot
						// receives null, so the object must not be used once disposed.
						if(syncRoot != null)
						{
							syncRoot = null;
						}
					}							
				}
			}
			catch{}//suppress any error occur during disposing
			finally
			{
				// Set in finally, so a second Dispose call does nothing even if the first one
				// failed partway.
				this.disposedValue = true;
				try
				{
					if(disposing)
					{											
						// Only an explicit Dispose suppresses the finalizer. The finalizer path
						// passes false and skips both GC calls.
						System.GC.SuppressFinalize(this);//suppress finalizer from calling
						System.GC.Collect(0);
					}
				}
				catch{}
			}
		}
		/// <summary>
		/// Destructor.
		/// </summary>
		~AbstractValueObject() 
		{
			// Errors are swallowed because an exception escaping a finalizer would end the
			// process.
			try
			{	Dispose(false);}
			catch{}
		}

	}
}
