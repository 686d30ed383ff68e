/*
 * Classifies gifts: an add-on counts as one when its Id starts with "gift_", and a URI when its
 * second-to-last path segment is exactly "gifts/".
 */
using System;

namespace Renrebex.TalkingFriends.Addons
{
    public static class AddOnGiftExtensions
    {
        public static bool IsGiftAddOn(this AddOn addOn)
        {
            return addOn.Id.StartsWith("gift_");
        }

        public static bool IsGiftUri(this Uri addOnUri)
        {
            if (addOnUri.Segments.Length >= 2)
            {
                // For /store/gifts/box the segments are "/", "store/", "gifts/" and "box", so the
                // parent is "gifts/".
                string parent = addOnUri.Segments[addOnUri.Segments.Length - 2];
                return parent.Equals("gifts/");
            }
            else return false;
        }
    }
}
