/*
 * Joins an exception's message with its inner exceptions' messages, recursively, e.g. "A --> B -->
 * C".
 */
using System;

namespace Fendemex.Mobile.Squad.Core.Extensions
{
    public static class ExceptionExtensions
    {
        public static string GetFullMessage(this Exception ex)
        {
            return ex.InnerException != null
                ? ex.Message + " --> " + ex.InnerException.GetFullMessage()
                : ex.Message;
        }
    }
}
