// Stands in for the Facebook SDK for Windows Phone sign-in surface (Facebook.Client: Session,
// AccessTokenData, AppAuthenticationHelper, FacebookLoginBehavior, GraphUser), a sign-in service
// that cannot be had here. It never signs in: a log-in hands off to no Facebook app, so no
// log-in response ever comes back, and the session holds no access token unless the caller
// stores one.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Facebook.Client
{
    public enum FacebookLoginBehavior
    {
        LoginBehaviorApplicationOnly
    }

    public class AccessTokenData
    {
        public string AccessToken { get; set; }

        public DateTime Expires { get; set; }

        public string AppId { get; set; }
    }

    public class Session
    {
        private static readonly Session activeSession = new Session();

        public static Session ActiveSession
        {
            get { return activeSession; }
        }

        public static string AppId { get; set; }

        /// <summary>
        /// There is no service to extend a token with, so the stored token stays as it is.
        /// </summary>
        public static Task CheckAndExtendTokenIfNeeded()
        {
            return Task.FromResult(true);
        }

        private AccessTokenData currentAccessTokenData = new AccessTokenData();

        public AccessTokenData CurrentAccessTokenData
        {
            get { return currentAccessTokenData; }
            set { currentAccessTokenData = value ?? new AccessTokenData(); }
        }

        /// <summary>
        /// No Facebook app is there to hand the log-in to, so nothing happens and no response
        /// arrives.
        /// </summary>
        public void LoginWithBehavior(string permissions, FacebookLoginBehavior behavior)
        {
        }

        public void Logout()
        {
            currentAccessTokenData = new AccessTokenData();
        }
    }

    public static class AppAuthenticationHelper
    {
        /// <summary>
        /// No log-in is ever handed off, so no URI is a response to one.
        /// </summary>
        public static Task<bool> IsFacebookLoginResponse(Uri uri)
        {
            return Task.FromResult(false);
        }

        /// <summary>
        /// Fills the token data from the "access_token" and "expires_in" (seconds) pairs after the
        /// first '?' or '#'.
        /// </summary>
        public static void ParseQueryString(AccessTokenData data, string uri)
        {
            var start = uri.IndexOfAny(new[] { '?', '#' });
            var query = start < 0 ? uri : uri.Substring(start + 1);
            foreach (var pair in query.Split('&', '#'))
            {
                var separator = pair.IndexOf('=');
                if (separator <= 0)
                {
                    continue;
                }
                var key = pair.Substring(0, separator);
                var value = Uri.UnescapeDataString(pair.Substring(separator + 1));
                if (key == "access_token")
                {
                    data.AccessToken = value;
                }
                else if (key == "expires_in")
                {
                    data.Expires = DateTime.UtcNow.AddSeconds(double.Parse(value, System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }
    }

    public class GraphUser
    {
        /// <summary>
        /// Reads a Graph user object given as a name/value dictionary.
        /// </summary>
        public GraphUser(object graphObject)
        {
            var values = graphObject as IDictionary<string, object>;
            if (values == null)
            {
                throw new ArgumentException("Not a Graph user object", "graphObject");
            }
            Id = Read(values, "id");
            FirstName = Read(values, "first_name");
            MiddleName = Read(values, "middle_name");
            LastName = Read(values, "last_name");
            UserName = Read(values, "username");
            object picture;
            if (values.TryGetValue("picture", out picture) && picture is string)
            {
                ProfilePictureUrl = new Uri((string)picture);
            }
        }

        private static string Read(IDictionary<string, object> values, string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value != null ? value.ToString() : null;
        }

        public string Id { get; private set; }

        public string FirstName { get; private set; }

        public string MiddleName { get; private set; }

        public string LastName { get; private set; }

        public string UserName { get; private set; }

        public Uri ProfilePictureUrl { get; private set; }
    }
}
