using System;
using System.Collections;

namespace Evnevia.ValueObjects
{
	/// <summary>
	/// 同步鎖物件封裝
	/// </summary>
	public class SyncLockObjectVO : AbstractValueObject
	{
        /// <summary>
        /// 同步鎖物件
        /// </summary>
        private object lockObj = new object();

		/// <summary>
		/// 建構式
		/// </summary>
        public SyncLockObjectVO()
		{
            
		}

		/// <summary>
		/// 同步鎖物件
		/// </summary>
		public object LockObject
		{
			get
			{
				return this.lockObj;
			}
		}
	}

    /// <summary>
    /// SyncLockObject 的摘要描述。
    /// </summary>
    public class SyncLockObject : SyncLockObjectVO
    {
        /// <summary>
        /// 單例物件
        /// </summary>
        private static SyncLockObject mObj;

        /// <summary>
        /// 單例物件檢查旗標
        /// </summary>
        private static bool mCheckFlag;

        private static readonly object mInitLock = new object();

        /// <summary>
        /// 建構式
        /// </summary>
        private SyncLockObject()
        {
        }

        /// <summary>
        /// 單例物件
        /// </summary>
        /// <returns></returns>
        public static SyncLockObject GetInstance()
        {
            // The check-then-create runs under a lock, so first calls on different threads share
            // one instance and so one LockObject.
            lock (mInitLock)
            {
                if (mCheckFlag == false)
                {
                    mObj = new SyncLockObject();
                    mCheckFlag = true;
                    return mObj;
                }
                else
                    return mObj;
            }
        }
    }
	
	/// <summary>
	/// 檢查ValueObject欄位值事件參數
	/// </summary>
	public class ValueObjectContentChangedEventArgs :  System.EventArgs
	{
		/// <summary>
		/// 欄位名稱
		/// </summary>
		private string	changedPropertyName = string.Empty;

		/// <summary>
		/// 建構式
		/// </summary>
        public ValueObjectContentChangedEventArgs()
		{
		}

		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="changedPropertyName"></param>
        public ValueObjectContentChangedEventArgs(string changedPropertyName) : this()
		{
			this.changedPropertyName = changedPropertyName;
		}

		/// <summary>
		/// 欄位名稱
		/// </summary>
		public string ChangedPropertyName
		{
			get{return this.changedPropertyName;}
			set{this.changedPropertyName = value;}
		}
	} // end class

    /// <summary>
    /// ValueObject錯誤參數
    /// </summary>
    public class ValueObjectErrorEventArgs : EventArgs
    {
        private ArrayList _errMSG = null;

        /// <summary>
        /// 建構式
        /// </summary>
        public ValueObjectErrorEventArgs()
        {
        }

        /// <summary>
        /// 建構式
        /// </summary>
        /// <param name="el"></param>
        public ValueObjectErrorEventArgs(ArrayList el)
            : this()
        {
            this._errMSG = el;
        }

        /// <summary>
        /// 錯誤訊息
        /// </summary>
        public ArrayList ErrorMessageList
        {
            get { return _errMSG; }
            set
            {
                try
                {
                    // Stores the list by reference, so the caller and this object share it. Null
                    // is allowed.
                    _errMSG = value;
                }
                catch
                {
                    throw;
                }
            }
        }
    }

   
} // end namespace
