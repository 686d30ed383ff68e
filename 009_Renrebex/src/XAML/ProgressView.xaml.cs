using System.Threading.Tasks;
using Windows.UI.Xaml.Controls;
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI.Themes;
using Renrebex.UI.Animations;
using Renrebex.Utils;
using System;

namespace Renrebex.XAML
{
  public sealed partial class ProgressView : UserControl, ISimplePopup, IProgress<double>
  {
    /** The progress text. */
    private string progressText;
    /** The complete text. */
    private string completeText;
    /** Defines whether close button was pressed or not. If <c>true</c> -> close button was pressed. */
    private bool wasClosed;
    /** Defines whether the popup will hide on complete or not. */
    private bool hideOnComplete = true;

    /// <summary>
    /// Constructor.
    /// </summary>
    public ProgressView()
    {
      InitializeComponent();
      
      // Must run after InitializeComponent, because the named elements exist only from then on.
      ApplyStyles();

      // Both texts follow the language's reading direction, so right-to-left languages read
      // correctly.
      ProgressTextElement.FlowDirection = LocalizationManager.FlowDirection;
      CompleteTextElement.FlowDirection = LocalizationManager.FlowDirection;

      // Default texts stay until the caller sets its own.
      ProgressText = "[Operation in progress]";
      CompleteText = "[Operation complete]";
    }

    /// <summary>
    /// Applies theme styles
    /// </summary>
    private void ApplyStyles()
    {
      UITheme.AssignSource(CloseButtonElement, UITheme.DefaultCloseButtonUri);
      UITheme.AssignSource(BackgroundImage, UITheme.DefaultPlatformDialogBackgroundUri);
      UITheme.AssignOverlay(ProgressBarElement, UITheme.DefaultMaskedProgressBarOverlayUri);
      UITheme.AssignProgress(ProgressBarElement, UITheme.DefaultMaskedProgressBarProgressUri);
      UITheme.AssignForegroundColor(ProgressTextElement, UITheme.DefaultTextColor);
      UITheme.AssignForegroundColor(CompleteTextElement, UITheme.DefaultTextColor);
    }

    /** The finished event handler. */
    private EventHandler finishedHandler;
    public event EventHandler Finished
    {
      add
      {
        EventHandler comparand;
        // Lock-free add: combine onto a snapshot and publish it only if no other thread changed
        // the field meanwhile, otherwise retry with the newer list, so concurrent subscribers are
        // never lost.
        EventHandler handler = this.finishedHandler;
        do
        {
          comparand = handler;
          EventHandler combined = (EventHandler)Delegate.Combine(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.finishedHandler, combined, comparand);
        } while (handler != comparand);
      }

      remove
      {
        EventHandler comparand;
        // Same compare-and-swap retry as add. Removing a handler that was never added leaves the
        // list as it was.
        EventHandler handler = this.finishedHandler;
        do
        {
          comparand = handler;
          EventHandler remaining = (EventHandler)Delegate.Remove(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.finishedHandler, remaining, comparand);
        } while (handler != comparand);
      }
    }

    /// <summary>
    /// Gets or sets the progress text.
    /// </summary>
    /// <value>The progress text.</value>
    public string ProgressText
    {
      get
      {
        return this.progressText;
      }

      set
      {
        // Null is stored as an empty string, so the getter never returns null.
        this.progressText = (value != null) ? value : "";

        ProgressTextElement.Text = this.progressText;
      }
    }

    /// <summary>
    /// Gets or sets the complete text.
    /// </summary>
    /// <value>The complete text.</value>
    public string CompleteText
    {
      get
      {
        return this.completeText;
      }

      set
      {
        // Null is stored as an empty string, so the getter never returns null.
        this.completeText = (value != null) ? value : "";

        CompleteTextElement.Text = this.completeText;
      }
    }

    /// <summary>
    /// The icon source.
    /// </summary>
    public Windows.UI.Xaml.Media.ImageSource IconSource
    {
      get
      {
        return IconElement.Source;
      }
      set
      {
        IconElement.Source = value;
      }
    }

    /// <summary>
    ///Sets if popup is auto closed on complete.
    /// </summary>
    /// <value>If <c>true</c> -> popup is auto closed on complete, else not.</value>
    public bool HideOnComplete
    {
      get
      {
        return this.hideOnComplete;
      }

      set
      {
        this.hideOnComplete = value;
      }
    }

    /// <summary>
    /// Gets if operation is complete.
    /// </summary>
    public bool IsComplete
    {
      get
      {
        // Anything from 1 upward counts as complete here.
        return ProgressBarElement.Progress >= 1;
      }
    }

    /// <summary>
    /// Gets a value indicating whether this <see cref="Renrebex.XAML.ProgressView"/> was closed.
    /// </summary>
    /// <value><c>true</c> if was closed; otherwise, <c>false</c>.</value>
    public bool WasClosed
    {
      get
      {
        return this.wasClosed;
      }
    }

    /// <summary>
    /// Raises the close button pressed event.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="args">Arguments.</param>
    private void CloseButtonPressed(object sender, object args)
    {
      // Set before the handlers run so they already see it as true. Nothing here resets it.
      wasClosed = true;

      // Finished is shared with completion. Handlers read WasClosed to tell a close from a
      // finished task.
      if (this.finishedHandler != null)
      {
        this.finishedHandler(this, null);
      }
    }

    /// <summary>
    /// Shows the progress view with animated opacity.
    /// </summary>
    /// <returns>A <see cref="Task"/> that is completed once this instance has been shown.</returns>
    public async Task<bool> ShowAsync()
    {
      AnimationHelper.CreateOpacityAnimation(this, 0, 1, 300, EasingFunction.SineEaseInOut, true);
      // The wait matches the 300 ms animation, so the task ends only once the fade-in has
      // finished.
      await Task.Delay(300);
      return true;
    }

    /// <summary>
    /// Hides the progress view with animated opacity.
    /// </summary>
    /// <returns>A <see cref="Task"/> that is completed once this instance has been hidden.</returns>
    public async Task<bool> HideAsync()
    {
      AnimationHelper.CreateOpacityAnimation(this, 1, 0, 300, EasingFunction.SineEaseInOut, true);
      // The wait matches the 300 ms fade-out, so callers can remove the popup once it is no longer
      // visible.
      await Task.Delay(300);
      return true;
    }

    /// <summary>
    /// Updates the progress bar and, if progress is 100% and the popup hides on complete, raises the finished event.
    /// </summary>
    /// <param name="value">The progress value, 1 is 100%, 0 is 0%.</param>
    public void Report(double value)
    {
      ProgressBarElement.Progress = value;

      // The bar's visibility marks which state is shown, so the texts are swapped only when the
      // state changes. A value below 1 after completion, for example 0.4 after 1, switches back to
      // the progress text and bar.
      if (ProgressBarElement.Visibility == Windows.UI.Xaml.Visibility.Collapsed && ProgressBarElement.Progress != 1)
      {
        ProgressTextElement.Visibility = Windows.UI.Xaml.Visibility.Visible;
        CompleteTextElement.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
        ProgressBarElement.Visibility = Windows.UI.Xaml.Visibility.Visible;
      }
      else if (ProgressBarElement.Visibility == Windows.UI.Xaml.Visibility.Visible && ProgressBarElement.Progress == 1)
      {
        ProgressTextElement.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
        CompleteTextElement.Visibility = Windows.UI.Xaml.Visibility.Visible;
        ProgressBarElement.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
      }

      // Raised on every report of 1 or more, so a handler may run more than once. With
      // HideOnComplete false, only the close button raises Finished.
      if (value >= 1.0 && hideOnComplete == true)
      {
        if (finishedHandler != null)
        {
          finishedHandler(this, null);
        }
      }
    }
  }
}
