using System;
using log4net;
using Evnevia.ValueObjects;

namespace Evnevia.DbDataService
{
    /// <summary>
    /// Base for the logging data services: subclasses build the data access layer, and a null layer
    /// means the database cannot be reached.
    /// </summary>
    public abstract class AbstractDataService : IDisposable
    {
        #region Protected members

        protected const int SleepTimeThreadSec = 5;
        protected TimeSpan lockObjectTimeSpan;
        protected bool disposedValue;
        protected ILog iLog;
        protected DataAccessLayer11.DataAccessLayerBaseClass dbAccess;
        protected SyncLockObject SyncLockObj;

        #endregion

        #region Constructor

        /// <summary>
        /// Seconds to wait for the shared lock before a LockTimeoutException, as the validators that
        /// share the same lock object wait.
        /// </summary>
        protected const int LockObjectTimeOutSecond = 20;

        /// <summary>
        /// Sets the logger and the lock shared by every writer of the logger, then has the subclass
        /// build its data access layer.
        /// </summary>
        protected AbstractDataService()
        {
            iLog = LogManager.GetLogger(GetType());
            SyncLockObj = SyncLockObject.GetInstance();
            lockObjectTimeSpan = TimeSpan.FromSeconds(LockObjectTimeOutSecond);

            ConstructDataAccessLayer();
        }

        #endregion

        #region Abstract functions

        /// <summary>
        /// Expected to set dbAccess; leaving it null makes DbCanConnect report false.
        /// </summary>
        public abstract void ConstructDataAccessLayer();

        #endregion

        #region Public functions

        public bool DbCanConnect
        {
            get
            {
                // Only tests that a layer object exists; no query is sent here.
                return dbAccess != null;
            }
        }

        #endregion

        #region Public functions

        /// <summary>
        /// IDisposable
        /// </summary>
        public virtual void Dispose()
        {
            // 呼叫自己, 且引數為 true.
            // Call ourselves, and the argument is true.
            Dispose(true);
        }

        /// <summary>
        /// 保護的 Dispose, 名稱可自訂.
        /// disposing 直爲 true 時, 才釋放 managed 資源.
        /// </summary>
        /// <param name="disposing">disposing.</param>
        protected virtual void Dispose(bool disposing)
        {
            // 確定要釋放資源.
            // Determine to release the resource.
            try
            {
                // Guards against repeated Dispose calls doing the release twice.
                if (!this.disposedValue)
                {
                    if (disposing)
                    {
                        if (iLog != null)
                            iLog = null;
                    }
                }
            }
            catch
            {}
            finally
            {
                // 保證必須執行.
                // Make sure that the resource is release.
                this.disposedValue = true;

                // The flag is set in finally, so even a failing release counts as disposed and is
                // not retried.
                if (disposing)
                {
                    // 取消呼叫 Finallize
                    // Call GC.SuppressFinalize, to cancel Finalize.
                    GC.SuppressFinalize(this);

                    // Runs a full collection on every explicit Dispose.
                    GC.Collect();
                }
            }
        }

        #endregion
    }
}
