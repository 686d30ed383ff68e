/*
 * Wraps a GeneralTransform together with its inverse to map points and sizes between coordinate
 * spaces and to size or place elements on a Canvas from source-space coordinates.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.Foundation;

namespace Renrebex.UI
{
	public class TransformHelper
	{
		private GeneralTransform transform;

		public TransformHelper(GeneralTransform transform)
		{
			this.transform = transform;
			// The inverse is built with the private constructor, which creates no further inverse,
			// and its Inverse points back here, so Inverse.Inverse is this object.
			Inverse = new TransformHelper
			{
				Inverse = this,
				transform = transform.Inverse
			};
		}

		private TransformHelper() { }

		public TransformHelper Inverse { get; private set; }

		public Point Transform(Point point)
		{
			return transform.TransformPoint(point);
		}

		/// <summary>
		/// The size is the difference of two transformed corners, so translation cancels: under
		/// scale 2 plus offset 10, size 3x4 maps through (10,10) and (16,18) to 6x8.
		/// </summary>
		public Size Transform(Size size)
		{
			Point point1 = Transform(new Point(0, 0));
			Point point2 = Transform(new Point(size.Width, size.Height));
			return new Size(point2.X - point1.X, point2.Y - point1.Y);
		}

		public void Resize(Size size, FrameworkElement element)
		{
			Size transformed = Transform(size);
			element.Width = transformed.Width;
			element.Height = transformed.Height;
		}

		public void SetCanvasTopLeft(Point point, UIElement element)
		{
			Point transformed = Transform(point);
			Canvas.SetLeft(element, transformed.X);
			Canvas.SetTop(element, transformed.Y);
		}

		/// <summary>
		/// ActualWidth and ActualHeight are zero before layout, so centering only works once the
		/// element has been measured.
		/// </summary>
		public void SetCanvasTopLeftCentered(Point point, FrameworkElement element)
		{
			Point transformed = Transform(point);
			Canvas.SetLeft(element, transformed.X - element.ActualWidth / 2);
			Canvas.SetTop(element, transformed.Y - element.ActualHeight / 2);
		}
	}
}
