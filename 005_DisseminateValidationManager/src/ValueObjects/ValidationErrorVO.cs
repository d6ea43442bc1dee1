/*
 * Collects validation messages under one ValidationErrorType. Each add sets the type, so the last
 * write wins, and appends the message only if it is not already present, under a TimedLock on
 * lockObj. ErrorMessage formats the stored list, and Dispose clears it.
 */
using System;
using System.Text;
using System.Collections;
using Common.ObjectHelper;

namespace DisseminateValidationManager.ValueObjects
{
	/// <summary>
	/// Summary description for ValidationErrorVO.
	/// </summary>
	[Serializable]
	public class ValidationErrorVO : IDisposable
	{
		#region "Variable declaration"

		/// <summary>
		/// One type covers all stored messages; adding a warning after an error leaves the type as
		/// warning.
		/// </summary>
		private ValidationErrorType mErrorType = ValidationErrorType.Nil;
		private ArrayList mErrorList = new ArrayList(255);

		private bool disposedValue = false;

		private object lockObj = new object();

		#endregion

		#region "Public properties"

		public ValidationErrorVO() : base()
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
		}

		/// <summary>
		/// Stores the caller's list itself, so later adds and Dispose change that list too.
		/// </summary>
		public ValidationErrorVO(ValidationErrorType errorType, ArrayList errorList) : this()
		{
			this.mErrorType = errorType;
			this.mErrorList = errorList;
		}

		public ValidationErrorVO(ValidationErrorType errorType, string errorMSG) : this()
		{
			this.AddValidationError(errorType, errorMSG);
		}

		/// <summary>
		/// Contains compares strings by value, so adding the same text twice keeps one entry.
		/// </summary>
		public void AddValidationErrorMessage(string msg)
		{
			using(TimedLock lockObject = TimedLock.Lock(this.lockObj))
			{
				//only unique value will be stored in the arraylist
				if (!this.mErrorList.Contains(msg))
					this.mErrorList.Add(msg);
			}
		}

		public void AddValidationError(ValidationErrorType vType, string errMSG)
		{
			using(TimedLock lockObject = TimedLock.Lock(this.lockObj))
			{
				this.ErrorType = vType;
				this.AddValidationErrorMessage(errMSG);
			}
		}

		public void AddValidationError(ValidationErrorType vType, ArrayList eList)
		{
			using(TimedLock lockObject = TimedLock.Lock(this.lockObj))
			{
				this.ErrorType = vType;

				foreach (string strErr in eList)
					this.AddValidationErrorMessage(strErr);
			}
		}

		/// <summary>
		/// Prefixes each message with the current type, one per line, and trims the last line
		/// break. Two messages a and b under ValidationWarning give Error Type: ValidationWarning -
		/// a, a line break, then Error Type: ValidationWarning - b.
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				StringBuilder sb = new StringBuilder(255);

				if (this.mErrorList != null && this.mErrorList.Count > 0)
				{
					foreach (string strError in this.mErrorList)
						sb.AppendFormat("Error Type: {0} - {1}\r\n", this.mErrorType.ToString(), strError);
				}

				return sb.ToString().Trim();
			}
		}

		public ValidationErrorType ErrorType
		{
			get
			{
				return this.mErrorType;
			}
			set
			{
				this.mErrorType = value;
			}
		}

		public ArrayList ErrorList
		{
			get
			{
				return this.mErrorList;
			}
			set
			{
				this.mErrorList = value;
			}
		}

		#endregion

		#region "Dispose pattern"

		/// <summary>
		/// On the first call with disposing true, empties and drops the list and the lock object,
		/// so ErrorList returns null afterwards; later calls only repeat the GC calls.
		/// </summary>
		private void Dispose(bool disposing)
		{
			try
			{
				if (!this.disposedValue)
				{
					if (disposing)
					{
						if (this.mErrorList != null)
						{
							this.mErrorList.Clear();
							this.mErrorList = null;
						}

						if (this.lockObj!=null)
							this.lockObj = null;
					}
				}
			}
			catch {}
			finally
			{
				this.disposedValue = true;

				try
				{
					if (disposing)
					{
						GC.SuppressFinalize(this);
						GC.Collect();
					}
				}
				catch {}
			}
		}

		#endregion
	}
}
