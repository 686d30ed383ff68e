/*
 * Checks how O7ImageAd reads an ad-server JSON reply. A reply with an ad object gives the image
 * and action links. Each malformed or ad-less reply sets ParseError with a fixed message instead
 * of throwing.
 */
using Renrebex.Ads.Banners;
using Xunit;

namespace Renrebex.Tests.Ads
{
    public class O7ImageAdTests
    {
        [Fact]
        public void AdReply_GivesImageAndActionLinks()
        {
            var ad = new O7ImageAd(@"{""ad"":{""imageURL"":""http://127.0.0.1/ad.png"",""actionURL"":""http://127.0.0.1/go""}}");

            Assert.False(ad.ParseError);
            Assert.Equal("http://127.0.0.1/ad.png", ad.ImageUri.ToString());
            Assert.Equal("http://127.0.0.1/go", ad.ActionUri.ToString());
        }

        /// <summary>
        /// A code field yields "no ad" whether it is 404 or "1", even when an ad object with both
        /// links is present.
        /// </summary>
        [Theory]
        [InlineData(@"{""code"":404}", "no ad")]
        [InlineData(@"{""code"":""1"",""ad"":{""imageURL"":""http://127.0.0.1/a.png"",""actionURL"":""http://127.0.0.1/""}}", "no ad")]
        [InlineData(@"{}", @"JSON does not contain ""ad"" token.")]
        [InlineData(@"{""ad"":{""imageURL"":""http://127.0.0.1/a.png""}}", "ImageUrl or ActionUrl was null or empty.")]
        [InlineData("", "JSON was null or empty.")]
        public void ReplyWithoutAnAd_IsAParseError(string reply, string message)
        {
            var ad = new O7ImageAd(reply);

            Assert.True(ad.ParseError);
            Assert.Equal(message, ad.ParseErrorMessage);
        }
    }
}
