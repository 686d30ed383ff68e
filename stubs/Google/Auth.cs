// Stands in for the Windows Phone 8.1 Google sign-in surface (Google.Apis.Auth.OAuth2 broker and
// continuation manager, Google.Apis.Util.Store.PasswordVaultDataStore). It never signs in:
// authorization gives no credential and nothing is ever stored.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Windows.Security.Authentication.Web;

namespace Google.Apis.Auth.OAuth2
{
    public class UserCredential
    {
    }

    /// <summary>
    /// The stored sign-in result, kept under Name in the password vault.
    /// </summary>
    public class WebAuthResult
    {
        public const string Name = "WebAuthResult";
    }

    public static class GoogleWebAuthorizationBroker
    {
        /// <summary>
        /// No Google account can be signed in to here, so the result is always null.
        /// </summary>
        public static Task<UserCredential> AuthorizeAsync(Uri clientSecretsUri, IEnumerable<string> scopes, string user, CancellationToken taskCancellationToken)
        {
            return Task.FromResult<UserCredential>(null);
        }
    }

    public static class GoogleAuthorizationContinuationManager
    {
        /// <summary>
        /// No sign-in is ever started, so there is nothing to continue.
        /// </summary>
        public static Task ContinueAuthenticationAsync(WebAuthenticationResult result)
        {
            return Task.CompletedTask;
        }
    }
}

namespace Google.Apis.Util.Store
{
    public class PasswordVaultDataStore
    {
        public static readonly PasswordVaultDataStore Default = new PasswordVaultDataStore();

        /// <summary>
        /// Nothing is ever stored, so there is nothing to delete.
        /// </summary>
        public Task DeleteAsync<T>(string key)
        {
            return Task.CompletedTask;
        }
    }
}
