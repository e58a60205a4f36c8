/*
 * Wraps a database creation failure with a message and its cause.
 */
using System;

namespace OBROVIK.DataAccess.DbManager
{
    public class DbCreationException : Exception
    {
        public DbCreationException(string message, Exception inner) : base (message, inner)
        {
        }
    }
}
