/*
 * Build flags for the library. IsDevel and IsProd both return false here, so IsProdOrDevel is
 * false and IsRelease is true.
 */
namespace Renrebex.FunNetwork
{
    public class FunNetworkBuildConfig
    {

        public static bool IsDevel
        {
            get { return false; }
        }

        public static bool IsProd
        {
            get { return false; }
        }

        public static bool IsProdOrDevel
        {
            get { return (IsDevel || IsProd); }
        }

        public static bool IsRelease
        {
            get { return !IsProdOrDevel; }
        }

    }
}
