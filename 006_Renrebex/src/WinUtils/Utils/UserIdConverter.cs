namespace Renrebex.WinUtils.Utils
{
    public static class UserIdConverter
    {
        /// <summary>
        /// The user id sent to the servers: the SHA-1 hex of the device id, so the device id
        /// itself never leaves the phone. The same device id always gives the same user id.
        /// </summary>
        public static string UdidToUid(string udid)
        {
            Assert.HasText(udid, "udid must not be empty");
            return CryptoUtils.Sha1(udid);
        }
    }
}
