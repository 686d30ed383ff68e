/*
 * Captures microphone audio through MediaCapture, preparing a low-lag WAV recording into an
 * in-memory stream. TryInitialize must succeed before Start, because Start only accepts the
 * Initialized state. Start and Stop set State to Initializing under a lock while the asynchronous
 * call runs. A continuation then sets Started, Initialized or Error depending on how the task
 * ended.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Windows.Media.Capture;
using Windows.Media.MediaProperties;
using Windows.Storage;
using Windows.UI.Xaml.Controls;

namespace PlatformPCL.Sound
{
    internal class MicrophoneImpl : Microphone
    {
        private MediaCapture mediaCapture;
        private LowLagMediaRecording lowLagMediaRecording;

        private bool available;
        private WaveSoundFormat waveFormat;

        public override WaveSoundFormat WaveSoundFormat
        {
            get { return waveFormat; }
        }

        public override async Task<bool> TryInitialize()
        {
            try
            {
                // Each attempt begins as Uninitialized; success ends at Initialized and any
                // exception at Error.
                lock (this) { State = MicrophoneState.Uninitialized; }

                // create the media capture
                this.mediaCapture = new MediaCapture();
                if (this.mediaCapture != null)
                {
                    var settings = new MediaCaptureInitializationSettings();
                    // Audio-only capture in the communications category, so no video device is
                    // opened.
                    settings.StreamingCaptureMode = StreamingCaptureMode.Audio;
                    settings.MediaCategory = MediaCategory.Communications;
                    await this.mediaCapture.InitializeAsync(settings);

                    // Medium-quality WAV encoding profile used for the prepared recording.
                    var encodingProfile = MediaEncodingProfile.CreateWav(AudioEncodingQuality.Medium);

                    // prepare the low lag media recording to a stream
                    this.lowLagMediaRecording = await this.mediaCapture.PrepareLowLagRecordToStreamAsync(encodingProfile, new MemoryStream().AsRandomAccessStream());

                    var mediaElement = new MediaElement();
                    mediaElement.RealTimePlayback = true;

                    // Only this line sets available; nothing in this class clears it again.
                    this.available = true;
                    lock (this) { State = MicrophoneState.Initialized; }

                    return true;
                }
            }
            catch (Exception e)
            {
                State = MicrophoneState.Error;
            }

            return false;
        }

        public override bool IsAvailable()
        {
            return available;
        }

        public override void Start()
        {
            lock (this)
            {
                // Start is allowed only from Initialized; each other state throws an
                // InvalidOperationException that names it.
                if (State != MicrophoneState.Initialized)
                {
                    switch (State)
                    {
                        case MicrophoneState.Uninitialized:
                            throw new InvalidOperationException("Cannot call Start in the Uninitialized state.");

                        case MicrophoneState.Initializing:
                            throw new InvalidOperationException("Cannot call Start in the Initializing state.");

                        case MicrophoneState.Started:
                            throw new InvalidOperationException("Cannot call Start in the Started state.");

                        case MicrophoneState.Error:
                            throw new InvalidOperationException("Cannot call Start in the Error state.");

                        default:
                            throw new InvalidOperationException(string.Format("Cannot call Start in the current state (state = {0})", State.ToString()));
                    }
                }
                // Initializing marks a start in flight, so a second Start before StartAsync
                // finishes throws instead of starting twice.
                State = MicrophoneState.Initializing;
            }

            try
            {
                // start recording
                this.lowLagMediaRecording.StartAsync().AsTask().ContinueWith(t =>
                {
                    // Runs when StartAsync finishes: a faulted or cancelled task gives Error,
                    // otherwise Started.
                    lock (this) { State = (t.IsFaulted || t.IsCanceled) ? MicrophoneState.Error : MicrophoneState.Started; }
                });
            }
            catch (Exception e)
            {
                // Catches exceptions thrown while issuing the start call; failures of the running
                // task are handled by the continuation.
                lock (this) { State = MicrophoneState.Error; }
            }
        }

        public override void Stop()
        {
            lock (this)
            {
                // Stop quietly does nothing unless recording has Started.
                if (State != MicrophoneState.Started)
                {
                    return;
                }
                // Initializing during the stop makes any Start throw until the continuation sets
                // Initialized or Error.
                State = MicrophoneState.Initializing;
            }

            try
            {
                // State returns to Initialized once the stop completes, so Start may be called again.
                this.lowLagMediaRecording.StopAsync().AsTask().ContinueWith(t =>
                {
                    lock (this) { State = (t.IsFaulted || t.IsCanceled) ? MicrophoneState.Error : MicrophoneState.Initialized; }
                });
            }
            catch (Exception e)
            {
                lock (this) { State = MicrophoneState.Error; }
            }
        }

        /// <summary>
        /// Makes this MediaCapture-based class the Microphone.Instance.
        /// </summary>
        internal static void Extend()
        {
            Microphone.Instance = new MicrophoneImpl();
        }
    }
}
