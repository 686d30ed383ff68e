/*
 * Describes a nine-patch image by file name, size and tint, with value equality over all four
 * fields.
 */
using Windows.UI;

namespace Renrebex.Utils
{
    internal class NinePatchInfo
    {
        public string Filename { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public Color TintColor { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as NinePatchInfo;

            if (other != null)
            {
                return this.Filename == other.Filename &&
                       this.Width == other.Width &&
                       this.Height == other.Height && this.TintColor == other.TintColor;
            }

            // The argument is not a NinePatchInfo, so the default comparison decides.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            int hash = 0;
            if (this.Filename != null)
            {
                hash += Filename.GetHashCode();
            }
            // Summing the field hashes gives equal instances equal hashes; a null Filename
            // contributes nothing.
            hash += this.Width + this.Height + this.TintColor.GetHashCode();
            return hash;
        }

    }
}
