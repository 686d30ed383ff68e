namespace Renrebex.UI
{
    /// <summary>
    /// The constructor half of <see cref="ImageButton"/>: the default style key and the handlers
    /// the other half is written for.
    /// </summary>
    public partial class ImageButton
    {
        public ImageButton()
        {
            this.DefaultStyleKey = typeof(ImageButton);

            // A press starts on pointer down; TintImage adds the release handlers for that press.
            this.PointerPressed += TintImage;
            this.SourceChanged += UpdateBitmaps;
        }
    }
}
