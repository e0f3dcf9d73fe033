// Stand-in for the Sitecore Mobile SDK (not served here): the credentials a session logs in with
// and the exception the SDK throws.
using System;

namespace Sitecore.MobileSDK.PasswordProvider
{
    public class ScUnsecuredCredentialsProvider : IDisposable
    {
        public ScUnsecuredCredentialsProvider(string username, string password, string domain)
        {
            Username = username;
            Password = password;
            Domain = domain;
        }

        internal string Username { get; private set; }

        internal string Password { get; private set; }

        internal string Domain { get; private set; }

        // The session copies the values when it is given them, so they can be dropped here.
        public void Dispose()
        {
            Username = Password = Domain = null;
        }
    }
}

namespace Sitecore.MobileSDK.API.Exceptions
{
    public class SitecoreMobileSdkException : Exception
    {
        public SitecoreMobileSdkException(string message, Exception inner = null) : base(message, inner)
        {
        }
    }
}
