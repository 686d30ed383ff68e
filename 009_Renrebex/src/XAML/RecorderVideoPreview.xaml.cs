/*
 * A popup control that replays recorded video data through the engine. Playback points the engine
 * at this control's canvas and steps through the frames on a background task, rendering each new
 * frame on the UI thread. Frame timing follows the audio position while audio plays, and a
 * stopwatch otherwise. One semaphore slot is held for the whole playback, so closing and hiding
 * clear isPlaying and then wait on it until the loop has ended and the engine settings are
 * restored.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Renrebex.Core;
using Renrebex.Core.Recording;
using Renrebex.Core.Sound;
using Renrebex.UI;
using Renrebex.UI.Animations;
using Renrebex.UI.Themes;
using Renrebex.Utils;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace Renrebex.XAML
{
    public sealed partial class RecorderVideoPreview : UserControl, ISimplePopup
    {
        /// <summary>
        /// Held by PlayDefault from start to end of playback; other methods wait on it to learn
        /// that playback is over.
        /// </summary>
        private SemaphoreSlim videoPreviewLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Read by the background loop on every pass; clearing it makes the loop exit on its next
        /// check.
        /// </summary>
        private bool isPlaying;
        private EventHandler _finished;

        public event EventHandler Finished
        {
            add
            {
                this._finished += value;
            }
            remove
            {
                this._finished -= value;
            }
        }

        public VideoData VideoData { get; set; }
        private bool StartOnVisible { get; set; }
        private bool HideWhenCompleted { get; set; }

        public RecorderVideoPreview()
        {
            this.InitializeComponent();
            this.ApplyStyles();

            // By default ShowAsync starts playback, and Finished is raised once playback ends.
            this.StartOnVisible = true;
            this.HideWhenCompleted = true;
        }

        private void ApplyStyles()
        {
            UITheme.AssignSource(this.stopButton, UITheme.TransparentStopButtonUri);
        }

        /// <summary>
        /// The flag is cleared before waiting so that a running loop can exit and release the lock;
        /// Finished is then raised while the lock is held.
        /// </summary>
        private async void CloseButtonPressed(object sender, object args)
        {
            this.isPlaying = false;

            await this.videoPreviewLock.WaitAsync();
            if (this._finished != null)
            {
                this._finished(this, null);
            }
            this.videoPreviewLock.Release();
        }

        /// <summary>
        /// Waiting and releasing at once returns only after any playback in progress has ended and
        /// restored the engine.
        /// </summary>
        private async Task FinishPlayback()
        {
            this.isPlaying = false;
            await this.videoPreviewLock.WaitAsync();
            this.videoPreviewLock.Release();
        }

        private void LayoutElements()
        {
        }

        //////////////////// play functionality //////////////////////////////

        private async void PlayDefault()
        {
            await this.videoPreviewLock.WaitAsync();

            // A second call while playback is running leaves everything unchanged.
            if (this.isPlaying)
            {
                this.videoPreviewLock.Release();
                return;
            }
            this.isPlaying = true;
            var engine = Engine.Instance as EngineImpl;

            // Saved so the engine gets back its previous content and sizing after the loop.
            var oldEngineElement = engine.ContentElement;
            var oldAutoSize = engine.AutoSizeContentToFitScreen;

            engine.ContentElement = this.engineCanvas;
            engine.AutoSizeContentToFitScreen = true;

            // check for audio
            await Task.Run(() =>
                {
                    SoundEffect sound = null;
                    SoundEffectInstance soundInstance = null;

                    // Audio is created only for a non-empty buffer, at 16 bits per sample.
                    if (this.VideoData.AudioData.SoundBuffer.Length > 0)
                    {
                        sound = SoundEffect.Create(this.VideoData.AudioData.SoundBuffer, 
                            this.VideoData.AudioData.SampleRate, 
                            this.VideoData.AudioData.ChannelCount, 
                            16);
                        soundInstance = sound.CreateInstance();
                        soundInstance.Play();
                    }

                    int frameIndex = 0;
                    // Starting at -1 lets frame 0 render on the first pass; after that, each index
                    // renders once however often the loop spins.
                    int previousFrameIndex = -1;
                    var frames = this.VideoData.VideoFrames;

                    var watch = new Stopwatch();
                    watch.Start();

                    while (frameIndex < frames.Length && this.isPlaying)
                    {
                        var frameInfo = frames[frameIndex];
                        var videoFrameInfo = frameInfo as VideoFrameInfo;

                        // Frames that are neither type are not drawn, but the index still advances
                        // by time.
                        if (frameIndex != previousFrameIndex && videoFrameInfo != null)
                        {
                            CommonUtils.RunOnUIThread(() =>
                                {
                                    engine.RenderFrame(videoFrameInfo.Element);
                                });
                            previousFrameIndex = frameIndex;
                        }
                        else if (frameIndex != previousFrameIndex && frameInfo as ImageFrameInfo != null)
                        {
                            var imageFrame = frameInfo as ImageFrameInfo;

                            CommonUtils.RunOnUIThread(() =>
                            {
                                engine.RenderVideoFrameFromByteArray(imageFrame.PixelData);
                            });
                            previousFrameIndex = frameIndex;
                        }

                        if (soundInstance != null && soundInstance.IsPlaying)
                        {
                            // Position multiplied by 1000 is used as milliseconds, so the picture
                            // follows the audio clock.
                            frameIndex = GetNextFrameIndex((int)(soundInstance.Position * 1000), frames);

                            // The stopwatch still ends the loop once its elapsed time passes the
                            // last frame, even if the audio position lags behind.
                            int nextIndex = GetNextFrameIndex((int)watch.ElapsedMilliseconds, frames);
                            if(nextIndex >= frames.Length)
                            {
                                break;
                            }
                        }
                        else
                        {
                            frameIndex = GetNextFrameIndex((int)watch.ElapsedMilliseconds, frames);
                        }
                    }

                    watch.Stop();

                    // Sound objects are released whether the loop ended at the last frame or
                    // because the flag was cleared.
                    if (soundInstance != null)
                    {
                        soundInstance.Stop();
                        soundInstance.Dispose();
                        soundInstance = null;
                    }
                    if (sound != null)
                    {
                        sound.Dispose();
                        sound = null;
                    }
                });

            engine.AutoSizeContentToFitScreen = oldAutoSize;
            engine.ContentElement = oldEngineElement;

            // Finished is raised here only when HideWhenCompleted is set.
            if(this.HideWhenCompleted)
            {
                if (this._finished != null)
                {
                    this._finished(this, null);
                }
            }
            
            this.videoPreviewLock.Release();
        }

        /// <summary>
        /// Sums durations until the running start time reaches the elapsed time. With durations 40,
        /// 40, 40: 0 ms gives 0, 50 ms gives 2 (sums 0, 40, 80), and 130 ms gives 3, which equals
        /// the length and ends playback.
        /// </summary>
        private int GetNextFrameIndex(int elapsedMiliseconds, IFrameInfo[] frames)
        {
            int elapsedFrameTime = 0;
            int i = 0;
            for (i = 0; i < frames.Length; i++)
            {
                if (elapsedFrameTime >= elapsedMiliseconds)
                {
                    break;
                }
                var e = frames[i];
                elapsedFrameTime += e.DurationInMiliseconds;
            }
            return i;
        }

        public void Play()
        {
            // Nothing plays unless the engine is an EngineImpl.
            if (Engine.Instance is EngineImpl)
            {
                this.PlayDefault();
            }
        }

        public void Stop()
        {
            // Only clears the flag; PlayDefault restores the engine, raises Finished and releases
            // the lock once its loop exits.
            isPlaying = false;
        }

        public async Task<bool> ShowAsync()
        {
            AnimationHelper.CreateOpacityAnimation(this, 0, 1, 300, EasingFunction.SineEaseInOut, true);
            // Waits out the 300 ms fade before playing.
            await Task.Delay(300);
            this.LayoutElements();

            if (this.StartOnVisible)
            {
                this.Play();
            }
            return true;
        }

        public async Task<bool> HideAsync()
        {
            // Waits for the loop to end before fading out. VideoData is cleared afterwards, so new
            // data must be set before playing again.
            if (this.isPlaying)
            {
                await this.FinishPlayback();
            }
            AnimationHelper.CreateOpacityAnimation(this, 1, 0, 300, EasingFunction.SineEaseInOut, true);
            await Task.Delay(300);
            this.VideoData = null;

            return true;
        }
    }
}
