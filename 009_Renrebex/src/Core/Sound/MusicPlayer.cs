/*
 * Plays one audio file at a time through a XAML MediaElement and tracks the player's state in its
 * own fields, because the element itself is not queried for that state. The element is either
 * supplied by the caller, or created here and added to the current page's content panel; Dispose
 * removes it again only in the second case. Play subscribes to the element's end-of-media event.
 * When playback ends without Repeat, or when Stop is called, the player is cleared and
 * PlaybackFinished is raised.
 */
using System;
using System.Collections.Generic;
using Windows.Media.Editing;
using Windows.Storage;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Documents;
using Windows.UI.Xaml.Media;
using Renrebex.Navigation;

namespace Renrebex.Core.Sound
{
    public class MusicPlayer : IDisposable
    {
        // -------------------------------------------------------------------
        #region Fields

        private MediaElement player;
        /// <summary>
        /// True only when the constructor created the MediaElement, so Dispose knows whether it
        /// owns the element and must remove it from its panel.
        /// </summary>
        private bool wasMediaElementAddedInternally = false;

        /// <summary>
        /// Non-null while a file is loaded, including while paused; Resume checks it to decide
        /// whether there is anything to continue.
        /// </summary>
        private Uri lastSource = null;
        private bool playing = false;
        private bool repeat = false;
        private TimeSpan lastPosition = TimeSpan.FromMilliseconds(0);

        #endregion

        // -------------------------------------------------------------------
        #region Constructor

        public MusicPlayer()
            : this(null)
        {
        }

        public MusicPlayer(MediaElement element)
        {
            if (element != null)
            {
                this.player = element;
            }
            else
            {
                // The element has to be in the visual tree to play, so it is attached to the
                // current page; this requires that page's Content to be a Panel.
                player = new MediaElement();
                var panel = NavigationManager.CurrentPage.Content as Panel;
                panel.Children.Add(player);
                wasMediaElementAddedInternally = true;
            }

            player.Volume = 1.0;
        }

        #endregion

        // -------------------------------------------------------------------
        #region Properties

        public bool Repeat
        {
            get { return repeat; }

            set
            {
                repeat = value;
                // Repeat is forwarded to the element so looping is done by the MediaElement
                // itself; the flag is also kept so the end handler can skip its reset.
                player.IsLooping = value;
            }
        }

        public bool IsPlaying
        {
            get { return playing; }
        }

        #endregion

        // -------------------------------------------------------------------
        #region Private

        private void PlayerMediaEnded(object sender, object e)
        {
            // With Repeat on, the element restarts the media itself, so state is left untouched
            // and no finished event is raised.
            if (!repeat)
            {
                // Unsubscribed here because Play subscribes again on every call.
                player.MediaEnded -= PlayerMediaEnded;
                player.Source = null;
                lastSource = null;
                lastPosition = TimeSpan.FromMilliseconds(0);
                playing = false;
                FirePlaybackFinishedEvent();
            }
        }

        private void FirePlaybackFinishedEvent()
        {
            // The delegate is copied first so a handler removed between the null check and the
            // call cannot leave a null to invoke.
            var clone = PlaybackFinished;
            if (clone != null)
            {
                clone(this, EventArgs.Empty);
            }
        }

        #endregion

        // -------------------------------------------------------------------
        #region Public

        public event EventHandler PlaybackFinished;

        public void Play(Uri audioFileUri)
        {
            lastSource = audioFileUri;
            // Removing before adding keeps exactly one subscription, however many times Play is
            // called without an intervening Stop or end of media.
            player.MediaEnded -= PlayerMediaEnded;
            player.MediaEnded += PlayerMediaEnded;
            player.Source = audioFileUri;
            player.Play();
            playing = true;
        }

        public void Stop()
        {
            if (playing)
            {
                player.Stop();
                playing = false;
                player.Source = null;
                lastSource = null;
                player.MediaEnded -= PlayerMediaEnded;
                FirePlaybackFinishedEvent();
            }
        }

        public void Pause()
        {
            // Pausing is only meaningful with a source loaded and playback running; otherwise the
            // call does nothing.
            if (player.Source != null && playing)
            {
                lastPosition = player.Position;
                player.Pause();
                playing = false;
            }
        }

        public void Resume()
        {
            if (lastSource != null && !playing)
            {
                // MediaElement.Play after Pause continues from the paused position, so the stored
                // lastPosition is not needed here.
                player.Play();
                playing = true;
            }
        }

        public void Dispose()
        {
            // Stop raises PlaybackFinished if something was playing, so subscribers are told
            // before the element goes away.
            Stop();

            // A caller-supplied element stays where it is; only an element this class created is
            // removed from its parent panel.
            if (wasMediaElementAddedInternally)
            {
                if (player.Parent != null)
                {
                    var parentPanel = player.Parent as Panel;
                    if (parentPanel != null)
                    {
                        parentPanel.Children.Remove(player);
                    }
                }
                player = null;
            }
        }

        #endregion
    }
}
