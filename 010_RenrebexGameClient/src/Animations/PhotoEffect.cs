/*
 * Drives a white camera-flash overlay on MainPage.SurfaceOverlay in two ways: a frame-stepped
 * alpha curve (NextEffectFrame, read through Opacity) and a timer-driven fade-in then fade-out
 * (Flash). The constructor already shows the overlay with a fully transparent white brush, and
 * Reset rewinds the frame curve. FlashOn raises the brush opacity by 0.1 every 4 ms until it
 * passes 1. FlashOff, scheduled 250 ms after FlashOn, lowers it by 0.05 every 4 ms and then
 * collapses the overlay.
 */
using Renrebex.Core.Animations;
using Renrebex.Core.Utils;
using System;
using PlatformPCL.Threading;
using Renrebex.Utils;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;
using Windows.UI;

namespace Renrebex.GameClient.Animations
{
  public class PhotoEffect : Effect
  {

    public PhotoEffect()
    {
      Finished = false;
      Panel surfaceOverlay = MainPage.Instance.SurfaceOverlay;
      surfaceOverlay.Visibility = Visibility.Visible;
      surfaceOverlay.Background = new SolidColorBrush() { Color = Colors.White, Opacity = 0 }; ;
    }

    private int currFrame;
    private int alpha;

    public double Opacity 
    {
      // Maps alpha in 0..255 to an opacity; because it divides by 256, full alpha gives about
      // 0.996 rather than 1.
      get { return alpha / 256.0; }
    }

    public override void ExecuteLive()
    {
      Flash();
    }

    public override void ExecuteRecording()
    {
      Flash();
    }

    public override void Reset()
    {
      currFrame = 0;
      alpha = 0;
      Finished = false;
    }

    public override void NextEffectFrame()
    {
      // Curve from Reset: frames 0 to 2 give 80, 160, 240; frame 3 gives 255; later frames
      // subtract 52, giving 203, 151, 99, 47, and then -5 on frame 8, which clamps to 0 and sets
      // Finished.
      if (currFrame < 3)
      {
        // increase alpha fast
        alpha += 80;

        if (alpha > 255)
        {
          alpha = 255;
        }
      }
      else if (currFrame == 3)
      {
        // full alpha
        alpha = 255;
      }
      else
      {
        // decrease alpha slowly
        alpha -= 52;
      }

      // Finished is set only here, when the fade-out drops below zero.
      if (alpha < 0)
      {
        // invisible
        alpha = 0;
        Finished = true;
      }
      else if (alpha > 255)
      {
        // visible
        alpha = 255;
      }

      currFrame++;
    }

    private void Flash()
    {
      FlashOn();

      double duration = 250;
      // The 250 ms is counted from when FlashOn is called, not from when the fade-in ends; the
      // fade-in only takes about a dozen 4 ms ticks.
      Timer.CreateTimer(timer => { FlashOff(); }, TimeSpan.FromMilliseconds(duration));
    }

    public void FlashOn()
    {
      Panel surfaceOverlay = MainPage.Instance.SurfaceOverlay;
      CommonUtils.RunOnMainThreadAsync(() =>
      {
        surfaceOverlay.Visibility = Visibility.Visible;
        surfaceOverlay.Background = new SolidColorBrush() { Color = Colors.White, Opacity = 0 };

        var startTime = TimeUtils.CurrentMiliseconds();
        var opacity = 0.0;
        Timer.CreatePeriodicTimer((timer) =>
        {
          if (opacity <= 1)
          {
            // The value is copied so the queued UI update uses this tick's opacity, not one
            // already changed by a later tick.
            double _opacity = opacity;
            CommonUtils.RunOnMainThreadAsync(() =>
            {
              surfaceOverlay.Background.Opacity = _opacity;
            });
            opacity += 0.1;
          }
          else
          {
            timer.Cancel();
            var time = TimeUtils.CurrentMiliseconds();
          }
        }, TimeSpan.FromMilliseconds(4));        
      });
    }

    public void FlashOff()
    {
      Panel surfaceOverlay = MainPage.Instance.SurfaceOverlay;
      CommonUtils.RunOnMainThreadAsync(() =>
      {
        surfaceOverlay.Visibility = Visibility.Visible;
        surfaceOverlay.Background = new SolidColorBrush() { Color = Color.FromArgb(0, 255, 255, 255) };

        var startTime = TimeUtils.CurrentTimeMillis();
        var opacity = 1.0;
        Timer.CreatePeriodicTimer((timer) =>
        {
          Action action = null;
          if (opacity >= 0)
          {
            double _opacity = opacity;
            CommonUtils.RunOnMainThreadAsync(() =>
            {
              surfaceOverlay.Background.Opacity = _opacity;
            });
            // Steps half the size of the fade-in's make the fade-out take about twice as long.
            opacity -= 0.05;
          }
          else
          {
            timer.Cancel();
            if (action == null)
            {
              action = () =>
              {
                // The overlay is collapsed only once its opacity has gone below zero.
                surfaceOverlay.Visibility = Visibility.Collapsed;
              };
            }
            CommonUtils.RunOnMainThreadAsync(action);
            var time = TimeUtils.CurrentTimeMillis();
          }
        }, TimeSpan.FromMilliseconds(4));

      });
    }

  }
}
