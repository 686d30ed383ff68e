/*
 * Parses a JSON ad response into an image URL and an action URL. Each failed check stores a
 * message in ParseErrorMessage and returns at once, so the URL strings stay null or hold whatever
 * was read. ParseError is true exactly when a message is set. Callers should check it before
 * reading ImageUri or ActionUri, because those build a Uri from the strings on each read.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Renrebex.Ads.Banners
{
    public class O7ImageAd
    {
        public string ImageUrlString { get; private set; }

        public string ActionUrlString { get; private set; }

        public string ParseErrorMessage { get; private set; }

        public bool ParseError
        {
            get { return (!String.IsNullOrEmpty(ParseErrorMessage)); }
        }

        public Uri ImageUri
        {
            get { return new Uri(this.ImageUrlString); }
        }

        public Uri ActionUri
        {
            get { return new Uri(this.ActionUrlString); }
        }

        public O7ImageAd(String adJson)
        {
            if (String.IsNullOrEmpty(adJson))
            {
                this.ParseErrorMessage = "JSON was null or empty.";
                return;
            }

            // JObject.Parse throws on malformed JSON rather than returning null, so such input
            // escapes this constructor as an exception.
            JToken parsedJToken = JObject.Parse(adJson);
            if (parsedJToken == null)
            {
                this.ParseErrorMessage = "Parsed JToken was null.";
                return;
            }

            // This is checked before "ad", so {"code":"x","ad":{...}} still ends as "no ad".
            String errorCode = (String) parsedJToken.SelectToken("code");
            if (!String.IsNullOrEmpty(errorCode))
            {
                this.ParseErrorMessage = "no ad";
                return;
            }

            JToken adToken = parsedJToken.SelectToken("ad");
            if (adToken == null)
            {
                this.ParseErrorMessage = @"JSON does not contain ""ad"" token.";
                return;
            }

            // A missing key gives a null token, which casts to a null string and is caught by the
            // check below.
            this.ImageUrlString = (String) adToken.SelectToken("imageURL");
            this.ActionUrlString = (String) adToken.SelectToken("actionURL");

            if (String.IsNullOrEmpty(this.ImageUrlString) || String.IsNullOrEmpty(this.ActionUrlString))
            {
                this.ParseErrorMessage = "ImageUrl or ActionUrl was null or empty.";
                return;
            }
        }
    }
}
