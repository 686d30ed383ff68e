using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Renrebex.WinUtils.Web
{
    /// <summary>
    /// HTTP requests whose outcome always comes back as a RestResponse: the task never faults.
    /// A request that fails, or is answered with a status outside 2xx, carries an Exception; the
    /// status code and the body are filled whenever the server answered.
    /// </summary>
    public static class RestCall
    {
        private static readonly HttpClient Client = new HttpClient();

        /// <summary>
        /// The body comes back in ResponseData.
        /// </summary>
        public static Task<RestResponse> GetStringAsync(Url url, string userAgent)
        {
            return SendAsync(HttpMethod.Get, url, userAgent, null, false);
        }

        /// <summary>
        /// The body comes back in ResponseStream, read into memory and positioned at its start.
        /// </summary>
        public static Task<RestResponse> GetStreamAsync(Url url, string userAgent)
        {
            return SendAsync(HttpMethod.Get, url, userAgent, null, true);
        }

        /// <summary>
        /// Posts the body (empty when null) as form data; the answer comes back in ResponseData.
        /// </summary>
        public static Task<RestResponse> PostAsync(Url url, string userAgent, string body)
        {
            return SendAsync(HttpMethod.Post, url, userAgent, body ?? String.Empty, false);
        }

        private static async Task<RestResponse> SendAsync(HttpMethod method, Url url, string userAgent, string body, bool asStream)
        {
            var response = new RestResponse { Url = url };
            try
            {
                using (var request = new HttpRequestMessage(method, url.ToString()))
                {
                    if (!String.IsNullOrEmpty(userAgent))
                        request.Headers.TryAddWithoutValidation("User-Agent", userAgent);
                    if (body != null)
                        request.Content = new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded");

                    using (HttpResponseMessage httpResponse = await Client.SendAsync(request).ConfigureAwait(false))
                    {
                        response.StatusCode = httpResponse.StatusCode;
                        if (asStream)
                        {
                            var stream = new MemoryStream();
                            await httpResponse.Content.CopyToAsync(stream).ConfigureAwait(false);
                            stream.Position = 0;
                            response.ResponseStream = stream;
                        }
                        else
                        {
                            response.ResponseData = await httpResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
                        }
                        if (!httpResponse.IsSuccessStatusCode)
                            response.Exception = new HttpRequestException("HTTP " + (int)httpResponse.StatusCode + " " + httpResponse.ReasonPhrase);
                    }
                }
            }
            catch (Exception e)
            {
                response.Exception = e;
            }
            return response;
        }
    }
}
