/*
 * Plays frame-based animations on a XAML canvas. A DispatcherTimer fires ticks, and each tick
 * picks the main animation from a priority-based schedule, advances it and any addon animations by
 * as many frames as elapsed time calls for at 10 frames per second, merges their elements, plays
 * sounds and renders the last frame. A frame is drawn either by decoding VP8 video frames into a
 * shared WriteableBitmap shown in one Image, or by placing cached bitmaps in pooled Image children
 * on the content canvas. Initialize must run once: it builds the singleton, loads the video data
 * and index file, creates the bitmap and starts the timer. Start or Resume then clear the stop
 * flag that every tick checks first. Separate locks guard the decoder, the addon lists, the
 * scheduling fields and the content canvas.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage;
using Windows.UI.Core;
using Windows.UI.ViewManagement;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Libvpx;
using Renrebex.Core.Animations;
using Renrebex.Core.Gamelogic;
using Renrebex.Core.Sound;
using Renrebex.Utils;

namespace Renrebex.Core
{
	/// <summary>
	/// Engine for running animations.
	/// </summary>
	public class EngineImpl : IEngine
	{
		/// <summary>
		/// Orders proxies by ascending ZIndex, so earlier entries are drawn or added to the canvas
		/// first and end up beneath later ones.
		/// </summary>
		private sealed class BitmapProxyComparer : IComparer<BitmapProxy>
		{
			public int Compare(BitmapProxy a, BitmapProxy b)
			{
				return a.ZIndex - b.ZIndex;
			}
		}

		/// <summary>
		/// Frame rate of the tick loop; at 10 one frame lasts 0.1 s, and OnTick derives both the
		/// number of frames to run and its sleep time from this value.
		/// </summary>
		public const int FPS = 10;

		#region decoder

		/// <summary>
		/// Serialises every call into the VP8 decoder and the writes to the shared pixel stream,
		/// because RenderVideoFrameAsync decodes on a thread-pool thread while the other render
		/// paths decode on the caller's thread.
		/// </summary>
		private object decoderLock = new object();

		#endregion

		#region instance

		/// <summary>
		/// Set once by Initialize, which throws if Engine.Instance is already set.
		/// </summary>
		private static EngineImpl engineInstance;

		/// <summary>
		/// Provides the default listener to be used.
		/// </summary>
		private Listener defaultListener;

		/// <summary>
		/// Makes InitializeListenerAsync perform its setup only on the first call.
		/// </summary>
		private bool defaultListenerInitialized = false;

		private EventHandler afterSetup;

		#endregion

		#region runloop

		private static CoreDispatcher dispatcher;
		/// <summary>
		/// Created in SetupVP8Decoder; its ticks arrive on the UI thread and drive OnTick.
		/// </summary>
		private DispatcherTimer timer;

		#endregion

		#region animation events

		/// <summary>
		/// Raised for every frame advanced, including skipped ones, with the merged clone of the
		/// main element.
		/// </summary>
		public event FrameEventHandler FrameIncreased;

		/// <summary>
		/// Raised after a non-skipped frame has gone through RenderFrameAsync.
		/// </summary>
		public event FrameEventHandler FrameRendered;

		/// <summary>
		/// Raised instead of rendering for every frame of a catch-up batch except the last.
		/// </summary>
		public event FrameEventHandler FrameSkipped;

		public event PostRenderEventHandler PostRenderEvent;

		#endregion
		#region variables

		/// <summary>
		/// Gets or sets the width of the video.
		/// </summary>
		/// <value>The width of the video.</value>
		public int VideoWidth
		{
			get
			{
				return videoWidth;
			}
			// Private because only SetupVP8Decoder sets it, from the decoder's image width.
			private set
			{
				videoWidth = value;
				UpdateScales();
			}
		}

		/// <summary>
		/// Gets or sets the height of the video.
		/// </summary>
		/// <value>The height of the video.</value>
		public int VideoHeight
		{
			get
			{
				return videoHeight;
			}
			// Each dimension setter calls UpdateScales, so the two derived scale values always
			// match the current sizes.
			set
			{
				videoHeight = value;
				UpdateScales();
			}
		}

		/// <summary>
		/// Gets or sets the width of the scene.
		/// </summary>
		/// <value>The width of the scene.</value>
		public int SceneWidth
		{
			get
			{
				return sceneWidth;
			}
			set
			{
				sceneWidth = value;
				UpdateScales();
			}
		}

		/// <summary>
		/// Gets or sets the height of the scene.
		/// </summary>
		/// <value>The height of the scene.</value>
		public int SceneHeight
		{
			get
			{
				return sceneHeight;
			}
			set
			{
				sceneHeight = value;
				UpdateScales();
			}
		}

		/// <summary>
		/// Maps a video space (video dimension units, typically 640x480) coordinate to a screen space (width/height as available from parent).
		/// </summary>
		/// <value>Numeric factor with video space coordinates.</value>
		public float VideoToSceneScale { get; private set; }

		/// <summary>
		/// Maps a scene space (width/height as available from parent) coordinate to a video space (video dimension units, typically 640x480).
		/// </summary>
		/// <value>Numeric factors with scene space coordinates.</value>
		public Size SceneSpaceToVideoSpaceRatio { get; private set; }


		/// <summary>
		/// One comparer instance shared by every sort in the render paths.
		/// </summary>
		private static BitmapProxyComparer bitmapComparer = new BitmapProxyComparer();
		/// <summary>
		/// Shared by all instances; Rand draws from it.
		/// </summary>
		protected static Random rand = new Random();
		/// <summary>
		/// Static registry keyed by animation name: SetupVP8Decoder adds video entries from the
		/// index file and AddAnimationFromFolder adds image entries.
		/// </summary>
		public static Dictionary<string, IAnimationDescription> animationDescriptions = new Dictionary<string, IAnimationDescription>();

		public int GetFPS
		{
			get
			{
				return FPS;
			}
		}

		/// <summary>
		/// Element most recently passed to rendering by OnTick.
		/// </summary>
		public AnimationElement LastFrame
		{
			get
			{
				return lastFrame;
			}
		}

		public Listener DefaultListener
		{
			get
			{
				return defaultListener;
			}
		}

		public AnimationBase CurrentAnimation
		{
			get
			{
				return currentAnimation;
			}
		}

		/// <summary>
		/// Main animation that was playing when Stop was last called.
		/// </summary>
		public AnimationBase StoppedAnimation
		{
			get
			{
				return stoppedAnimation;
			}
		}

		/// <summary>
		/// Auto size the content to fit screen. Might result in cropped content.
		/// </summary>
		/// <value><c>true</c> if auto size content to fit screen; otherwise, <c>false</c>.</value>
		public bool AutoSizeContentToFitScreen
		{
			get
			{
				return fillFullScreen;
			}
			// Re-applies the content transform at once; when set to false, UpdateContentTransform
			// leaves any RenderTransform already on the canvas as it is.
			set
			{
				fillFullScreen = value;
				UpdateContentTransform();
			}
		}

		#endregion
		#region Animations
		/// <summary>
		/// Guards scheduledAnimation and the current/scheduled swap shared by PlayAnimation, Stop
		/// and GetScheduledAnimation.
		/// </summary>
		private object animationStateLock = new object();
		/// <summary>
		/// Guards the pending addon lists, which PlayAnimation and EndAnimation fill and OnTick
		/// drains at the start of each tick.
		/// </summary>
		private object addonChangeLock = new object();

		/// <summary>
		/// Addons running alongside the main animation; their current elements are merged onto each
		/// main frame.
		/// </summary>
		private List<AnimationBase> addonAnimations = new List<AnimationBase>();

		/// <summary>
		/// Addons waiting to be dropped at the next tick, queued by EndAnimation or by OnTick when
		/// an addon passes its last frame.
		/// </summary>
		private List<AnimationBase> removedAddonAnimations = new List<AnimationBase>();

		/// <summary>
		/// Addons waiting to start at the next tick.
		/// </summary>
		private List<AnimationBase> addedAddonAnimations = new List<AnimationBase>();

		/// <summary>
		/// Pending main animation; GetScheduledAnimation promotes it to current at the start of a
		/// tick.
		/// </summary>
		private AnimationBase scheduledAnimation;

		/// <summary>
		/// Last main animation that finished or was replaced by a scheduled one.
		/// </summary>
		private AnimationBase previousAnimation;

		private AnimationBase currentAnimation;

		private AnimationBase stoppedAnimation;

		private AnimationElement lastFrame;

		#endregion
		#region image rendering

		/// <summary>
		/// Guards contentElement, placement of the video Image and the pooled frame Image lists.
		/// </summary>
		private object contentElementLock = new object();

		private VP8Decoder decoder;

		/// <summary>
		/// Sized to the decoded video dimensions; frames are written into its pixel buffer through
		/// pixelStream, and Invalidate makes the change visible.
		/// </summary>
		private WriteableBitmap wImage;

		/// <summary>
		/// Stream over wImage's pixel buffer, created in SetupVP8Decoder; each video frame write
		/// starts at position 0.
		/// </summary>
		private Stream pixelStream;

		/// <summary>
		/// Image for WriteableBitmap generated from vp8 video.
		/// </summary>
		private Image image;

		/// <summary>
		/// Reused for custom image rendering.
		/// </summary>
		private List<Image> unusedFrameImages = new List<Image>();

		/// <summary>
		/// Reused for custom image rendering.
		/// </summary>
		private List<Image> currentFrameImages = new List<Image>();

		/// <summary>
		/// Shared for all bitmaps.
		/// </summary>
		private Dictionary<Uri, WriteableBitmap> imageCache = new Dictionary<Uri, WriteableBitmap>();

		#endregion

		/// <summary>
		/// Set this to false when initialization is done and we want to start.
		/// </summary>
		private bool started;

		/// <summary>
		/// Frames run since the current main animation started; PlayAnimation compares it with
		/// InteruptionBorder.
		/// </summary>
		private int currentAnimationTotalFrames;

		/// <summary>
		/// Set by EndAnimation to the current main animation; the next GetScheduledAnimation call
		/// exits it and then resets this field.
		/// </summary>
		private AnimationBase interruptedAnimation;

		private Canvas contentElement;

		/// <summary>
		/// Starts true, so no tick does any work until Start or Resume; Stop and Pause set it
		/// again.
		/// </summary>
		private bool stopForced = true;

		private bool fillFullScreen = false;

		/// <summary>
		/// Stopwatch time, in seconds, up to which frames count as already run.
		/// </summary>
		private float lastLoopTime;
		private int videoWidth;
		private int videoHeight;
		private int sceneWidth;
		private int sceneHeight;

		/// <summary>
		/// Lets only one OnTick run at a time. OnTick is async void and awaits rendering and
		/// delays, so without this the 1 ms timer would start overlapping ticks; every exit path
		/// releases it.
		/// </summary>
		private SemaphoreSlim tickSemaphore = new SemaphoreSlim(1, 1);

		private Stopwatch swTotal = new Stopwatch();
		#region methods

		/// <summary>
		/// Private so instances come only from Initialize. The stopwatch starts before the first
		/// TotalSeconds read, and size events on the window and visible bounds keep the canvas
		/// transform in step with the window.
		/// </summary>
		private EngineImpl()
		{
			swTotal.Start();
			SceneWidth = 320;
			SceneHeight = 480;
			lastLoopTime = TotalSeconds();

			Window.Current.SizeChanged += ContentSizeChanged;
			ApplicationView.GetForCurrentView().VisibleBoundsChanged += ContentSizeChanged;
		}

		/// <summary>
		/// Whole milliseconds as seconds, e.g. 2345 ms gives 2.345.
		/// </summary>
		private float TotalSeconds()
		{
			return swTotal.ElapsedMilliseconds / 1000f;
		}

		/// <summary>
		/// Called my main game loop.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event arguments.</param>
		private void OnTimerTick(object sender, object e)
		{
			// Cheap check on the UI thread before starting the async tick; OnTick checks again
			// after the semaphore, since Stop can run while a tick is waiting.
			if (stopForced)
			{
				return;
			}
			OnTick();
		}


		/// <summary>
		/// Called by OnTimerTick on every timer tick.
		/// </summary>
		private async void OnTick()
		{
			// Waits until any earlier tick that is still awaiting a render or delay has released
			// the semaphore.
			await tickSemaphore.WaitAsync();

			if (stopForced)
			{
				tickSemaphore.Release();
				return;
			}

			// Applies queued addon changes under the lock, so calls from other threads take effect
			// between ticks and never change addonAnimations while the loops below iterate it.
			// Removed addons get OnExit and their sounds stopped; added ones get OnEntry.
			lock (addonChangeLock)
			{
				//Remove quit addons
				if (removedAddonAnimations.Count > 0)
				{
					for (int i = 0, count = removedAddonAnimations.Count; i < count; i++)
					{
						var anim = removedAddonAnimations[i];
						anim.OnExit();
						anim.StopAllSounds();
						addonAnimations.Remove(anim);
					}
					removedAddonAnimations.Clear();
				}
				//Add new addons
				if (addedAddonAnimations.Count > 0)
				{
					for (int i = 0, count = addedAddonAnimations.Count; i < count; i++)
					{
						var anim = addedAddonAnimations[i];
						addonAnimations.Add(anim);
						anim.OnEntry();
					}
					addedAddonAnimations.Clear();
				}
			}

			// May promote a scheduled animation, end an interrupted one or ask the current state
			// for an idle animation; null means nothing to play.
			currentAnimation = GetScheduledAnimation();

			var currentLoopTime = TotalSeconds();
			var currentLoopTimeDiff = currentLoopTime - lastLoopTime;
			// Elapsed time in frames, rounded up. E.g. 0.25 s since lastLoopTime gives ceil(2.5) =
			// 3 frames and skipToTime = 0.3 - 0.25 = 0.05 s, the part of the last frame that lies
			// ahead of real time.
			var framesToRun = (int)Math.Ceiling(currentLoopTimeDiff * FPS);
			var skipToTime = (framesToRun / (float)FPS) - currentLoopTimeDiff;
			// lastLoopTime advances only once a frame is due, so shorter gaps keep accumulating.
			if (framesToRun > 0)
			{
				lastLoopTime = currentLoopTime;
			}

			//If not initialized, just return
			if (stopForced || currentAnimation == null)
			{
				tickSemaphore.Release();
				return;
			}

			// More than 4 frames behind (over 0.4 s, e.g. after a stall) runs a single frame
			// instead of catching up; zero or fewer happens only when no time has passed since
			// lastLoopTime.
			if (framesToRun > 4)
			{
				framesToRun = 1;
			}
			else if (framesToRun <= 0)
			{
				tickSemaphore.Release();
				return;
			}

			// On the first tick of a main animation, OnEntry runs and the frame count resets. A
			// LastFrame below 0 means the animation has no elements, so it is finished and exited
			// at once, and framesToRun = 0 skips the frame loop.
			if (!currentAnimation.Started)
			{
				currentAnimation.OnEntry();
				currentAnimationTotalFrames = 0;
				if (currentAnimation.LastFrame < 0)
				{
					DebugAnimation("WARNING Trying to play Animation with no animation elements!!!");
					currentAnimation.OnFinished();
					currentAnimation.OnExit();
					previousAnimation = currentAnimation;
					currentAnimation = null;
					framesToRun = 0;
				}
			}

			//Run ticks for all frames to run
			var isSkipped = false;
			// Each pass runs one frame. When several frames run, all but the last are marked
			// skipped, so user logic sees every frame but only the final one is rendered.
			while (framesToRun > 0)
			{
				isSkipped = framesToRun > 1;

				currentAnimation.Skip = isSkipped;
				if (!currentAnimation.HasQuit)
				{
					//Handle jump
					if (currentAnimation.JumpFrame >= 0)
					{
						if (currentAnimation.StopSoundsOnJump)
						{
							currentAnimation.StopAllSounds();
						}
						currentAnimation.CurrentFrame = currentAnimation.JumpFrame;
						currentAnimation.JumpFrame = -1;
					}

					currentAnimation.OnPreCycle(currentAnimation.CurrentFrame);

					// A frame position without an element, e.g. after a jump past the end, quits
					// the animation.
					if (currentAnimation.CurrentAnimationElement == null)
					{
						currentAnimation.Quit();
					}
				}

				//Run user logic for specified active addons
				if (addonAnimations.Count > 0)
				{
					for (int i = 0, count = addonAnimations.Count; i < count; i++)
					{
						var anim = addonAnimations[i];
						if (!anim.HasQuit && anim.Started)
						{
							//Handle jump
							if (anim.JumpFrame >= 0)
							{
								if (anim.StopSoundsOnJump)
								{
									anim.StopAllSounds();
								}
								anim.CurrentFrame = anim.JumpFrame;
								anim.JumpFrame = -1;
							}

							anim.Skip = isSkipped;
							anim.OnPreCycle(anim.CurrentFrame);
						}
					}
				}

				//Render frame
				var element = currentAnimation.CurrentAnimationElement;
				// With no element left the animation ends here, as it would once past its last frame.
				if (element == null)
				{
					var endedAnimation = currentAnimation;
					endedAnimation.OnFinished();
					endedAnimation.OnExit();
					previousAnimation = endedAnimation;
					currentAnimation = null;
					break;
				}
				// Merges into a clone so that addon elements never alter the element stored in the
				// animation.
				var frame = element.Clone();

				// Uses each addon's element for its current frame, before the addon frames advance
				// below.
				MergeAnimations(frame, addonAnimations);

				//Render this frame
				if (frame != null && FrameIncreased != null)
				{
					FrameIncreased(this, frame);
				}

				// Only a running main animation gets OnCycle and a frame advance; a quit one keeps
				// its current position.
				if (!currentAnimation.HasQuit)
				{
					//Run user logic for current animation
					currentAnimation.OnCycle(currentAnimation.CurrentFrame);

					//Increase frame
					currentAnimation.CurrentFrame++;
				}

				// Addons advance after the main frame. The element is read before the advance, so
				// the sound played matches the merged frame. An addon past LastFrame with no
				// pending jump is finished and queued for removal, which takes effect at the next
				// tick so this loop never changes the list it iterates.
				if (addonAnimations.Count > 0)
				{
					for (int i = 0, count = addonAnimations.Count; i < count; i++)
					{
						var anim = addonAnimations[i];
						var animElement = anim.CurrentAnimationElement;
						if (!anim.HasQuit && anim.Started)
						{
							anim.Skip = isSkipped;
							anim.OnCycle(anim.CurrentFrame);

							anim.CurrentFrame++;

							//Play current sound
							if (animElement != null)
							{
								animElement.PlaySound();
							}

							//Perform any events
							if (anim.CurrentFrame > anim.LastFrame && anim.JumpFrame < 0)
							{
								//Animation finished, exit everything
								anim.Skip = false;
								anim.OnFinished();
								anim.OnExit();
								removedAddonAnimations.Add(anim);
							}
						}
					}
				}

				//Play current sound
				element.PlaySound();

				// Keeps the animation this pass ran, so the end check below still uses it if
				// currentAnimation changes while the render is awaited.
				var finishedAnimation = currentAnimation;

				//Render only last frame
				if (isSkipped)
				{
					if (FrameSkipped != null)
					{
						FrameSkipped(this, frame);
					}
				}
				else
				{
					// Awaits the render so the next frame's decode and canvas updates do not start
					// while this one is in progress.
					if (lastFrame != frame)
					{
						await RenderFrameAsync(frame);
					}
					lastFrame = frame;

					if (FrameRendered != null)
					{
						FrameRendered(this, frame);
					}
				}

				finishedAnimation.Skip = isSkipped;

				currentAnimationTotalFrames++;
				framesToRun--;
				
				//Check for animation finished
				if (finishedAnimation.CurrentFrame > finishedAnimation.LastFrame && finishedAnimation.JumpFrame < 0)
				{
					DebugAnimation("Animation finished: {0} ({1})",
									finishedAnimation.Name, finishedAnimation.Priority);

					finishedAnimation.OnFinished();
					finishedAnimation.OnExit();
					previousAnimation = finishedAnimation;
					currentAnimation = null;

					break;
				}
			}

			// Sleeps for what is left of the last frame's time slice, less the time this tick has
			// taken. E.g. skipToTime 0.05 s with 0.01 s spent gives 40 ms, which is awaited; waits
			// of 30 ms or less are left to the timer.
			var currentTime = TotalSeconds();
			var totalFrameDiff = currentTime - currentLoopTime;
			var sleepMs = (int)((skipToTime - totalFrameDiff) * 1000);

			if (sleepMs > 30) {
				await Task.Delay(sleepMs);
			}
			// Moves lastLoopTime to the end of the frames just run, so the next tick measures
			// elapsed time from there rather than from this tick's start.
			lastLoopTime = currentLoopTime + skipToTime;

			tickSemaphore.Release();
		}

		/// <summary>
		/// Merges each addon's current element into elt in list order; returns at once for a null
		/// element or an empty addon list.
		/// </summary>
		private void MergeAnimations(AnimationElement elt, List<AnimationBase> addons)
		{
			if (elt == null || addons == null || addons.Count == 0)
			{
				return;
			}

			for (int i = 0, count = addons.Count; i < count; i++)
			{
				var addonElt = addons[i].CurrentAnimationElement;
				if (addonElt != null)
				{
					elt.Merge(addonElt);
				}
			}
		}

		/// <summary>
		/// Renders AnimationElement to a raw ARGB buffer. The buffer must belong to a dedicated bitmap
		/// with size equal to the video width and height.
		/// </summary>
		/// <param name="element">Element.</param>
		/// <param name="buffer">ARGB buffer.</param>
		public bool RenderFrameTo(AnimationElement element, byte[] buffer)
		{
			// Returns false without touching buffer when there is nothing to draw.
			if (element == null || buffer == null || element.Bitmaps.Count == 0)
			{
				return false;
			}

			//Sort the bitmaps so we are sure he smaller zindexes are already loaded
			var bitmaps = element.Bitmaps.ToArray();
			Array.Sort(bitmaps, bitmapComparer);
			// A fresh cache per call, because LoadAllBitmaps clears the cache it is given; this
			// leaves the on-screen imageCache untouched.
			var cache = new Dictionary<Uri, WriteableBitmap>();
			LoadAllBitmaps(cache, bitmaps);

			// Offscreen bitmap at video size; all layers are composed here and then copied into
			// buffer.
			var img = new WriteableBitmap(VideoWidth, VideoHeight);
			var imageBytes = img.PixelBuffer.AsStream();
			var blitRect = new Rect();
			for (int i = 0, count = bitmaps.Length; i < count; i++)
			{
				var proxy = bitmaps[i];
				// A video layer overwrites the whole pixel buffer, so it covers any lower layers
				// drawn before it, and image layers that follow are blended on top.
				if (proxy.Type == BitmapProxyType.VideoFrame)
				{
					lock (decoderLock)
					{
						var bgra = decoder.DecodeFrameAndGetBGRA8x4Buffer(proxy.AnimationName, (uint)proxy.FrameIndex);
						imageBytes.Seek(0, SeekOrigin.Begin);
						imageBytes.Write(bgra, 0, bgra.Length);
						imageBytes.Seek(0, SeekOrigin.Begin);
					}
				}
				else if (proxy.Type == BitmapProxyType.Image && proxy.FileUri != null)
				{
					// Scene-space coordinates are turned into video pixels by dividing by
					// VideoToSceneScale; e.g. at scale 0.5, an x of 100 lands at 200.
					var scale = proxy.VideoSpace ? 1 : 1.0 / VideoToSceneScale;
					var wb = cache[proxy.FileUri];

					blitRect.X = (int)(proxy.X * scale);
					blitRect.Y = (int)(proxy.Y * scale);
					// A negative width or height means the bitmap's own pixel size, scaled.
					blitRect.Width = (proxy.Width < 0 && wb != null ? wb.PixelWidth * scale : proxy.Width * scale);
					blitRect.Height = (proxy.Height < 0 && wb != null ? wb.PixelHeight * scale : proxy.Height * scale);
					if (wb != null)
					{
						// Alpha-blends the whole source bitmap into blitRect.
						img.Blit(blitRect, wb, new Rect(0, 0, wb.PixelWidth, wb.PixelHeight), WriteableBitmapExtensions.BlendMode.Alpha);
					}
				}
			}

			// Copies up to buffer.Length bytes from the start of the composed pixels; per the
			// summary, the buffer matches the video size, i.e. VideoWidth * VideoHeight * 4 bytes.
			imageBytes.Seek(0, SeekOrigin.Begin);
			imageBytes.Read(buffer, 0, buffer.Length);
			imageBytes.Seek(0, SeekOrigin.Begin);

			img = null;

			return true;
		}

		/// <summary>
		/// Renders the frame to the video animation buffer.
		/// </summary>
		/// <param name="name">Name of the video animation.</param>
		/// <param name="frame">Frame number to render</param>
		public void RenderFrame(string name, uint frame)
		{
			//Only valid for video images
			RenderVideoFrame(name, frame);
		}

		/// <summary>
		/// Draws to the screen. All Images of the previous frame go back to the pool and are reused
		/// for this frame's image layers in ZIndex order, while video layers are decoded into
		/// wImage off the UI thread. Pooled Images left unused get a null Source and show nothing.
		/// The shared imageCache is cleared and refilled for each frame, so it holds only the
		/// current frame's bitmaps.
		/// </summary>
		public async Task RenderFrameAsync(AnimationElement element)
		{
			//Sort the bitmaps so we are sure he smaller zindexes are already loaded
			var bitmaps = element.Bitmaps.ToArray();
			Array.Sort(bitmaps, bitmapComparer);

			unusedFrameImages.AddRange(currentFrameImages);
			currentFrameImages.Clear();

			LoadAllBitmaps(imageCache, bitmaps);

			for (int i = 0, count = bitmaps.Length; i < count; i++)
			{
				var proxy = bitmaps[i];
				if (proxy.Type == BitmapProxyType.VideoFrame)
				{
					// Awaited inside the loop, so video and image layers are handled strictly in
					// ZIndex order.
					await RenderVideoFrameAsync(proxy.AnimationName, (uint)proxy.FrameIndex);
				}
				else
				{
					var frame = RenderImageFrame(imageCache, proxy);
					if (frame != null)
					{
						currentFrameImages.Add(frame);
					}
				}
			}

			//Images that were reused and were not needed should be hidden
			for (int i = 0, count = unusedFrameImages.Count; i < count; i++)
			{
				// Hidden rather than removed, so they stay on the canvas for reuse by the next
				// frame.
				unusedFrameImages[i].Source = null;
			}
		}

		/// <summary>
		/// Same steps as RenderFrameAsync, but it decodes on the calling thread and loads bitmaps
		/// into a fresh cache.
		/// </summary>
		public void RenderFrame(AnimationElement element)
		{
			//Sort the bitmaps so we are sure he smaller zindexes are already loaded
			var bitmaps = element.Bitmaps.ToArray();
			Array.Sort(bitmaps, bitmapComparer);

			unusedFrameImages.AddRange(currentFrameImages);
			currentFrameImages.Clear();

			var cache = new Dictionary<Uri, WriteableBitmap>();
			LoadAllBitmaps(cache, bitmaps);

			for (int i = 0, count = bitmaps.Length; i < count; i++)
			{
				var proxy = bitmaps[i];
				if (proxy.Type == BitmapProxyType.VideoFrame)
				{
					RenderVideoFrame(proxy.AnimationName, (uint)proxy.FrameIndex);
				}
				else
				{
					var frame = RenderImageFrame(cache, proxy);
					if (frame != null)
					{
						currentFrameImages.Add(frame);
					}
				}
			}

			//Images that were reused and were not needed should be hidden
			for (int i = 0, count = unusedFrameImages.Count; i < count; i++)
			{
				unusedFrameImages[i].Source = null;
			}
		}

		/// <summary>
		/// Clears the cache, then loads each distinct FileUri once; proxies without a URI are
		/// skipped. The cache is checked again under the lock before Add, so a URI already present
		/// is never added twice.
		/// </summary>
		private Dictionary<Uri, WriteableBitmap> LoadAllBitmaps(Dictionary<Uri, WriteableBitmap> cache, BitmapProxy[] bitmaps)
		{
			cache.Clear();
			for (int i = 0, count = bitmaps.Length; i < count; i++)
			{
				var uri = bitmaps[i].FileUri;
				if (uri != null && !cache.ContainsKey(uri))
				{
					var bmp = ImageUtils.GetWriteableBitmap(uri);
					lock (cache)
					{
						if (!cache.ContainsKey(uri))
						{
							cache.Add(uri, bmp);
						}
					}
				}
			}

			return cache;
		}

		/// <summary>
		/// Takes the first pooled Image, detaching it from its old parent, or creates one, then
		/// appends it to the canvas so it sits above Images added earlier. Returns null without a
		/// canvas, proxy or URI.
		/// </summary>
		private Image RenderImageFrame(Dictionary<Uri, WriteableBitmap> cache, BitmapProxy proxy)
		{
			lock (contentElementLock)
			{
				var element = contentElement;
				if (element == null || proxy == null || proxy.FileUri == null)
				{
					return null;
				}

				Image img = null;
				// The URI is always in the cache here, because LoadAllBitmaps ran over the same
				// proxies first.
				var imgSource = cache[proxy.FileUri];
				if (unusedFrameImages.Count > 0)
				{
					img = unusedFrameImages[0];
					unusedFrameImages.RemoveAt(0);

					img.RemoveFromParent();
					element.Children.Add(img);
				}
				else
				{
					img = new Image();
					element.Children.Add(img);
				}
				img.Source = imgSource;

				// Video-space coordinates are multiplied into scene units; e.g. a 960-high video
				// in a 480-high scene gives scale 0.5, so x 200 becomes 100.
				float scale = (proxy.VideoSpace ? VideoToSceneScale : 1);

				Canvas.SetLeft(img, proxy.X * scale);
				Canvas.SetTop(img, proxy.Y * scale);
				img.Width = (proxy.Width < 0 && imgSource != null ? imgSource.PixelWidth * scale : proxy.Width * scale);
				img.Height = (proxy.Height < 0 && imgSource != null ? imgSource.PixelHeight * scale : proxy.Height * scale);

				return img;
			}
		}

		/// <summary>
		/// Decoding and copying run on the thread pool, with only the decode under decoderLock.
		/// Invalidate runs after the await on the caller's context, and also runs when pixelStream
		/// is null and the bytes were not written.
		/// </summary>
		private async Task RenderVideoFrameAsync(string name, uint frame)
		{
			await Task.Run(() =>
			{
				byte[] bytes = null;
				lock (decoderLock)
				{
					bytes = decoder.DecodeFrameAndGetBGRA8x4Buffer(name, frame);
				}

				if (pixelStream == null)
				{
					return;
				}

				pixelStream.Seek(0, SeekOrigin.Begin);
				pixelStream.Write(bytes, 0, bytes.Length);

			});

			wImage.Invalidate();
		}

		/// <summary>
		/// Copies caller-supplied BGRA bytes into the pixel stream under the decoder lock, so the
		/// write never interleaves with a decode write, then refreshes the bitmap.
		/// </summary>
		public void RenderVideoFrameFromByteArray(byte[] pixelData)
		{
			//Update backing buffer
			lock (decoderLock)
			{
				pixelStream.Seek(0, SeekOrigin.Begin);
				pixelStream.Write(pixelData, 0, pixelData.Length);
			}
			if (wImage != null)
			{
				wImage.Invalidate();
			}
		}

		/// <summary>
		/// Decodes and writes under one lock hold on the calling thread; invalidates only when the
		/// bitmap exists.
		/// </summary>
		private void RenderVideoFrame(string name, uint frame)
		{
			byte[] bytes;
			lock (decoderLock)
			{
				bytes = decoder.DecodeFrameAndGetBGRA8x4Buffer(name, frame);
				pixelStream.Seek(0, SeekOrigin.Begin);
				pixelStream.Write(bytes, 0, bytes.Length);
			}
			if (wImage != null)
			{
				wImage.Invalidate();
			}
		}



		/// <summary>
		/// Registers the engine as Engine.Instance before decoder setup, so other code can reach
		/// the instance during that setup.
		/// </summary>
		public static EngineImpl Initialize(Uri indexUri, Uri animationUri)
		{
			if (Engine.Instance != null)
			{
				throw new Exception("Trying to initialize Engine for the second time!");
			}

			engineInstance = new EngineImpl();
			Engine.Instance = engineInstance;

			//Setup decoder
			engineInstance.SetupVP8Decoder(indexUri, animationUri);

			return engineInstance;
		}

		/// <summary>
		/// Needs Initialize first, because defaultListener is created in SetupVP8Decoder.
		/// </summary>
		public void Start()
		{
			stopForced = false;
			defaultListener.StartListener();
		}

		/// <summary>
		/// Exits the main animation without OnFinished and keeps it as StoppedAnimation. It exits
		/// every active addon not already queued for removal, then clears the schedule and any
		/// pending interruption; addons waiting to be added stay queued.
		/// </summary>
		public void Stop()
		{
			//Stop entire engine
			stopForced = true;

			//Quit everything
			lock (animationStateLock)
			{
				if (currentAnimation != null)
				{
					currentAnimation.OnExit();
					currentAnimation.StopAllSounds();
					stoppedAnimation = currentAnimation;
					currentAnimation = null;
				}
				if (addonAnimations.Count > 0)
				{
					foreach (var anim in addonAnimations)
					{
						//Don't do anything if this animation was deleted
						if (removedAddonAnimations.Contains(anim))
						{
							continue;
						}
						//this animation is exiting: call OnExit(), stop all it's sounds
						anim.OnExit();
						anim.StopAllSounds();
					}
					addonAnimations.Clear();
				}
				scheduledAnimation = null;
				interruptedAnimation = null;
			}

			defaultListener.StopListener();
		}

		/// <summary>
		/// Resume and Pause only toggle the stop flag and the listener, so the current and addon
		/// animations carry on from where ticks stopped.
		/// </summary>
		public void Resume()
		{
			stopForced = false;
			defaultListener.ResumeListener();
		}


		public void Pause()
		{
			stopForced = true;
			defaultListener.PauseListener();
		}

		/// <summary>
		/// Inclusive on both ends: Next(max - min + 1) yields 0..max-min, so Rand(3, 5) returns 3,
		/// 4 or 5.
		/// </summary>
		public int Rand(int min, int max)
		{
			return rand.Next(max - min + 1) + min;
		}

		/// <summary>
		/// Returns null for unknown names and for image-folder descriptions, since the as cast
		/// yields null for other types.
		/// </summary>
		public VideoAnimationDescription GetAnimationDescription(string animationName)
		{
			if (!animationDescriptions.ContainsKey(animationName))
			{
				return null;
			}
			return animationDescriptions[animationName] as VideoAnimationDescription;
		}

		/// <summary>
		/// Returns the live shared dictionary, not a copy.
		/// </summary>
		public Dictionary<string, IAnimationDescription> GetAnimationDescriptions()
		{
			return animationDescriptions;
		}

		#endregion
		#region Animations
		/// <summary>
		/// With playAsAux, the animation is only queued as an addon, and is refused if the engine
		/// is stopped, the animation is null, or it is already queued or active. Otherwise the
		/// priority rules below decide whether it becomes the scheduled main animation.
		/// </summary>
		public bool PlayAnimation(AnimationBase animation, bool playAsAux = false)
		{
			if (playAsAux)
			{
				lock (addonChangeLock)
				{
					if (stopForced || animation == null || addedAddonAnimations.Contains(animation) || addonAnimations.Contains(animation))
					{
						return false;
					}
					addedAddonAnimations.Add(animation);
				}
				return true;
			}

			if (animation == null)
			{
				DebugAnimation("Refusing a null animation");
				return false;
			}

			//Not initalized, refuse
			if (stopForced)
			{
				DebugAnimation("Refusing animation '{0}' ({1}) because the engine is stopped",
					animation.Name, animation.Priority);
				return false;
			}

			AnimationBase prevAnimation = null;
			lock (animationStateLock)
			{
				//If an animation is already being scheduled, the new animation needs a higher or equal priority
				//and is then always scheduled.
				if (scheduledAnimation != null && animation.Priority < scheduledAnimation.Priority)
				{
					DebugAnimation("Refusing animation '{0}' ({1}) with lower priority than '{2}' ({3})",
						animation.Name, animation.Priority, scheduledAnimation.Name, scheduledAnimation.Priority);
					animation.OnRefuse();
					return false;
				}

				if (scheduledAnimation == null)
				{
					//If the current animation has a higher priority than the one we are now scheduling,
					//or is of the same type and still within its interruption border, the new animation is refused.
					bool isSameType = (currentAnimation != null && animation != null && currentAnimation.GetType() == animation.GetType());
					// With nothing scheduled, the newcomer is refused if the current animation has
					// higher priority, or if it is of the same runtime type and has run fewer
					// frames than its InteruptionBorder. E.g. with border 5 and 3 frames run, a
					// same-type request is refused whatever its priority.
					if ((currentAnimation != null && animation.Priority < currentAnimation.Priority) || (isSameType && currentAnimationTotalFrames < currentAnimation.InteruptionBorder))
					{
						DebugAnimation("Refusing animation '{0}' ({1}) with lower priority than '{2}' ({3})",
							animation.Name, animation.Priority, currentAnimation.Name, currentAnimation.Priority);
						animation.OnRefuse();
						return false;
					}
				}

				DebugAnimation("Animation scheduled: {0} ({1})", animation.Name, animation.Priority);

				// A pending animation displaced here gets OnRefuse, called after the lock is
				// released.
				prevAnimation = scheduledAnimation;
				scheduledAnimation = animation;
			}

			if (prevAnimation != null)
			{
				prevAnimation.OnRefuse();
				prevAnimation = null;
			}

			return true;
		}

		/// <summary>
		/// For the main animation this only marks it, and the next tick's GetScheduledAnimation
		/// exits it. Addons are queued for removal only if active and not already queued, so an
		/// addon still waiting to be added returns false.
		/// </summary>
		public bool EndAnimation(AnimationBase animation)
		{
			//Handle main animations separately
			if (currentAnimation == animation)
			{
				interruptedAnimation = animation;
				return true;
			}

			lock (addonChangeLock)
			{
				//Only quit addons that are already active and not already quit			
				if (animation != null && addonAnimations.Contains(animation) && !removedAddonAnimations.Contains(animation))
				{
					removedAddonAnimations.Add(animation);
					return true;
				}
			}
			return false;
		}

		public bool EndAuxAnimation(AnimationBase animation)
		{
			return false;
		}

		private void DebugAnimation(string message, params Object[] args)
		{
		}

		private AnimationBase GetScheduledAnimation()
		{
			// The current animation is exited, without OnFinished, when something is scheduled or
			// when EndAnimation marked it, provided Util.IsAnimationRunning reports it as running.
			if (scheduledAnimation != null || interruptedAnimation == currentAnimation)
			{
				if (Util.IsAnimationRunning(currentAnimation))
				{
					DebugAnimation("Interrupting animation: {0} ({1})",
						currentAnimation.Name, currentAnimation.Priority);

					currentAnimation.OnExit();
					currentAnimation.StopAllSounds();
					currentAnimation = null;
				}
			}
			interruptedAnimation = null;

			lock (animationStateLock)
			{
				// Order of choice: the scheduled animation, then the existing current one, then,
				// when nothing is playing, an idle animation from StateManager's current state.
				if (scheduledAnimation != null)
				{
					if (currentAnimation != null)
					{
						previousAnimation = currentAnimation;
					}
					currentAnimation = scheduledAnimation;
					scheduledAnimation = null;
				}
				else if (currentAnimation == null)
				{
					currentAnimation = (StateManager.Instance.CurrentState != null ? StateManager.Instance.CurrentState.NewIdleAnimation() : null);
					if (currentAnimation == null)
					{
						return null;
					}
				}
				else
				{
					return currentAnimation;
				}

				if (currentAnimation != null)
				{
					DebugAnimation("Starting a new animation: {0} ({1})",
						currentAnimation.Name, currentAnimation.Priority);
				}

				return currentAnimation;
			}
		}
		#endregion

		#region decoder

		/// <summary>
		/// Decodes to temporary buffer the frame.
		/// </summary>
		/// <returns>The frame.</returns>
		/// <param name="name">Name.</param>
		/// <param name="frame">Frame.</param>
		public byte[] DecodeFrame(string name, uint frame)
		{
			// Returns whatever buffer the decoder hands back, read under the decoder lock.
			byte[] ret = null;
			lock (decoderLock)
			{
				ret = decoder.DecodeFrameAndGetBGRA8x4Buffer(name, frame);
			}
			return ret;
		}

		/// <summary>
		/// Decodes directly to provided bitmap.
		/// </summary>
		/// <param name="name">Name.</param>
		/// <param name="frame">Frame.</param>
		/// <param name="bitmap">Bitmap.</param>
		public void DecodeFrame(string name, uint frame, WriteableBitmap bitmap)
		{
			lock (decoderLock)
			{
				var bytes = decoder.DecodeFrameAndGetBGRA8x4Buffer(name, frame);
				// Writes into the caller's bitmap, not wImage; Invalidate runs after the lock is
				// released.
				Stream pixelStream = bitmap.PixelBuffer.AsStream();
				pixelStream.Seek(0, SeekOrigin.Begin);
				pixelStream.Write(bytes, 0, bytes.Length);
			}
			bitmap.Invalidate();
		}

		/// <summary>
		/// Decodes directly to provided buffer.
		/// </summary>
		/// <param name="name">Name.</param>
		/// <param name="frame">Frame.</param>
		/// <param name="buffer">Buffer.</param>
		public void DecodeFrame(string name, uint frame, byte[] buffer)
		{
			lock (decoderLock)
			{
				// Lets the decoder fill the caller's buffer directly, with no intermediate array.
				decoder.DecodeFrameAndUpdateBGRA32Buffer(name, frame, buffer);
			}
		}

		#endregion

		#region image scaling

		private void ContentSizeChanged(object sender, object e)
		{
			UpdateContentTransform();
		}

		/// <summary>
		/// Measures the canvas parent, or the screen without one, and sets SceneXOffset to how far
		/// the scene overhangs the visible aspect on each side. E.g. a 600x800 parent with a
		/// 320x480 scene: 0.75 * 480 = 360 ≥ 320, so the offset is 0. A 400x800 parent: 0.5 * 480 -
		/// 320 = -80, half is -40, so the offset is 40; with fill, scale is 800/480 ≈ 1.667 and the
		/// shift is about -66.7, centring the scene and cropping its sides.
		/// </summary>
		private void UpdateContentTransform()
		{
			lock (contentElementLock)
			{
				if (contentElement != null)
				{
					float contentHeight = (contentElement.Parent != null && contentElement.Parent is FrameworkElement) ? (float)((FrameworkElement)contentElement.Parent).ActualHeight : (float)CommonUtils.ScreenHeight;
					float contentWidth = (contentElement.Parent != null && contentElement.Parent is FrameworkElement) ? (float)((FrameworkElement)contentElement.Parent).ActualWidth : (float)CommonUtils.ScreenWidth;
					CompositeTransform t = new CompositeTransform();

					float scale = contentHeight / SceneHeight;
					float horizontalRatio = contentWidth / contentHeight;
					SceneXOffset = (int)Math.Abs(Math.Min((horizontalRatio * SceneHeight - SceneWidth) * 0.5f, 0.0f));

					if (fillFullScreen)
					{
						t.ScaleX = t.ScaleY = scale;
						t.TranslateX = -SceneXOffset * scale;
						contentElement.RenderTransform = t;
					}
				}
				else
				{
					SceneXOffset = 0;
				}

				// Keeps the video Image at scene size whatever the transform.
				if (image != null)
				{
					image.Width = SceneWidth;
					image.Height = SceneHeight;
				}
			}
		}

		/// <summary>
		/// The ratio is video units per scene unit; e.g. a 640x480 video in a 320x480 scene gives
		/// (2, 1). VideoToSceneScale uses heights only and is 1 while the video height is 0, as it
		/// is before decoder setup.
		/// </summary>
		private void UpdateScales()
		{
			SceneSpaceToVideoSpaceRatio = new Size((double)VideoWidth / (double)SceneWidth, (double)VideoHeight / (double)SceneHeight);
			if (VideoHeight > 0)
			{
				VideoToSceneScale = (float)SceneHeight / (float)VideoHeight;
			}
			else
			{
				VideoToSceneScale = 1;
			}
		}

		/// <summary>
		/// Clears the old Image's source and shows wImage in the new one once the bitmap exists.
		/// </summary>
		public void SetImage(Image image)
		{
			if (this.image != null)
			{
				this.image.Source = null;
			}

			this.image = image;
			if (image != null && wImage != null)
			{
				image.Source = wImage;
			}
		}

		public Canvas ContentElement
		{
			get
			{
				lock (contentElementLock)
				{
					return contentElement;
				}
			}

			// Moving to a new canvas returns all frame Images to the pool, detaches them and the
			// video Image from the old canvas and unhooks its events. The video Image is added to
			// the new canvas first, at the origin and at scene size, so frame Images added later
			// stack above it.
			set
			{
				lock (contentElementLock)
				{
					//Don't do anything if it's the same element
					if (value == contentElement)
					{
						return;
					}

					//Return unused image and clear
					if (contentElement != null)
					{
						unusedFrameImages.AddRange(currentFrameImages);
						currentFrameImages.Clear();
						foreach (var img in unusedFrameImages)
						{
							img.RemoveFromParent();
						}

						if (image != null)
						{
							image.RemoveFromParent();
						}

						contentElement.Loaded -= ContentSizeChanged;
						contentElement.SizeChanged -= ContentSizeChanged;
					}

					//Add image
					contentElement = value;
					if (contentElement != null)
					{
						contentElement.Loaded += ContentSizeChanged;
						contentElement.SizeChanged += ContentSizeChanged;

						if (image == null)
						{
							image = new Image();
						}
						else
						{
							image.RemoveFromParent();
						}
						image.Width = SceneWidth;
						image.Height = SceneHeight;

						Canvas.SetTop(image, 0);
						Canvas.SetLeft(image, 0);
						image.Source = wImage;
						contentElement.Children.Add(image);

						UpdateContentTransform();
					}
					else
					{
						SceneXOffset = 0;
					}
				}
			}
		}

		public int SceneXOffset
		{
			get;
			private set;
		}

		#endregion

		#region VP8 vpx setup
		/// <summary>
		/// Runs in a fixed order: listener, video data, index, decoder init, buffer, bitmap,
		/// dimensions, pixel stream, transform, timer. Read or parse errors are swallowed, so the
		/// decoder still initialises with whatever data and index entries were loaded before the
		/// error.
		/// </summary>
		public void SetupVP8Decoder(Uri indexUri, Uri animationUri)
		{
			//Initialize listener explicitly
			defaultListener = new Listener();

			decoder = Decoders.VP8Decoder;

			//Read ivf file
			using (var fileStream = FileUtils.OpenFileStream(animationUri))
			{
				try
				{
					// Reads the whole file into memory in one Read call.
					var animationBytes = new byte[fileStream.Length];
					fileStream.Position = 0;
					fileStream.Read(animationBytes, 0, animationBytes.Length);
					decoder.SetVP8Data(animationBytes);
				}
				catch (IOException)
				{
				}
				catch (Exception)
				{
				}
			}

			//Read index file
			using (var sr = new StreamReader(FileUtils.OpenFileStream(indexUri)))
			{
				try
				{
					string line;
					uint totalFrames = 0;
					// Each line is name:frameCount, optionally followed by one or two text:index
					// pairs stored as bad indexes (key is the index). E.g. "intro:25" starts at
					// the running total 0 with 25 frames, and the next entry starts at 25. A blank
					// line gives the decoder an empty entry with zero frames and leaves the total
					// unchanged.
					while ((line = sr.ReadLine()) != null)
					{
						string[] fields;

						if (line.Length == 0)
						{
							decoder.UpdateIndex("", 0);
							continue;
						}

						fields = line.Split(new char[] {':'});

						if (fields.Length < 2)
						{
							// Thrown into the catch below, which stops reading the remaining
							// lines.
							throw new IOException("Index parse error.");
						}

						uint numFrames = uint.Parse(fields[1]);

						var badIndexes = new Dictionary<int, string>();
						var animDesc = new VideoAnimationDescription(fields[0], (int)totalFrames, (int)numFrames, badIndexes);

						// Dictionary.Add throws on a name already present; the catch-all below
						// then ends parsing.
						animationDescriptions.Add(fields[0], animDesc);

						decoder.UpdateIndex(animDesc.Name, numFrames);

						//if has bad indexes defined
						if (fields.Length >= 4)
						{
							badIndexes.Add(int.Parse(fields[3]), fields[2]);
							//if has more bad indexes defined
							if (fields.Length == 6)
							{
								badIndexes.Add(int.Parse(fields[5]), fields[4]);
							}
						}
						totalFrames = totalFrames + numFrames;
					}
				}
				catch (IOException)
				{
				}
				catch (Exception)
				{
				}
			}

			decoder.InitDecoder();

			int w = decoder.GetImageWidth();
			int h = decoder.GetImageHeight();

			// Pixel count, not bytes, is passed to CreateBGRA32Buffer.
			uint bufferLength = (uint)(w * h);

			decoder.CreateBGRA32Buffer(bufferLength);

			//Create WriteableBitmap
			wImage = new WriteableBitmap(w, h);
			if (image != null)
			{
				image.Source = wImage;
			}

			// Setting these recomputes both scale values from the decoded size.
			VideoWidth = w;
			VideoHeight = h;
			pixelStream = wImage.PixelBuffer.AsStream();

			UpdateContentTransform();

			started = true;

			//Main gameloop setup
			timer = new DispatcherTimer();
			timer.Tick += OnTimerTick;
			// A 1 ms interval makes the timer fire as often as the dispatcher allows; the actual
			// pacing comes from the frame arithmetic in OnTick.
			timer.Interval = TimeSpan.FromMilliseconds(1);
			timer.Start();
		}
		#endregion

		public async Task InitializeListenerAsync(string microphoneIconName = null)
		{
			// microphoneIconName is not used; this public overload delegates to the parameterless
			// private one.
			await InitializeListenerAsync();
		}

		private async Task InitializeListenerAsync()
		{
			//Main listener setup
			if (defaultListenerInitialized)
			{
				return;
			}
			defaultListenerInitialized = true;

			await defaultListener.InitializeAsync();
			// Starts listening only while the engine runs; otherwise Start or Resume start it
			// later.
			if (!stopForced)
			{
				defaultListener.StartListener();
			}
		}

		/// <summary>
		/// Each subfolder becomes one image animation named after the folder, loaded one at a time
		/// in the order the folders are returned.
		/// </summary>
		public async Task LoadImageAnimationsFromFolder(StorageFolder folder, double xPreTranslate = 0, double yPreTranslate = 0, double xPostScale = 1, double yPostScale = 1,
			bool videoSpace = true, bool parseCoordsCsv = true)
		{
			var animFolders = await folder.GetFoldersAsync();
			for (int i = 0, count = animFolders.Count; i < count; i++)
			{
				await AddAnimationFromFolder(animFolders[i], xPreTranslate, yPreTranslate, xPostScale, yPostScale, videoSpace, parseCoordsCsv);
			}
		}

		private async Task<ImageAnimationDescription> AddAnimationFromFolder(StorageFolder folder, double xPreTranslate = 0, double yPreTranslate = 0, double xPostScale = 1, double yPostScale = 1,
			bool videoSpace = true, bool parseCoordsCsv = true)
		{
			if (folder == null)
			{
				return null;
			}
			var files = await GetSortedImageFilesFromFolder(folder);
			if (files == null || files.Count == 0)
			{
				return null;
			}

			var bitmaps = new List<BitmapProxy>();

			//Load precoords for this folder, if required
			string[] precoords = null;
			// The coordinates file holds one line per image in sorted order, with comma-separated
			// x, y, width and height. Values that fail to parse become 0, absent fields keep the
			// proxy's own value, and a missing file leaves no coordinates.
			if (parseCoordsCsv)
			{
				try
				{
					var coordsFile = FileUtils.OpenFileStream(folder.Path + "\\coordsIpad.csv");
					var coordsSr = new StreamReader(coordsFile);
					precoords = coordsSr.ReadToEnd().Split(new string[] { "\n", Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
				}
				catch (Exception)
				{
				}
			}

			for (int i = 0; i < files.Count; i++)
			{
				Uri proxyUri = new Uri(folder.Path + "\\" + files[i].Name);
				var proxy = new BitmapProxy(proxyUri);
				if (precoords != null && i < precoords.Length)
				{
					var parts = precoords[i].Split(new char[] {','});
					double v = 0;
					if (parts.Length > 0)
					{
						double.TryParse(parts[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v);
						proxy.X = v;
					}
					if (parts.Length > 1)
					{
						v = 0;
						double.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v);
						proxy.Y = v;
					}
					if (parts.Length > 2)
					{
						v = 0;
						double.TryParse(parts[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v);
						proxy.Width = v;
					}
					if (parts.Length > 3)
					{
						v = 0;
						double.TryParse(parts[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v);
						proxy.Height = v;
					}
				}
				// Translates, then scales, e.g. x 10, xPreTranslate 5, xPostScale 2 gives 30;
				// width and height are only scaled, so a negative "natural size" value stays
				// negative under a positive scale.
				proxy.X = (proxy.X + xPreTranslate) * xPostScale;
				proxy.Y = (proxy.Y + yPreTranslate) * yPostScale;
				proxy.Width = proxy.Width * xPostScale;
				proxy.Height = proxy.Height * yPostScale;

				proxy.VideoSpace = videoSpace;

				bitmaps.Add(proxy);
			}

			if (bitmaps.Count > 0)
			{
				var animDesc = new ImageAnimationDescription(folder.Name, bitmaps.ToArray());
				// A name already registered keeps its first description, but the new one is still
				// returned.
				if (animDesc != null && !animationDescriptions.ContainsKey(animDesc.Name))
				{
					animationDescriptions.Add(animDesc.Name, animDesc);
				}
				return animDesc;
			}

			return null;
		}

		/// <summary>
		/// Get files sorted alphabetically from folder
		/// </summary>
		/// <param name="folder">StorageFolder containing animation files</param>
		/// <returns>List of StorageFiles sorted alphabetically</returns>
		private async Task<List<StorageFile>> GetSortedImageFilesFromFolder(StorageFolder folder)
		{
			// Keeps names ending in jpg, png or jpeg (case-sensitive) and sorts them with string
			// CompareTo, so "f10.png" comes before "f2.png"; frame files need zero-padded numbers
			// to play in order.
			var allFiles = await folder.GetFilesAsync();
			var files = new List<StorageFile>();
			int i;
			string fName;
			for (i = 0; i < allFiles.Count; i++)
			{
				fName = allFiles[i].Name;
				if (fName.EndsWith("jpg") || fName.EndsWith("png")  || fName.EndsWith("jpeg"))
				{
					files.Add(allFiles[i]);
				}
			}

			files.Sort((a, b) => a.Name.CompareTo(b.Name));
			return files;
		}
	}
}
