/*
 * Builds an animation as a list of AnimationElement frames and tracks its playback state. Frames
 * come from animation descriptions looked up on Engine.Instance, from image URIs, or from repeated
 * single frames. Each frame built from a description can carry extra bitmap layers from enabled
 * add-ons. Sounds and effects are attached to individual frames. Playback goes through
 * Engine.Instance, which drives OnPreCycle/OnCycle and the OnEntry/OnFinished/OnExit hooks that
 * raise the matching events. JumpToFrame records a pending jump, and the sound methods prefer that
 * jump frame over currentFrame.
 */
using Renrebex.Core.Sound;
using Renrebex.Core.Animations;
using Renrebex.Utils;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Renrebex.TalkingFriends.Addons;

namespace Renrebex.Core.Animations
{
	public class AnimationBase
	{
		/// <summary>
		/// Setting an add-on loads its frame data at once so AddFrames can read AnimationFrames.
		/// Frames built before the add-on is set do not get its layer.
		/// </summary>
		public AddOn AnimationAddOn
		{
			get { return animationAddOn; }
			set 
			{ 
				animationAddOn = value;
				if (animationAddOn != null)
				{
					animationAddOn.LoadFrameData();
				}
			}
		}

		/// <summary>
		/// The name stays null until AddImagesFromAnimation sets it.
		/// </summary>
		public AnimationBase() : this(null)
		{
		}
		
		protected List<AnimationElement> animationElements;
		protected string name;
		/// <summary>
		/// AddFrames uses this for add-ons that have no frames for the current animation and no
		/// default or fallback frame.
		/// </summary>
		protected string fallbackAnimationName;
		protected bool started;
		protected bool ended;
		protected float totalTime;
		protected int currentFrame;
		/// <summary>
		/// When true, AddFrames adds no add-on layers at all.
		/// </summary>
		protected bool dontShowAddOns;
		private AddOn animationAddOn;
		
		private bool frozen;
		protected bool isRecordable;
		private static bool installing;

		public AnimationBase(string name)
		{
			animationElements = new List<AnimationElement>();
			Priority = AnimationPriority.NORMAL;
			this.name = name;
			// -1 means no jump is pending, so ReplaceSound and PlaySoundOnce use currentFrame
			// instead.
			JumpFrame = -1;
		}

		internal int JumpFrame { get; set; }

		internal bool StopSoundsOnJump { get; set; }


		public bool HasQuit { get; internal set; }

		public bool Skip { get; internal set; }

		public string Name
		{
			get { return this.name; }
		}

		public string FallbackAnimationName
		{
			get { return fallbackAnimationName; }
			set { fallbackAnimationName = value; }
		}

		public int Priority { get; set; }

		public int InteruptionBorder {
			get { return interuptionBorder; }
		}

		protected int interuptionBorder = 2;

		public AnimationElement[] AnimationElements
		{
			get
			{
				// Returns a new array, so callers cannot add or remove frames through it.
				return animationElements.ToArray();
			}
		}

		public virtual AnimationElement CurrentAnimationElement
		{
			get
			{
				// Null when there are no frames or the cycle has moved past the last one.
				if (animationElements.Count == 0 || currentFrame >= animationElements.Count)
				{
					return null;
				}
				else
				{
					return animationElements[currentFrame];
				}
			}
		}

		public int CurrentFrame
		{
			get { return currentFrame; }
			internal set { currentFrame = value; }
		}

		public bool KillListener { get { return killListener; } }
		protected bool killListener = true;

		public int LastFrame
		{
			// Gives -1 for an empty animation.
			get { return animationElements.Count - 1; }
		}

		public int FrameCount
		{
			get { return animationElements.Count; }
		}

		public bool Started { get { return started; } }
		public bool Ended { get { return ended; } }

		public int SoundOffset
		{
			get
			{
				// Gives the index of the first frame with a sound, or -1 if none has one. For
				// example, sounds on frames 3 and 7 give 3 here and [3, 7] from SoundOffsets.
				for (int i = 0, length = animationElements.Count; i < length; i++)
				{
					var element = animationElements[i];
					if (element.SoundName != null)
					{
						return i;
					}
				}

				return -1;
			}
		}

		public List<int> SoundOffsets
		{
			get
			{
				var result = new List<int>();

				for (int i = 0, length = animationElements.Count; i < length; i++)
				{
					var element = animationElements[i];
					if (element.SoundName != null)
					{
						result.Add(i);
					}
				}

				return result;
			}
		}

		/// <summary>
		/// Appends one element per source frame from firstFrame to lastFrame inclusive, in either
		/// direction. Each element holds the description's frame bitmap plus one positioned layer
		/// per kept add-on.
		/// </summary>
		private void AddFrames(IAnimationDescription animation, int firstFrame, int lastFrame, bool recordable)
		{
			var animationName = animation.Name;

			// Gather all active addons.
			var activeAddons = new List<AddOn>();

			// Add-ons are used only when the app config allows them and this animation does not
			// suppress them. The animation's own add-on is appended unless an enabled add-on
			// already has the same Id.
			if (AppConfiguration.HasAddons && !dontShowAddOns)
			{
				var addonsToAdd = AddOnManager.Instance.GetEnabledAddons(true);
				if (addonsToAdd != null)
				{
					activeAddons.AddRange(addonsToAdd);
				}
				if (animationAddOn != null)
				{
					if (!activeAddons.Any(a => a.Id == animationAddOn.Id))
					{
						activeAddons.Add(animationAddOn);
					}
				}
			}

			// Gather animation info for addons that have animation,
			// or assign default/fallback frames if they don't.
			var fallbackAnimatedAddons = new List<AddonInfo>();
			// addons and addonsAnimationInfos are parallel lists. A null info means the add-on
			// uses its default or fallback frame.
			var addons = new List<AddonInfo>();
			var addonsAnimationInfos = new List<AddonAnimationInfo>();
			var keptAddons = new List<AddOn>();
			if (activeAddons.Count > 0)
			{
				foreach (var addon in activeAddons)
				{
					var addonInfo = addon.AnimationFrames;
					if (addonInfo != null)
					{
						if (addonInfo.AddonAnimations.ContainsKey(animationName))
						{
							addons.Add(addonInfo);
							addonsAnimationInfos.Add(addonInfo.AddonAnimations[animationName]);
						}
						else if (addonInfo.DefaultFrameUri != null)
						{
							addons.Add(addonInfo);
							addonsAnimationInfos.Add(null);
						}
						else if (addonInfo.FallbackFrameUri != null)
						{
							addons.Add(addonInfo);
							addonsAnimationInfos.Add(null);
						}
						else // No default/fallback: use animation's fallback animation.
						{
							// An add-on with nothing for this animation borrows the first frame of
							// the fallback animation as a temporary fallback frame. Without that,
							// the add-on is left out.
							if (fallbackAnimationName != null && addonInfo.AddonAnimations.ContainsKey(fallbackAnimationName))
							{
								fallbackAnimatedAddons.Add(addonInfo);

								addonInfo.FallbackFrameUri = addonInfo.AddonAnimations[fallbackAnimationName].AddonAnimationFrameUris[0];
								addonInfo.FallbackFrameCoords = addonInfo.AddonAnimations[fallbackAnimationName].AddonAnimationFrameCoords[0];
								addons.Add(addonInfo);
								addonsAnimationInfos.Add(null);
							}
						}
					}
					// keptAddons grows only when this pass added to addons, so keptAddons[j] is
					// the AddOn behind addons[j].
					if (addons.Count > keptAddons.Count)
					{
						keptAddons.Add(addon);
					}
				}
			}

			// Add-on coordinates are in 1024-pixel-high space. For example, a VideoHeight of 768
			// gives a scale of 0.75.
			float videoScale = Engine.Instance.VideoHeight / 1024f;

			// Build animation/frame/frameCoords matrix.
			for (int step = firstFrame <= lastFrame ? 1 : -1, i = firstFrame; 
				step < 0 && i >= lastFrame || step > 0 && i <= lastFrame; 
				i += step)
			{
				// The enclosing loop steps down when firstFrame > lastFrame. For example, 5 to 2
				// appends frames 5, 4, 3, 2 in that order.
				var element = new AnimationElement(animation.CreateProxyForFrame(i));
				element.IsRecordable = recordable;

				// Add addon layers.
				for (int j = 0, length = addonsAnimationInfos.Count; j < length; j++)
				{
					var addon = addons[j];
					var addonAnimation = addonsAnimationInfos[j];

					BitmapProxy addonBitmap;
					AddonAnimationCoords addonFrameCoords;
					// The add-on frame index is the source frame number. Frames beyond a shorter
					// add-on animation use the default or fallback image.
					if (addonAnimation != null && i < addonAnimation.AddonAnimationFrameUris.Count)
					{
						addonBitmap = new BitmapProxy(addonAnimation.AddonAnimationFrameUris[i]);
						addonFrameCoords = addonAnimation.AddonAnimationFrameCoords[i];
					}
					else if (addon.DefaultFrameUri != null) // No animation: use default image/frame.
					{
						addonBitmap = new BitmapProxy(addon.DefaultFrameUri);
						addonFrameCoords = addon.DefaultFrameCoords;
					}
					else // No default image: use fallback frame. 
					{
						addonBitmap = new BitmapProxy(addon.FallbackFrameUri);
						addonFrameCoords = addon.FallbackFrameCoords;
					}

					// keptAddons lines up with addons, one entry per add-on kept above.
					int zIndex = keptAddons[j].Z;
					addonBitmap.VideoSpace = true;
					// For example, X 143 at scale 0.75 gives (143 - 43) * 0.75 = 75.
					addonBitmap.X = (addonFrameCoords.X - 43d) * videoScale;
					addonBitmap.Y = (addonFrameCoords.Y) * videoScale;
					addonBitmap.ZIndex = zIndex;
					
					element.Bitmaps.Add(addonBitmap);
				}

				animationElements.Add(element);
			}

			// Remove fallback effect from addon.
			for (int i = 0, length = fallbackAnimatedAddons.Count; i < length; i++)
			{
				// Clears the borrowed fallback URI so later builds for other animations decide
				// again.
				fallbackAnimatedAddons[i].FallbackFrameUri = null;
			}
		}

		public event EventHandler Refuse;
		public event EventHandler Entry;
		public event EventHandler Finished;
		public event EventHandler Exit;

		public AnimationElement AnimationElementAt(int index)
		{
			return animationElements[index];
		}

		public void ReplaceSound(string soundName)
		{
			StopAllSounds();
			// A pending jump frame takes precedence over the current frame. An offset past the end
			// is ignored.
			var offset = JumpFrame >= 0 ? JumpFrame : currentFrame;
			if (offset < animationElements.Count)
			{
				this.animationElements[offset].SoundName = soundName;
			}
		}

		public void SetSound(string soundName, int soundFrame = 0)
		{
			// Only the upper bound is checked here.
			if (soundFrame > this.LastFrame)
			{
				throw new ArgumentOutOfRangeException("soundFrame", soundFrame, string.Format("Cannot add a sound to a {0} frame that does not exists!", soundName));
			}

			this.animationElements[soundFrame].SoundName = soundName;
		}

		public void SetEffect(Effect effect, int effectFrame)
		{
			if (effectFrame > this.LastFrame)
			{
				throw new Exception("Cannot add an effect to a frame that does not exists! Frame:" + effectFrame);
			}

			this.animationElements[effectFrame].Effect = effect;
		}

		/// <summary>
		/// Each URI becomes one frame with no add-on layers.
		/// </summary>
		public void AddImages(IEnumerable<Uri> images)
		{ 
			var imagesEnumerator = images.GetEnumerator();

			while (imagesEnumerator.MoveNext())
			{
				var currentItem = imagesEnumerator.Current;

				var bitmap = new BitmapProxy(currentItem);
				var animationElement = new AnimationElement(bitmap);
				animationElements.Add(animationElement);
			}
		}

		/// <summary>
		/// Appends the single source frame `frame` count times, without sounds. A count of 0 adds
		/// nothing.
		/// </summary>
		public void AddImagesFromAnimationNTimes(string name, int frame = 0, int count = 1)
		{
			for (int i = 0; i < count; i += 1)
			{
				AddImagesFromAnimation(name, frame, frame, false, true);
			}
		}

		public void AddLastImageFromAnimationNTimes(string name, int count = 1)
		{
			var animation = Engine.Instance.GetAnimationDescription(name);
			var last = animation.FrameCount - 1;
			for (int i = 0; i < count; i += 1)
			{
				AddImagesFromAnimation(name, last, last, false, true);
			}
		}

		/// <summary>
		/// Adds the images and sounds from animation
		/// </summary>
		/// <param name="name"></param>
		/// <param name="importSounds"></param>
		public void AddImagesFromAnimation(string name, int startFrame = -1, int endFrame = -1, bool importSounds = false, bool recordable = true)
		{
			// Overwrites the name, so an animation built from several sources ends up with the
			// last source's name.
			this.name = name;

			var animation = Engine.Instance.GetAnimationDescriptions()[name];

			// Negative bounds select the whole source. endFrame is clamped to the source's last
			// frame.
			if (startFrame < 0)
			{
				startFrame = 0;
			}

			if (endFrame < 0)
			{
				endFrame = animation.FrameCount - 1;
			}

			if (endFrame > (animation.FrameCount -1))
			{
				endFrame = animation.FrameCount -1;
			}

			// Marks where the new frames start, so source sound keys can be mapped onto them.
			int soundBase = this.animationElements.Count;
			AddFrames(animation, startFrame, endFrame, recordable);

			if (importSounds)
			{
				// Only video descriptions carry sounds; image descriptions import none.
				var videoAnimation = animation as VideoAnimationDescription;

				if (videoAnimation != null)
				{
					foreach (KeyValuePair<int, string> kvp in videoAnimation.Sounds)
					{
						// Sound keys are source frame numbers, offset by frames already added
						// before this source and by startFrame.
						int soundIndex = soundBase + kvp.Key - startFrame;
						// Example: 10 frames already present, startFrame 4, and a sound on source
						// frame 6 give index 10 + 6 - 4 = 12. Keys before startFrame, or beyond
						// the appended frames, are skipped.
						if (kvp.Key >= startFrame && soundIndex < this.animationElements.Count)
						{
							this.animationElements[soundIndex].SoundName = kvp.Value;
						}
					}
				}
			}
		}

		public void Vibrate(int duration)
		{
			VibrationController.Vibrate(duration);
		}

		/// <summary>
		/// Stops the sounds of every frame after setting the frozen flag.
		/// </summary>
		public void Freeze()
		{
			this.frozen = true;

			StopAllSounds();
		}

		public void Thaw()
		{
		}

		/// <summary>
		/// Marks the animation started and not ended before raising Entry.
		/// </summary>
		public virtual void OnEntry()
		{
			started = true;
			ended = false;

			if (Entry != null)
			{
				Entry(this, EventArgs.Empty);
			}
		}

		public virtual void OnFinished()
		{
			started = false;
			ended = true;

			if (Finished != null)
			{
				Finished(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Clears only started and leaves ended as it was.
		/// </summary>
		public virtual void OnExit()
		{
			this.started = false;

			if (Exit != null)
			{
				Exit(this, EventArgs.Empty);
			}
		}

		public virtual void OnRefuse()
		{
			if (Refuse != null)
			{
				Refuse(this, EventArgs.Empty);
			}
		}

		public virtual void OnPreCycle(int cycle)
		{
			// The engine reports the cycle before processing it, and it becomes the current frame.
			this.currentFrame = cycle;
		}

		public virtual void OnCycle(int cycle)
		{
			// Reaching a cycle equal to the frame count (one past the last frame) drops the
			// priority to NONE.
			if (this.animationElements == null || cycle == this.animationElements.Count)
			{
				this.Priority = AnimationPriority.NONE;
			}
		}

		/// <summary>
		/// Passing false plays as the main animation; PlayAsAuxAnimation passes true.
		/// </summary>
		public virtual bool PlayAnimation()
		{
			return Engine.Instance.PlayAnimation(this, false);
		}

		public virtual bool PlayAsAuxAnimation()
		{
			return Engine.Instance.PlayAnimation(this, true);
		}

		public SoundEffectInstance PlaySoundOnce(string name)
		{
			// Attaches a sound instance, created from the sounds directory, to the jump or current
			// frame. Returns null when that frame is past the end.
			var offset = JumpFrame >= 0 ? JumpFrame : currentFrame;
			SoundEffectInstance instance = null;

			if (offset < animationElements.Count)
			{
				instance = SoundEffectExtensions.CreateInstanceFromSoundsDirectory(name);
				animationElements[offset].AddSound(instance, false);
			}

			return instance;
		}

		public void PlayLoopedSound(SoundEffectInstance instance)
		{
			if (currentFrame < animationElements.Count)
			{
				// A non-looping instance is reported to SoundRecorder and stopped before being
				// attached. A looping instance keeps playing.
				if (!instance.IsLooping)
				{
					SoundRecorder.Instance.OnSoundStopped(instance);
					instance.Stop();
				}
				animationElements[currentFrame].AddSound(instance, false);
			}
		}

		public void StopLoopedSound(SoundEffectInstance instance)
		{
			// Acts only on a playing instance, and reports it to SoundRecorder before stopping it.
			if (instance != null && instance.IsPlaying)
			{
				SoundRecorder.Instance.OnSoundStopped(instance);
				instance.Stop();
			}
		}

		public void StopSoundLooping(SoundEffectInstance instance)
		{
			if (instance != null && instance.IsPlaying)
			{
				// Ends looping rather than stopping the sound, and reports that through a separate
				// recorder call.
				SoundRecorder.Instance.OnSoundLoopingStopped(instance);
				instance.StopLooping();
			}
		}

		/// <summary>
		/// async void, so callers cannot await it. The stop happens after delay milliseconds.
		/// </summary>
		public async void StopSoundWithDelay(SoundEffectInstance instance, int delay)
		{
			await Task.Delay(delay);
			if (instance != null)
			{
                StopLoopedSound(instance);
			}
		}

		public void StopAllSounds()
		{
			for (int i = 0; i < animationElements.Count; i++)
			{
				animationElements[i].StopSound();
			}
		}

		public virtual void Quit()
		{
			// Ends the animation only while it is started. HasQuit blocks repeat calls from
			// reaching Engine.EndAnimation again.
			if (started && HasQuit == false)
			{
				HasQuit = true;
				Engine.Instance.EndAnimation(this);
			}
		}

		/// <summary>
		/// Only records the request; nothing here moves currentFrame.
		/// </summary>
		public void JumpToFrame(int frame, bool stopAllSounds = false) 
		{ 
			this.StopSoundsOnJump = stopAllSounds;
			this.JumpFrame = frame;
		}

		public void DebugPrintAnimationElements()
		{
			foreach (var v in this.animationElements)
			{
				_ = v.Bitmaps.Count;
			}
		}
	}
}
