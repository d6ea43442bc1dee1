/*
 * Holds shared settings for generating XSL around report HTML tables: an XSL variable name, a
 * border width and a previous table row count. Every setter, and
 * GenerateNewXslHtmlTableBorderVariable, writes under TimedLock on one private lock object, which
 * LockObject exposes so callers can lock on the same object. The getters read without taking the
 * lock.
 */
using System;
using log4net;
using Common.LoggerHelper;
using Common.ObjectHelper;

namespace Evnevia.UI.Controls.ReportWriters
{
	/// <summary>
	/// This class mainly controls the report generation's html table border number.
	/// </summary>
	public class XslHtmlTableGenerationVO
	{
		#region Private Variable Lists
		/// <summary>
		/// The lock object taken by all writers in this class.
		/// </summary>
		private object lockObj = new object();
		private string xslBorderWidthDivVariable = string.Empty;
		private int htmlTableBorderWidth = 0;
		private int previousTableRow = 0;
		#endregion

		#region Constructors
		public XslHtmlTableGenerationVO()
		{
			//do nothing
		}
		#endregion

		#region Getters and Setters of the Instance
		public object LockObject
		{
			get
			{
				return this.lockObj;
			}
		}

		public string XslBorderWidthVariable
		{
			get
			{
				return this.xslBorderWidthDivVariable;
			}
			set
			{
				using (TimedLock.Lock(lockObj))
				{
					this.xslBorderWidthDivVariable = value;
				}
			}
		}

		public int HtmlTableBorderWidth
		{
			get
			{
				return this.htmlTableBorderWidth;
			}
			set
			{
				using (TimedLock.Lock(lockObj))
				{
					this.htmlTableBorderWidth = value;
				}
			}
		}

		public int PreviousTableRowCount
		{
			get
			{
				return this.previousTableRow;
			}
			set
			{
				using (TimedLock.Lock(lockObj))
				{
					this.previousTableRow = value;
				}
			}
		}
		#endregion

		#region Public Functions
		public void GenerateNewXslHtmlTableBorderVariable()
		{
			string strVariable;
			// lock the table code instance object
			using (TimedLock.Lock(lockObj))
			{
				strVariable = Guid.NewGuid().ToString();
				// A GUID string in its hyphenated 36-character form becomes "var" followed by 32
				// hex digits, so each call yields a fresh name that starts with a letter.
				strVariable = "var" + strVariable.Replace("-", string.Empty);
				this.xslBorderWidthDivVariable = strVariable;
			}
		}
		#endregion
	}
}
