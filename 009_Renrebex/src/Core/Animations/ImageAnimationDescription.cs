/*
 * Describes an animation held as an in-memory bitmap array. The frame count is zero when the array
 * is null, and each frame request returns a clone of its bitmap.
 */
namespace Renrebex.Core.Animations
{
	public class ImageAnimationDescription : IAnimationDescription
	{
		public string Name { get; private set; }

		public int FrameCount
		{
			get
			{
				return Bitmaps == null ? 0 : Bitmaps.Length;
			}
		}

		public BitmapProxy[] Bitmaps { get; private set; }

		public ImageAnimationDescription(string name, BitmapProxy[] bitmaps)
		{
			Name = name;
			Bitmaps = bitmaps;
		}

		public BitmapProxy CreateProxyForFrame(int frame)
		{
			return Bitmaps[frame].Clone();
		}
	}
}
