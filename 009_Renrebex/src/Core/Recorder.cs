using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renrebex.Core.Animations;
using Renrebex.Core.Recording;
using Renrebex.Core.Sound;
using PlatformPCL.Sound;
using MediaFoundationEncoder;
using Renrebex.Utils;
using System.Diagnostics;
using Windows.Storage;
using Windows.UI.Core;
using Windows.ApplicationModel.Core;

namespace Renrebex.Core
{

    /// <summary>
    /// Represents common implementation of recorder.
    /// </summary>
    public class Recorder
    {

        /// <summary> Names of animations whose frames may be skipped (e.g. listening).</summary>
        public static string[] SkippedAnimationFrames = { "listen" };
        /// <summary>
        /// Specifies if recorder is currently recording.
        /// </summary>
        private bool recording = false;

        /// <summary>
        /// Specifies if recorder is currently processing.
        /// </summary>
        private bool processing = false;

        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static Recorder recorderInstance = null;

        /// <summary>
        /// List of recorded elements (animation frames and sounds).
        /// </summary>
        protected List<IFrameInfo> recorderAnimationFrames = new List<IFrameInfo>();

        /// <summary>
        /// Stopwatch for rendering performance measurement.
        /// </summary>
        private Stopwatch stopwatch = new Stopwatch();

        /// <summary>
        /// Lock object to be used when reseting or reading the progress update.
        /// </summary>
        private object progressUpdaterLock = new object();

        /// <summary>
        /// Lock object that synchronizes creating preview animation frames.
        /// </summary>
        private object previewLock = new object();

        /// <summary>
        /// Time stamp when the recording started.
        /// </summary>
        private DateTime recordingStartTime;

        /// <summary>
        /// Final video duration.
        /// </summary>
        private int videoDuration;

        /// <summary>
        /// Specifies if current video processing is being canceled.
        /// </summary>
        private bool processingCanceled = false;

        /// <summary>
        /// Final video file.
        /// </summary>
        private TaskCompletionSource<StorageFile> videoFile = null;

        /// <summary>
        /// Progress reporter, which listens for recording progress changes.
        /// </summary>
        private IProgress<double> progressUpdater = null;

        /// <summary>
        /// Specifies if video recording is available.
        /// </summary>
        public static bool IsVideoRecordingAvailable
        {
            get 
            {
                return VideoEncoder.IsAvailable;
            }
        }

        /// <summary>
        /// Gets recorded animation frames.
        /// </summary>
        public List<IFrameInfo> RecordedFrames
        {
            get
            {
                return recorderAnimationFrames;
            }
        }

        /// <summary>
        /// Caches preview animation frames to be able to create it nearly immediately.
        /// </summary>
        protected VideoData cachedPreviewVideo = null;

        /// <summary>
        /// Returns bool value that indicates if recorder is currently recording.
        /// </summary>
        public bool Recording
        {
            get
            {
                return recording;
            }
        }

        /// <summary>
        /// Returns bool value that indicates if recorder is currently processing.
        /// </summary>
        public bool Processing
        {
            get
            {
                return processing;
            }
        }

        /// <summary>
        /// Gets/sets progress reporter, which listens for processing progress changes.
        /// </summary>
        public IProgress<double> ProgressUpdater
        {
            get
            {
                return progressUpdater;
            }

            set
            {                
                lock(progressUpdaterLock)
                {
                    progressUpdater = value;
                }
            }
        }

        /// <summary>
        /// Gets resulted video duration.
        /// </summary>
        public int VideoDuration
        {
            get
            {
                return videoDuration;
            }

            internal set
            {
                videoDuration = value;
            }
        }

        /// <summary>
        /// Gets final video file.
        /// </summary>
        public TaskCompletionSource<StorageFile> VideoFile
        {
            get
            {
                return videoFile;
            }
        }

        /// <summary>
        /// Specifies if recorded data can be processed into a video.
        /// </summary>
        public bool CanProcess
        {
            // This reads the live frame list, not the cached preview, so it is false once
            // GetPreviewVideoData has moved the frames into the cache.
            get { return recorderAnimationFrames.Count > 0; }
        }

        public Recorder()
        {
            // This subscription lasts for the instance's lifetime and is not tied to Start or
            // Stop.
            Engine.Instance.FrameIncreased += Instance_FrameIncreased;
        }

        private void Instance_FrameIncreased(object sender, AnimationElement e)
        {
            if (e.IsRecordable)
            {
                SoundRecorder.Instance.IncreaseFrame();
            }
        }

        /// <summary>
        /// Gets the shared Recorder instance.
        /// </summary>
        public static Recorder Instance
        {
            get
            {
                if (Recorder.recorderInstance == null)
                {
                    Recorder.recorderInstance = new Recorder();
                }

                return Recorder.recorderInstance;
            }
        }

        private void OnFrameRendered(object sender, Renrebex.Core.Animations.AnimationElement elt)
        {
            AddNewFrame(elt);
        }

        /// <summary>
        /// Adds new animation frame element to recorder data.
        /// </summary>
        /// <param name="elt"></param>
        private void AddNewFrame(AnimationElement elt)
        {
            // Don't record engine's cached data, such as animations and sounds.
            if (elt == null || !elt.IsRecordable)
            {// Easier to calculate duration if the last isn't recorded.
                if (elt != null)
                {
                    // Frames that are not recorded still add their time, so the video keeps the
                    // real timing. The duration is truncated to whole milliseconds: 25 fps gives
                    // 40 ms, and 30 fps gives 33 ms.
                    videoDuration += (int)(1000d / Engine.Instance.GetFPS);
                }
                return;
            }

            VideoFrameInfo frame = elt != null ? new VideoFrameInfo(elt, (int)(1000d / Engine.Instance.GetFPS)) : null;

            if (frame != null)
            {
                videoDuration += frame.DurationInMiliseconds;
                recorderAnimationFrames.Add(frame);
            }
        }

        /// <summary>
        /// Clears all recorded data.
        /// </summary>
        public void ClearData()
        {
            cachedPreviewVideo = null;

            recorderAnimationFrames.Clear();

            if (videoFile != null)
            {// A pending file completes with null so awaiting callers get a result
                videoFile.TrySetResult(null);
            }
            videoFile = null;
        }

        private async void StartVideoProcessingAsync()
        {
            await Task.Run(() => ProcessVideo());
        }

        /// <summary>
        /// Dispatches ProgressUpdate event to main thread.
        /// </summary>
        /// <param name="progress"></param>
        private async void UpdateProgress(double progress)
        {
            CommonUtils.RunOnMainThreadAsync(() => {
                // Taken together with the setter's lock, so a reporter being replaced is never
                // reported to halfway through.
                lock (progressUpdaterLock)
                {
                    if (progressUpdater != null) progressUpdater.Report(progress);
                }
            });
        }

        /// <summary>
        /// Raised when recording starts.
        /// </summary>
        public event EventHandler RecordingStarted;

        /// <summary>
        /// Raised when recording ends.
        /// </summary>
        public event EventHandler RecordingEnded;

        public event EventHandler BeforeCreatingVideoData;

        /// <summary>
        /// Raised when video processing starts.
        /// </summary>
        public event EventHandler ProcessingStarted;

        /// <summary>
        /// Raised when video processing completes.
        /// </summary>
        public event EventHandler ProcessingComplete;


        /// <summary>
        /// Starts recording.
        /// </summary>
        public void Start()
        {
            if (recording)
            {// Do not start recording if it is already recording.
                return;
            }

            recording = true;

            // Initialize variables
            videoDuration = 0;

            // Drops the cached preview and the frames of any previous recording, so a new
            // recording never mixes with old data.
            ClearData();

            stopwatch.Restart();

            recordingStartTime = DateTime.Now;

            // Set last date to current date.
            recordingStartTime = DateTime.Now;

            // Start recording frames.
            Engine.Instance.FrameRendered += OnFrameRendered;
            // Skipped frames go through the same handler, so their time is still counted.
            Engine.Instance.FrameSkipped += OnFrameRendered;

            // Start recording sounds.
            SoundRecorder.Instance.StartRecording();

            // Notify observers.
            if (RecordingStarted != null) RecordingStarted(this, null);
        }

        /// <summary>
        /// Stops recording.
        /// </summary>
        public void Stop()
        {
            // Makes the check-and-clear of recording atomic, so concurrent Stop calls unsubscribe
            // and flush only once.
            lock(this)
            {
                if (!recording)
                {// Do not stop recording if it isn't recording.
                    return;
                }

                recording = false;
            }

            // Stop recording frames.
            Engine.Instance.FrameRendered -= OnFrameRendered;
            Engine.Instance.FrameSkipped -= OnFrameRendered;
            AddNewFrame(null);              // Add blank frame to calculate frame duration where to flush startup logo + idle animation.
            // This must run after the engine handlers are removed and before sound recording
            // stops. That way the rest of the talk animation and its sounds are still captured.
            FlushRemainingFramesAndSound();

            // Stop recording sounds
            SoundRecorder.Instance.StopRecording();

            // Notify observers.
            if (RecordingEnded != null) RecordingEnded(this, null);
        }

        public virtual VideoData GetPreviewVideoData()
        {
            // With no frames and no cache, this instance is returned with its default fields.
            VideoData data = new VideoData();

            lock (previewLock) {
                // Update preview animation frames if it is not up-to-date
                if (cachedPreviewVideo == null && recorderAnimationFrames.Count > 0)
                {
                    int sampleRate = AppConfiguration.AudioSampleRate;
                    int bytesPerSample = AppConfiguration.AudioBitDepth / 8;

                    int duration = 1000 / Engine.Instance.GetFPS;

                    // Set frame info element durations.
                    int videoPreviewDuration = 0;

                    for (int i = 0; i < recorderAnimationFrames.Count; i++)
                    {
                        IFrameInfo frame = recorderAnimationFrames[i];

                        if (frame != null)
                        {
                            videoPreviewDuration += duration;
                        }
                    }
                    // Update audio sound buffer
                    byte[] soundBuffer = SoundRecorder.Instance.GetRecordedSoundBuffer();

                    cachedPreviewVideo = new VideoData();
                    cachedPreviewVideo.VideoFrames = recorderAnimationFrames.ToArray();
                    cachedPreviewVideo.AudioData = new SoundData
                    {
                        ChannelCount = 1,
                        SampleRate = sampleRate,
                        SoundBuffer = soundBuffer
                    };

                    // Create optimized frames and clear frame buffer
                    recorderAnimationFrames.Clear();
                }

                // Return a copy of the cached data.
                if (cachedPreviewVideo != null)
                {
                    // This is only a shallow copy of the array. Callers may replace or extend the
                    // array without touching the cache, but the frame objects and the AudioData
                    // are shared with it.
                    data.VideoFrames = (IFrameInfo[])cachedPreviewVideo.VideoFrames.Clone();
                    data.AudioData = cachedPreviewVideo.AudioData;
                }
            }

            return data;
        }

        /// <summary>
        /// Creates data that will be encoded to video.
        /// </summary>
        /// <returns>VideoData instance.</returns>
        protected virtual async Task<VideoData> GetEncodingVideoDataAsync()
        {
            VideoData data = GetPreviewVideoData();

            if (AppConfiguration.VideoEndFrameName != null || AppConfiguration.VideoEndImageUri != null)
            {
                // A named end frame takes priority. The end image is used only when there is no
                // such description.
                VideoAnimationDescription animationDescr = AppConfiguration.VideoEndFrameName != null ? (Engine.Instance as EngineImpl).GetAnimationDescription(AppConfiguration.VideoEndFrameName) : null;

                IFrameInfo newFrame = null;

                if (animationDescr != null)
                {
                    newFrame = new VideoFrameInfo(new AnimationElement(new BitmapProxy(animationDescr.Name, animationDescr.StartFrame)), AppConfiguration.VideoEndFrameDuration);
                }

                if (newFrame == null && AppConfiguration.VideoEndImageUri != null)
                {
                    TaskCompletionSource<IFrameInfo> imageRetrieveCompletion = new TaskCompletionSource<IFrameInfo>();
                    // The async lambda runs as a fire-and-forget handler, so RunAsync can return
                    // before the image is loaded. The TaskCompletionSource is what waits for the
                    // actual frame.
                    await CoreApplication.MainView.CoreWindow.Dispatcher.RunAsync(CoreDispatcherPriority.Normal, async () =>
                    {
                        imageRetrieveCompletion.TrySetResult(await ImageFrameInfo.FromBitmapImage(
                            AppConfiguration.VideoEndFrameDuration, AppConfiguration.VideoEndImageUri));
                    });

                    newFrame = await imageRetrieveCompletion.Task;
                }

                if (newFrame != null)
                {
                    // A new array is built so the cached preview frames are not changed.
                    List<IFrameInfo> frames = new List<IFrameInfo>(data.VideoFrames);
                    frames.Add(newFrame);

                    data.VideoFrames = frames.ToArray();
                }
            }
            return data;
        }

        private void AddFirstFrameAndAudio()
        {
            if (Engine.Instance.CurrentAnimation != null)
            {
                AnimationBase anim = Engine.Instance.CurrentAnimation;
                AnimationElement[] animationElts = anim.AnimationElements;
                AnimationElement newElt = Engine.Instance.LastFrame;

                AddNewFrame(newElt);
            }
        }

        private void FlushRemainingFramesAndSound()
        {
            // Falls back to the stopped animation when nothing is current. Either way, only a
            // DefaultTalkAnimation is flushed.
            Renrebex.TalkingFriends.Animations.DefaultTalkAnimation aDefaultTalkAnim = Engine.Instance.CurrentAnimation != null ? Engine.Instance.CurrentAnimation as Renrebex.TalkingFriends.Animations.DefaultTalkAnimation : Engine.Instance.StoppedAnimation as Renrebex.TalkingFriends.Animations.DefaultTalkAnimation;
            AnimationElement[] elements = null;
            int startIndex = 0;

            if (aDefaultTalkAnim != null)
            {
                elements = aDefaultTalkAnim.AnimationElements;
                // Only elements from the animation's current frame onward are appended.
                startIndex = aDefaultTalkAnim.CurrentFrame;
            } else
                if (Engine.Instance.DefaultListener.CanFlushAnimation)
                {
                    aDefaultTalkAnim = Engine.Instance.DefaultListener.FlushTalkAnimation();

                    if (aDefaultTalkAnim != null)
                    {
                        startIndex = 0;
                        elements = aDefaultTalkAnim.AnimationElements;
                    }
                }

            if (elements != null)
            {
                AddAnimationElements(elements, startIndex);
            }
        }

        public void AddAnimationElements(AnimationElement[] elements, int startIndex = 0)
        {
            if (elements != null)
            {
                for (int i = startIndex; i < elements.Length; i++)
                {
                    AnimationElement elt = elements[i];

                    AddNewFrame(elt);

                    // Advances the sound recorder per recordable element, matching the engine's
                    // FrameIncreased handling for elements added directly.
                    if (elt.IsRecordable)
                    {
                        SoundRecorder.Instance.IncreaseFrame();

                        List<SoundEffectInstance> soundList = elt.Sounds; 
                        foreach (SoundEffectInstance instance in soundList)
                        {
                            if (!instance.IsPlaying)
                            {// Start recording each sound instance.
                                SoundRecorder.Instance.OnSoundPlayed(instance);
                            }
                        }
                    }
                }
            }
        }

        private SoundInfo CreateSoundInfo(SoundEffectInstance instance, int offsetFromStart, int duration)
        {
            SoundEffect effect = instance.Effect;
            // Play and loop positions are multiplied by the effect's sample rate to give sample
            // offsets. For example, 0.5 at 44100 Hz gives 22050.
            SoundInfo info = new SoundInfo 
            { 
                Effect = effect, 
                Start = offsetFromStart, 
                Duration = duration, 
                PlayStart = (int)(instance.PlayStart * effect.Format.SampleRate),
                LoopStart = (int)(instance.LoopStart * effect.Format.SampleRate),
                LoopDuration = (int)(instance.LoopDuration * effect.Format.SampleRate),
                LoopStopped = -1
            };

            return info;
        }

        /// <summary>
        /// Processes recorded frames and sound effects in the background.
        /// </summary>
        private async void ProcessVideo()
        {
            if (processing)
            {// Do not process data if it is already doing it.
                return;
            }

            processing = true;
            processingCanceled = false;

            string mp4File = null;

            if (ProcessingStarted != null)
            {
                ProcessingStarted(this, null);
            }

            // Collects garbage before the encoder and the frame buffer are allocated.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            VideoEncoder encoder = null;
            byte[] pixelBuffer = null;
            VideoData encodingVideoData = null;

            try {
                IEngine engine = Engine.Instance;

                // Performance counter variables
                Stopwatch renderStopWatch = new Stopwatch();
                Stopwatch createEncoderStopwatch = new Stopwatch();
                Stopwatch addAudioStopwatch = new Stopwatch();
                Stopwatch renderTotalStopwatch = new Stopwatch();
                Stopwatch appendFrameTotalStopwatch = new Stopwatch();
                Stopwatch getPixelBufferTotalStopwatch = new Stopwatch();
                Stopwatch endTotalStopwatch = new Stopwatch();

                renderStopWatch.Start();

                // The encoding data includes any end frame or image, added after the recorded
                // frames.
                encodingVideoData = await GetEncodingVideoDataAsync();

                createEncoderStopwatch.Start();

                encoder = await VideoEncoder.CreateVideoEncoderAsync(engine.VideoWidth, engine.VideoHeight, AppConfiguration.SharedVideoFilename + ".mp4");

                // Four bytes per pixel. This one buffer is reused and overwritten for every frame.
                pixelBuffer = new byte[engine.VideoWidth * engine.VideoHeight * 4];

                encoder.Start();
                createEncoderStopwatch.Stop();

                addAudioStopwatch.Start();
                // An empty sound buffer is not passed to the encoder, so the audio track starts
                // with the silence padding.
                if (encodingVideoData.AudioData.SoundBuffer.Length > 0)
                {
                    encoder.AddAudio(encodingVideoData.AudioData.SoundBuffer);
                }
                addAudioStopwatch.Stop();

                // 10 percent is reported once the encoder is running and the recorded audio has
                // been added.
                UpdateProgress(0.10);

                // Treats the buffer as mono with two bytes per sample. For example, 88200 bytes at
                // 44100 Hz is 44100 samples, or 1000 ms.
                int audioDuration = (int)(encodingVideoData.AudioData.SoundBuffer.Length / 2.0 / encodingVideoData.AudioData.SampleRate * 1000.0);
                int totalDuration = 0;

                int cnt = encodingVideoData.VideoFrames.Length;
                renderTotalStopwatch.Start();
                for (int i = 0; i < cnt; i++)
                {
                    // Cancellation is checked once per frame. The loop stops, and the encoder is
                    // still ended below.
                    if (processingCanceled) break;

                    IFrameInfo info = encodingVideoData.VideoFrames[i];

                    getPixelBufferTotalStopwatch.Start();
                    info.GetFramePixelBuffer(pixelBuffer);
                    getPixelBufferTotalStopwatch.Stop();

                    totalDuration += info.DurationInMiliseconds;
                    // Pads the audio track with silence once the video runs ahead of it, so the
                    // two tracks stay aligned. For example, at 1040 ms of video against 1000 ms of
                    // audio, 40 ms at 44100 Hz gives 1764 samples, or 3528 zero bytes.
                    if (totalDuration > audioDuration)
                    {
                        int silenceMs = totalDuration - audioDuration;
                        int samplesToAdd = (int)(silenceMs / 1000.0 * encodingVideoData.AudioData.SampleRate);
                        encoder.AddAudio(new byte[samplesToAdd * 2]);
                        // Counts the padding as audio, so the same gap is never padded twice.
                        audioDuration += silenceMs;
                    }

                    appendFrameTotalStopwatch.Start();
                    encoder.AppendFrame(pixelBuffer, info.DurationInMiliseconds);
                    appendFrameTotalStopwatch.Stop();

                    // Progress covers 0.10 to just under 0.90 across the frame loop. For example,
                    // frame 50 of 100 reports 0.50.
                    if (!processingCanceled) UpdateProgress(0.10 + 0.80 * i / cnt);
                }
                renderTotalStopwatch.Stop();

                // The output path is kept only when every frame was appended.
                if (!processingCanceled)
                {
                    UpdateProgress(0.95);
                    mp4File = encoder.VideoFilePath;
                }
                
                DateTime endTime = DateTime.Now;

                endTotalStopwatch.Start();
                // Runs even after cancellation, so the encoder is always ended once it has been
                // started.
                encoder.End();
                endTotalStopwatch.Stop();

                renderStopWatch.Stop();

                if (!processingCanceled) {
                    // Captured before the await because CancelProcessing can set videoFile to null
                    // while the file is being opened.
                    var completion = videoFile;

                    // Open video file.
                    StorageFile storage = await StorageFile.GetFileFromPathAsync(mp4File);

                    completion.TrySetResult(storage);

                    using (Stream stream = (await videoFile.Task.Result.OpenReadAsync()).AsStream())
                    {
                    }
                }
            } catch(Exception)
            {
                // Completes the pending file with null, so anyone awaiting VideoFile.Task gets a
                // result instead of waiting forever.
                if (videoFile != null)
                {
                    videoFile.TrySetResult(null);
                    videoFile = null;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            } finally
            {
                encoder = null;
                pixelBuffer = null;
            }

            processingCanceled = false;
            processing = false;
            progressUpdater = null;
            // Raised after completion, cancellation and failure alike. Listeners must check
            // VideoFile to tell them apart.
            if (ProcessingComplete != null)
            {
                ProcessingComplete(this, null);
            }
        }

        /// <summary>
        /// Starts processing recorded data into a video.
        /// </summary>
        public void ProcessVideoInBackground()
        {
            // Only one run per TaskCompletionSource. A new run needs videoFile to be null again,
            // which happens through ClearData, cancellation or failure.
            if (processing || videoFile != null)
            {
                return;
            }

            // Created before processing starts, so callers can await VideoFile.Task as soon as
            // this method returns.
            videoFile = new TaskCompletionSource<StorageFile>();

            StartVideoProcessingAsync();
        }

        /// <summary>
        /// Cancels video processing.
        /// </summary>
        /// <returns></returns>
        public bool CancelProcessing()
        {
            // Returns false when nothing is processing or a cancel is already pending.
            if (processing && !processingCanceled)
            {
                if (videoFile != null)
                {
                    // The file task completes with null right away, while the encoding loop only
                    // sees the flag at its next frame.
                    videoFile.TrySetResult(null);
                    videoFile = null;
                }

                processingCanceled = true;

                return true;
            }
            return false;
        }
    }
}
