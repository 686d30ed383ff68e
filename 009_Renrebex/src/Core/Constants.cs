/*
 * Sets the default video container size to 320 by 480.
 */
namespace Renrebex.Core
{
    public static class Constants
    {        
        public const int DefaultVideoContainerWidth = 320;
        public const int DefaultVideoContainerHeight = 480;
    }
}
