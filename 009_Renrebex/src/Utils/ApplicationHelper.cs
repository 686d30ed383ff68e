/*
 * Static helpers that size and place elements relative to a 320×480 base scene or to the screen.
 * Scene scaling uses only the available height, and shifts content left to centre it when the
 * scaled width overflows. Video fitting keeps a given width-to-height ratio. It switches to
 * width-based fitting only in landscape, and only when height-based fitting would overflow by more
 * than 10 percent.
 */
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.ViewManagement;
using Windows.Foundation;
using Renrebex.UI;

namespace Renrebex.Utils
{
	public static class ApplicationHelper
	{
		public static float BaseSceneWidth = 320;
		public static float BaseSceneHeight = 480;
		/// <summary>
		/// Width over height, 320/480 ≈ 0.667.
		/// </summary>
		public static float BaseSceneRatio = BaseSceneWidth / BaseSceneHeight;

		public static void HideSystemTray()
		{
			ApplicationView.GetForCurrentView().SuppressSystemOverlays = true;
			var statusBar = StatusBar.GetForCurrentView();
			// Blocks the calling thread until the status bar has been hidden.
			statusBar.HideAsync().AsTask().Wait();
		}

		public static void TransformElementToFitBounds(UIElement element, double maxWidth, double maxHeight)
		{
			double baseWidthInActualPixelResolution = maxHeight * BaseSceneRatio;
			double excessPixelsToTranslate = 0;
			if (baseWidthInActualPixelResolution > maxWidth)
			{
				// Example: a maxHeight of 960 and a maxWidth of 600 give a scaled width of 640, so
				// the scene is scaled by 2 and shifted 20 pixels left.
				excessPixelsToTranslate = (baseWidthInActualPixelResolution - maxWidth) * 0.5f;
			}
			var transformGroup = new TransformGroup();
			var scaleFactor = maxHeight / BaseSceneHeight;
			transformGroup.Children.Add(new ScaleTransform()
			{
				CenterX = 0,
				CenterY = 0,
				ScaleX = scaleFactor,
				ScaleY = scaleFactor
			});
			// Added after the scale, so the shift is in screen pixels, not scene units.
			transformGroup.Children.Add(new TranslateTransform()
			{
				X = -excessPixelsToTranslate,
				Y = 0
			});
			element.RenderTransform = transformGroup;
		}

		//Maximize video size
		public static void FitVideoToScreenInAspectRatio(FrameworkElement element, float aspectRatio=0.666666666666f)
		{
			var width = CommonUtils.PreciseScreenWidth;
			var height = CommonUtils.PreciseScreenHeight;
			var heightInVideoAspectRatio = height * aspectRatio;
			var widthDiff = heightInVideoAspectRatio - width;
			var deltaExcess = widthDiff / width;
			// Example: in landscape at 1280×720 with ratio 2, the height-fitted width is 1440,
			// which is 12.5 percent too wide, so the video becomes 1280×640.
			if (CommonUtils.IsApplicationLandscape && heightInVideoAspectRatio > width && deltaExcess > 0.1f)
			{
				element.Width = width;
				element.Height = width / aspectRatio;
			}
			else
			{
				element.Width = Math.Min(width, heightInVideoAspectRatio);
				element.Height = height;
			}
            element.HorizontalAlignment = HorizontalAlignment.Center;
            element.VerticalAlignment = VerticalAlignment.Center;
		}

		public static void PositionAndFitWidthAfterTransform(FrameworkElement element, GeneralTransform transform, double availableWidth, double availableHeight)
		{
			TransformHelper transformHelper = new TransformHelper(transform);
			// Maps the screen origin through the helper's Inverse to find the left edge.
			var point = transformHelper.Inverse.Transform(new Point(0, 0));
			var right = transformHelper.Transform(new Point(320, 480));
			var bottomRight = transformHelper.Inverse.Transform(new Point(availableWidth, availableHeight));
			Canvas.SetLeft(element, point.X);
			// If the transformed base-scene corner extends past the available width, the width
			// spans from the mapped origin to the mapped available corner. Otherwise it is derived
			// from the mapped height and the base ratio.
			if (right.X > availableWidth)
			{
				element.Width = bottomRight.X - point.X;
			}
			else
			{
				element.Width = bottomRight.Y * BaseSceneRatio;
			}
		}
	}
}
