/*
 * Result of a REST call: URL, exception, nullable status code, and body as a stream or as text.
 */
using System;
using System.Net;
using System.IO;

namespace Renrebex.WinUtils.Web
{
    public struct RestResponse
    {
        public Url Url;
        public Exception Exception;
        public HttpStatusCode? StatusCode;
        public Stream ResponseStream;
        public string ResponseData;
    }
}
