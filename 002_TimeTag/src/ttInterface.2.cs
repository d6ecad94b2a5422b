using System;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace TimeTag
{
    public interface IStatusPrinter
    {
        void PrintStatus(string text);
    }

    /// <summary>
    /// Derives from ApplicationException, so handlers catching that base also catch this.
    /// </summary>
    public class TTException : System.ApplicationException
    {
        public TTException(string text)
            : base(text)
        {
        }
    }
}
