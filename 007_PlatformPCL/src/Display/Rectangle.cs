namespace PlatformPCL.Display
{
    /// <summary>
    /// An area in whole display pixels: X and Y are its top-left corner.
    /// </summary>
    public struct Rectangle
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// The left and top edges are inside, the right and bottom edges are not.
        /// </summary>
        public bool Contains(Point point)
        {
            return point.X >= X && point.X < X + Width && point.Y >= Y && point.Y < Y + Height;
        }
    }
}
