namespace Renrebex.UI
{
    /// <summary>
    /// The constructor half of <see cref="NinePatchButton"/>: the default style key and the press
    /// handler the other half is written for.
    /// </summary>
    public partial class NinePatchButton
    {
        public NinePatchButton()
        {
            this.DefaultStyleKey = typeof(NinePatchButton);

            // OnButtonPressed adds the release handlers for that press.
            this.PointerPressed += OnButtonPressed;
        }
    }
}
