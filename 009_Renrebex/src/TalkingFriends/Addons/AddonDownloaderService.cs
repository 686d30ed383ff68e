namespace Renrebex.TalkingFriends.Addons
{
    /// <summary>
    /// Where downloaded add-on packages are unpacked: this folder under the app's local folder.
    /// </summary>
    public static class AddonDownloaderService
    {
        public static string EXTRACTED_ADDONS_FOLDER = "Addons";
    }
}
