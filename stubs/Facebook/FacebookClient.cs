// Stands in for the Facebook C# SDK's Graph API client (Facebook.FacebookClient), a sign-in
// service that cannot be had here. There is no Graph service behind it: every request fails,
// so no user data or friends list ever arrives.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Facebook
{
    public class FacebookClient
    {
        public static string DefaultVersion { get; set; }

        public FacebookClient(string accessToken)
        {
            AccessToken = accessToken;
        }

        public string AccessToken { get; private set; }

        public Task<object> GetTaskAsync(string path, IDictionary<string, object> parameters)
        {
            return Task.FromException<object>(new InvalidOperationException("Facebook Graph service is not available: " + path));
        }
    }
}
