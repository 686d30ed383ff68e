namespace Renrebex.TalkingFriends.Addons {
    /// <summary>
    /// Position and size of one accessory frame, with the image source stream and bitmap the
    /// stream factory made for it.
    /// </summary>
    public class AddonFrame {
        public AddonFrame(double x, double y, double width, double height) {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Width { get; private set; }

        public double Height { get; private set; }

        public object Stream { get; set; }

        public object BitmapImage { get; set; }
    }
}
