namespace PlatformPCL.Display
{
    /// <summary>
    /// A position in whole display pixels.
    /// </summary>
    public struct Point
    {
        public int X;
        public int Y;
    }
}
