// Stand-in for Xamarin.Auth's Account: a username with its named string properties.
using System.Collections.Generic;

namespace Xamarin.Auth
{
    public class Account
    {
        public Account()
        {
        }

        public Account(string username)
        {
            Username = username;
        }

        public string Username { get; set; }

        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
    }
}
