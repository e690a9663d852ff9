/*
 * Exception with message, inner-exception and empty constructors; wrapping always uses the fixed
 * message "Error while parsing".
 */
using System;

namespace Xamarin.Designer
{
    public class ProxiedException : Exception
    {
        public ProxiedException (string message) : base (message)
        {
        }

        public ProxiedException (Exception innerException) : base ("Error while parsing", innerException)
        {
        }

        public ProxiedException ()
        {
        }
    }
}
