/*
 * Keeps the build mode as a plain string set through SetBuildMode. IsDevel and IsProd need an
 * exact, case-sensitive match, while IsRelease is also true when no mode has been set (null), so
 * an unset mode counts as Release.
 */
namespace Renrebex.TalkingFriends
{
    public class TalkingFriendsSettings
    {
        public static TalkingFriendsSettings Instance;
        protected static string BuildMode;

        public static bool IsDevel
        {
            get { return "Devel".Equals(BuildMode); }
        }

        public static bool IsProd
        { 
            get { return "Prod".Equals(BuildMode); }
        }

        public static bool IsRelease
        {
            get { return "Release".Equals(BuildMode) || BuildMode == null; }
        }

        public static void SetBuildMode(string buildMode)
        {
            BuildMode = buildMode;
        }
    }
}
