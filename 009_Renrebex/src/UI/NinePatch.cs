/*
 * Reads black marker pixels from a bitmap's one-pixel border to split the image into a
 * three-by-three grid, then draws that grid at a requested size. Both constructors get a bitmap
 * and run ParseMetadata once. The top row and left column give the stretchable column and row
 * ranges, and the bottom row and right column give the content range exposed as Padding. When
 * markers are found, the border is cropped off and the nine source rectangles are shifted to
 * match. Create9Patch keeps the corners at their source size, stretches the edge pieces along one
 * axis and stretches the centre along both.
 */
using System;
using Windows.Foundation;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media.Imaging;

namespace Renrebex.UI
{
    public class NinePatch
    {
        WriteableBitmap sourceImage;
        Thickness padding;
        Thickness strechingThickness;

        /// <summary>
        /// False only when neither the top row nor the left column holds a marker run that ends
        /// inside the image; the whole bitmap is then scaled as one piece.
        /// </summary>
        bool isNinePatch;
        bool streching;

        public bool IsNinePatch
        {
            get { return true; }
        }

        /// <summary>
        /// Left, top, right and bottom sizes of the fixed border pieces, taken from the top-left
        /// and bottom-right rectangles; all zero for a plain image.
        /// </summary>
        public Thickness Stretching
        {
            get
            {
                return strechingThickness;
            }
        }

        /// <summary>
        /// Content insets from the bottom-row and right-column markers; the right and bottom values
        /// are zero when their run is missing or runs to the image edge.
        /// </summary>
        public Thickness Padding
        {
            get
            {
                return padding;
            }
        }

        /// <summary>
        /// Raises a requested width to at least the bitmap width: for an 8-pixel-wide image, 5
        /// becomes 8 and 20 stays 20. This keeps the centre width in Create9Patch from going
        /// negative.
        /// </summary>
        public int TrueWidth(int w)
        {
            if (w < sourceImage.PixelWidth)
                return sourceImage.PixelWidth;
            return w;
        }

        public int TrueHeight(int h)
        {
            if (h < sourceImage.PixelHeight)
                return sourceImage.PixelHeight;
            return h;
        }

        public WriteableBitmap Bitmap
        {
            get
            {
                return sourceImage;
            }
        }

        private Rect topLeft = new Rect(0, 0, 0, 0);
        private Rect topCenter = new Rect(0, 0, 0, 0);
        private Rect topRight = new Rect(0, 0, 0, 0);

        private Rect middleLeft = new Rect(0, 0, 0, 0);
        private Rect middleCenter = new Rect(0, 0, 0, 0);
        private Rect middleRight = new Rect(0, 0, 0, 0);

        private Rect bottomLeft = new Rect(0, 0, 0, 0);
        private Rect bottomCenter = new Rect(0, 0, 0, 0);
        private Rect bottomRight = new Rect(0, 0, 0, 0);

        private int minWidth = -1;
        private int minHeight = -1;

        public NinePatch(Uri source)
        {
            sourceImage = Renrebex.Utils.ImageUtils.GetWriteableBitmap(source);
            Init();
        }

        public NinePatch(WriteableBitmap image)
        {
            sourceImage = image;
            Init();
        }

        private void Init()
        {
            ParseMetadata();
        }


        private void ParseMetadata()
        {
            // The stretch size defaults to the full bitmap, so an axis without a finished marker
            // run keeps its full size, which is what the plain-image test below checks.
            int stretchLeft = 0, stretchTop = 0, stretchWidth = sourceImage.PixelWidth, stretchHeight = sourceImage.PixelHeight;
            int contentLeft = 0, contentWidth = 0, contentTop = 0, contentHeight = 0;
            // The bitmap context stays open for all four scans and is released before the
            // rectangles are built.
            using (var context = sourceImage.GetBitmapContext())
            {
                Color markerColor = Color.FromArgb(255, 0, 0, 0);
                bool inMarkerRun = false;
                // Scans the top row from x = 1, past the corner. Positions are stored minus one so
                // they count from the inner image. For example, a run at x = 3..5 gives
                // stretchLeft 2, and at x = 6 it gives stretchWidth 6 - 2 - 1 = 3. A run that
                // reaches the end of the row never sets the width.
                for (int i = 0 + 1; i < sourceImage.PixelWidth; i++)
                {
                    Color pixel = sourceImage.GetPixel(i, 0);
                    if (pixel == markerColor)
                    {
                        if (!inMarkerRun)
                            stretchLeft = i - 1;
                        inMarkerRun = true;
                    }
                    else
                    {
                        if (inMarkerRun)
                        {
                            stretchWidth = i - stretchLeft - 1;
                            break;
                        }
                        inMarkerRun = false;
                    }
                }

                inMarkerRun = false;
                // Same scan down the left column, for the vertical stretch range.
                for (int j = 0 + 1; j < sourceImage.PixelHeight; j++)
                {
                    Color pixel = sourceImage.GetPixel(0, j);
                    if (pixel == markerColor)
                    {
                        if (!inMarkerRun)
                            stretchTop = j - 1;
                        inMarkerRun = true;
                    }
                    else
                    {
                        if (inMarkerRun)
                        {
                            stretchHeight = j - stretchTop - 1;
                            break;
                        }
                        inMarkerRun = false;
                    }
                }


                inMarkerRun = false;
                // The bottom row and the right column below mark the content range used for
                // padding.
                for (int i = 0 + 1; i < sourceImage.PixelWidth; i++)
                {
                    Color pixel = sourceImage.GetPixel(i, sourceImage.PixelHeight - 1);
                    if (pixel == markerColor)
                    {
                        if (!inMarkerRun)
                            contentLeft = i - 1;
                        inMarkerRun = true;
                    }
                    else
                    {
                        if (inMarkerRun)
                        {
                            contentWidth = i - contentLeft - 1;
                            break;
                        }
                        inMarkerRun = false;
                    }
                }

                inMarkerRun = false;
                for (int j = 0 + 1; j < sourceImage.PixelHeight; j++)
                {
                    Color pixel = sourceImage.GetPixel(sourceImage.PixelWidth - 1, j);
                    if (pixel == markerColor)
                    {
                        if (!inMarkerRun && j > 0)
                            contentTop = j - 1 - 1;
                        inMarkerRun = true;
                    }
                    else
                    {
                        if (inMarkerRun)
                        {
                            contentHeight = j - contentTop - 1;
                            break;
                        }
                        inMarkerRun = false;
                    }
                }
            }

            // Whatever lies right of and below the stretch range becomes the fixed right and
            // bottom pieces, clamped at zero. For a width of 10 with stretchLeft 2 and
            // stretchWidth 3, this gives 10 - 2 - 3 - 2 = 3, so the 8 inner columns split 2, 3, 3.
            int rightWidth = (sourceImage.PixelWidth - 2 - stretchWidth - stretchLeft) > 0 ? sourceImage.PixelWidth - 2 - stretchWidth - stretchLeft : 0,
                bottomHeight = (sourceImage.PixelHeight - 2 - stretchHeight - stretchTop) > 0 ? sourceImage.PixelHeight - 2 - stretchHeight - stretchTop : 0;

            // Only a bitmap with no finished run on either axis is plain; markers on one axis
            // alone still produce a nine-patch.
            if (stretchWidth == sourceImage.PixelWidth && stretchHeight == sourceImage.PixelHeight)
            {
                isNinePatch = false;
                middleCenter = new Rect(0, 0, stretchWidth, stretchHeight);
            }
            else
            {
                isNinePatch = true;
                // Rectangles start at 1 here because they are still in bordered coordinates.
                topLeft = new Rect(1, 1, stretchLeft, stretchTop);
                topCenter = new Rect(1 + stretchLeft, 1, stretchWidth, stretchTop);
                topRight = new Rect(1 + stretchWidth + stretchLeft, 1, rightWidth, stretchTop);
                middleLeft = new Rect(1, 1 + stretchTop, stretchLeft, stretchHeight);
                middleCenter = new Rect(1 + stretchLeft, 1 + stretchTop, stretchWidth, stretchHeight);
                middleRight = new Rect(1 + stretchWidth + stretchLeft, 1 + stretchTop, rightWidth, stretchHeight);
                bottomLeft = new Rect(1, 1 + stretchTop + stretchHeight, stretchLeft, bottomHeight);
                bottomCenter = new Rect(1 + stretchLeft, 1 + stretchTop + stretchHeight, stretchWidth, bottomHeight);
                bottomRight = new Rect(1 + stretchWidth + stretchLeft, 1 + stretchTop + stretchHeight, rightWidth, bottomHeight);
            }

            minWidth = stretchWidth;
            minHeight = stretchHeight;

            // Computed from the bordered size, before the crop below changes PixelWidth and
            // PixelHeight.
            int contentRight = contentWidth > 0 ? (sourceImage.PixelWidth - 2 - contentLeft - contentWidth) : 0;
            int contentBottom = contentHeight > 0 ? (sourceImage.PixelHeight - 2 - contentTop - contentHeight) : 0;

            int paddingLeft = contentLeft;
            int paddingTop = contentTop;
            // Cropping strips one pixel from every side, so each rectangle moves one pixel left
            // and up to stay on the same pixels. A bitmap of 2 pixels or less on a side is not
            // cropped.
            if (sourceImage.PixelWidth > 2 && sourceImage.PixelHeight > 2 && isNinePatch)
            {
                sourceImage = sourceImage.Crop(1, 1, sourceImage.PixelWidth - 2, sourceImage.PixelHeight - 2);

                topLeft.X -= 1;
                topCenter.X -= 1;
                topRight.X -= 1;
                middleLeft.X -= 1;
                middleCenter.X -= 1;
                middleRight.X -= 1;
                bottomLeft.X -= 1;
                bottomCenter.X -= 1;
                bottomRight.X -= 1;

                topLeft.Y -= 1;
                topCenter.Y -= 1;
                topRight.Y -= 1;
                middleLeft.Y -= 1;
                middleCenter.Y -= 1;
                middleRight.Y -= 1;
                bottomLeft.Y -= 1;
                bottomCenter.Y -= 1;
                bottomRight.Y -= 1;
            }

            strechingThickness = new Thickness(topLeft.Width, topLeft.Height, bottomRight.Width, bottomRight.Height);

            padding = new Thickness(paddingLeft, paddingTop, contentRight, contentBottom);
        }

        public WriteableBitmap Create9Patch(int width, int height)
        {
            // Calls on one instance are serialized on the bitmap object.
            lock (this.sourceImage)
            {
                width = TrueWidth(width);
                height = TrueHeight(height);

                WriteableBitmap result = new WriteableBitmap(width, height);
                // A plain image is scaled as a whole into the target size.
                if (!isNinePatch)
                {
                    result.Blit(new Rect(0, 0, width, height), sourceImage, middleCenter);
                    return result;
                }
                // centerRect marks where the stretch region lands. X and Y are the fixed left and
                // top sizes, and what remains after the right and bottom pieces is stretched. With
                // corners of 2 and 3 and a 20 x 12 request, it is (2, 2, 15, 7).
                Rect centerRect = new Rect(topLeft.Width, topLeft.Height,
                    width - topLeft.Width - bottomRight.Width,
                    height - topLeft.Height - bottomLeft.Height);

                // In the top row, the destination widths of both corners work out to their source
                // widths, so only the middle piece stretches horizontally.
                result.Blit(new Rect(0, 0, centerRect.X, centerRect.Y), sourceImage, topLeft);
                result.Blit(new Rect(centerRect.X, 0, centerRect.Width, centerRect.Y), sourceImage, topCenter);
                result.Blit(new Rect(centerRect.X + centerRect.Width, 0, width - centerRect.Width - centerRect.X, centerRect.Y), sourceImage, topRight);

                // The middle row takes the stretched height centerRect.Height.
                result.Blit(new Rect(0, centerRect.Y, centerRect.X, centerRect.Height), sourceImage, middleLeft);
                result.Blit(new Rect(centerRect.X, centerRect.Y, centerRect.Width, centerRect.Height), sourceImage, middleCenter);
                result.Blit(new Rect(centerRect.X + centerRect.Width, centerRect.Y, width - centerRect.Width - centerRect.X, centerRect.Height), sourceImage, middleRight);

                // The bottom row's height reduces to bottomLeft.Height, the fixed bottom size.
                result.Blit(new Rect(0, centerRect.Y + centerRect.Height, centerRect.X, height - centerRect.Height - centerRect.Y), sourceImage, bottomLeft);
                result.Blit(new Rect(centerRect.X, centerRect.Y + centerRect.Height, centerRect.Width, height - centerRect.Height - centerRect.Y), sourceImage, bottomCenter);
                result.Blit(new Rect(centerRect.X + centerRect.Width, centerRect.Y + centerRect.Height, width - centerRect.Width - centerRect.X, height - centerRect.Height - centerRect.Y), sourceImage, bottomRight);

                return result;
            }
        }
    }
}
