/*
 * Defines a small exception hierarchy. DbDataServiceException derives from System.Exception, and
 * the insert, update, delete and query exceptions each derive from it, so one catch of the base
 * type handles all four. Each class offers only a parameterless constructor and one that takes a
 * message, and none accepts an inner exception.
 */
using System;

namespace Evnevia.DbDataService
{
    public class DbDataServiceException : Exception
    {
        public DbDataServiceException()
        {
        }

        public DbDataServiceException(string errMsg)
            : base(errMsg)
        {
        }
    }

    public class DbDataServiceInsertException : DbDataServiceException 
    {
        public DbDataServiceInsertException()
        {
        }

        public DbDataServiceInsertException(string errMsg)
            : base(errMsg)
        {
        }
    }

    public class DbDataServiceUpdateException : DbDataServiceException
    {
        public DbDataServiceUpdateException()
        {
        }

        public DbDataServiceUpdateException(string errMsg)
            : base(errMsg)
        {
        }
    }

    public class DbDataServiceDeleteException : DbDataServiceException
    {
        public DbDataServiceDeleteException()
        {
        }

        public DbDataServiceDeleteException(string errMsg)
            : base(errMsg)
        {
        }
    }

    public class DbDataServiceQueryException : DbDataServiceException
    {
        public DbDataServiceQueryException()
        {
        }

        public DbDataServiceQueryException(string errMsg)
            : base(errMsg)
        {
        }
    }
}
