/*
 * Holds the shared IEngine instance; the setter ignores null, so a set instance can be replaced
 * but never cleared.
 */
namespace Renrebex.Core
{
    public static class Engine
    {
        private static IEngine instance;

        public static IEngine Instance
        {
            get
            {
                return instance;
            }
            set
            {
                if (null != value)
                {
                    instance = value;
                }
            }
        }
    }
}
