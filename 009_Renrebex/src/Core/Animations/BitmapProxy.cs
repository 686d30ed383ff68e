/*
 * Describes one drawable layer of an animation element: either an image file addressed by Uri, or
 * one frame of a named video animation, together with its position, size and stacking order. Which
 * source fields are filled depends on Type, which only the constructors and subclasses can set.
 * Clone copies every property, and equality compares all of them by value, so two proxies built
 * separately for the same frame and placement count as equal.
 */
using System;

using Windows.UI.Xaml.Media.Imaging;

namespace Renrebex.Core.Animations
{
    public class BitmapProxy
    {
        public BitmapProxy(Uri imageFilename)
            : this(BitmapProxyType.Image)
        {
            FileUri = imageFilename;
        }
        public BitmapProxy(string animationName, int frameIndex)
            : this(BitmapProxyType.VideoFrame)
        {
            AnimationName = animationName;
            FrameIndex = frameIndex;
        }

        /// <summary>
        /// Width and Height start at -1 until a caller sets them; Clone and Equals treat -1 like
        /// any other value.
        /// </summary>
        private BitmapProxy(BitmapProxyType type)
        {            
            Type = type;
            Width = -1;
            Height = -1;
            VideoSpace = false;
        }
        public BitmapProxyType Type
        {
            get;
            protected set;
        }
        public bool VideoSpace
        {
            get;
            set;
        }
        public int ZIndex
        {
            get;
            set;
        }

        public Uri FileUri
        {
            get;
            set;
        }
        public string AnimationName
        {
            get;
            protected set;
        }
        public int FrameIndex
        {
            get;
            protected set;
        }

        public double X
        {
            get;
            set;
        }
        public double Y
        {
            get;
            set;
        }

        public double Width
        {
            get;
            set;
        }
        public double Height
        {
            get;
            set;
        }

        /// <summary>
        /// The private constructor keeps Type without the public constructors' source arguments;
        /// every other property is then copied, and the Uri reference is shared.
        /// </summary>
        public BitmapProxy Clone()
        {
            return new BitmapProxy(Type)
            {
                ZIndex = ZIndex,
                FileUri = FileUri,
                VideoSpace = VideoSpace,
                AnimationName = AnimationName,
                FrameIndex = FrameIndex,
                Height = Height,
                Width = Width,
                X = X,
                Y = Y
            };
        }

        public override string ToString()
        {
            // The source shown is the Uri for image proxies and the animation name for video
            // frames; the frame index and ZIndex are not shown.
            return string.Format("BitmapProxy src:{0} x:{1} y:{2} w:{3} h:{4})", Type == BitmapProxyType.Image ? FileUri.ToString() : AnimationName, X, Y, Width, Height);
        }

        #region equality overrides
        /// <summary>
        /// Doubles are compared exactly, so positions that differ only by rounding count as
        /// different; Uri and string use their == operators, which compare values.
        /// </summary>
        public override bool Equals(object obj)
        {
            BitmapProxy b = obj as BitmapProxy;
            if (object.ReferenceEquals(b, null))
            {
                return false;
            }
            return (
                b.ZIndex == this.ZIndex
                && b.FileUri == this.FileUri
                && b.VideoSpace == this.VideoSpace
                && b.AnimationName == this.AnimationName
                && b.FrameIndex == this.FrameIndex
                && b.Height == this.Height
                && b.Width == this.Width
                && b.Type == this.Type
                && b.X == this.X
                && b.Y == this.Y
                );
        }

        /// <summary>
        /// The same reference, including both null, is equal; a null left side is unequal to any
        /// object; a null right side reaches Equals, which returns false.
        /// </summary>
        public static bool operator ==(BitmapProxy x, BitmapProxy y)
        {
            if (Object.ReferenceEquals(x, y))
            {
                return true;
            }
            if (Object.ReferenceEquals(x, null))
            {
                return false;
            }
            return x.Equals(y);
        }

        public static bool operator !=(BitmapProxy x, BitmapProxy y)
        {
            return !(x == y);
        }
        #endregion
    }
}
