/*
 * Holds one step of an animation: a list of bitmap layers plus the sound instances that play with
 * it. Repeating sounds in the sounds list play on every PlaySound call. One-time sounds play on
 * the next PlaySound only, then wait in a pending list until the next StopSound stops them and
 * drops them. Each successful play, and each stop of a playing instance, is reported to the
 * SoundRecorder singleton. Clone and Merge copy bitmaps by value but share the sound instances
 * with the source element.
 */
using Renrebex.Core.Sound;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.UI.Xaml;

namespace Renrebex.Core.Animations
{
    public class AnimationElement
    {
        /// <summary>
        /// Builds an element whose single bitmap is the given frame of a named video animation.
        /// </summary>
        public AnimationElement(string animationName, int frame)
            : this(new BitmapProxy(animationName, frame))
        { }

        /// <summary>
        /// A null bitmap gives an element with no bitmaps, not a list holding null.
        /// </summary>
        public AnimationElement(BitmapProxy bitmap) : this()
        {
            if (bitmap != null)
            {
                bitmaps.Add(bitmap);
            }
        }

        List<SoundEffectInstance> sounds = new List<SoundEffectInstance>();
        /// <summary>
        /// One-time sounds wait here until the next PlaySound, which plays them and moves them into
        /// oneTimeSoundsToStop; StopSound empties that second list.
        /// </summary>
        List<SoundEffectInstance> oneTimeSounds = new List<SoundEffectInstance>();
        List<SoundEffectInstance> oneTimeSoundsToStop = new List<SoundEffectInstance>();
        List<BitmapProxy> bitmaps;
        string soundName;
        bool recordable;

        /// <summary>
        /// The sound lists are already created by their field initializers, so only the name and
        /// the bitmap list are set here.
        /// </summary>
        AnimationElement()
        {
            soundName = null;
            bitmaps = new List<BitmapProxy>();
        }

        /// <summary>
        /// The setter replaces the list object itself; PlaySound and StopSound skip a null list.
        /// </summary>
        public List<SoundEffectInstance> Sounds
        {
            get
            {
                return sounds;
            }
            set
            {
                sounds = value;
            }
        }     

        public bool IsRecordable
        {
            get
            {
                return recordable;
            }
            set
            {
                recordable = value;
            }
        }

        public string SoundName
        {
            get { return soundName; }
            // Setting a name discards every repeating sound, including ones added by AddSound or
            // LoadSound, and loads one instance from the sound directory; setting null leaves the
            // list empty, and one-time sounds are untouched.
            set {
                 soundName = value; 
                 sounds.Clear();
                if (soundName != null)
                    sounds.Add(SoundEffect.Create(AppConfiguration.SoundDirectory + soundName).CreateInstance());
            }
        }

        public Effect Effect
        {
            get;
            set;
        }

        public List<BitmapProxy> Bitmaps
        {
            get
            {
                return bitmaps;
            }
        }

        /// <summary>
        /// A play is recorded only when the instance reports that it started.
        /// </summary>
        void PlayAndRecordSound(SoundEffectInstance sound)
        {
            bool success = sound.Play();
            if (success)
            {
                SoundRecorder.Instance.OnSoundPlayed(sound);
            }
        }

        /// <summary>
        /// Null or idle instances are skipped; the recorder is told before the instance is stopped.
        /// </summary>
        void StopSoundAndRecording(SoundEffectInstance sound)
        {
            if (sound != null && sound.IsPlaying)
            {
                SoundRecorder.Instance.OnSoundStopped(sound);
                sound.Stop();
            }
        }

        public void PlaySound()
        {
            if (sounds != null)
            {
                if (sounds.Count > 0)
                {
                    foreach (SoundEffectInstance sound in sounds)
                    {
                        PlayAndRecordSound(sound);
                    }
                }
            }
            // Each one-time sound plays once: it is moved to the stop queue and removed here, so a
            // second PlaySound does not play it again.
            if(oneTimeSounds.Count > 0)
            {
                foreach(SoundEffectInstance sound in oneTimeSounds)
                {
                    PlayAndRecordSound(sound);
                }
                oneTimeSoundsToStop.AddRange(oneTimeSounds);
                oneTimeSounds.Clear();
            }
        }

        public void StopSound()
        {
            if (sounds != null)
            {
                
                {
                    foreach (SoundEffectInstance sound in sounds)
                    {
                        StopSoundAndRecording(sound);
                    }
                    // One-time sounds queued by earlier PlaySound calls are stopped here and then
                    // dropped.
                    foreach (SoundEffectInstance sound in oneTimeSoundsToStop)
                    {
                        StopSoundAndRecording(sound);
                    }
                    oneTimeSoundsToStop.Clear();
                }
            }
        }

        /// <summary>
        /// Nothing is added when the buffer is null or empty, or when sampleRate or bitRate is zero
        /// or negative; channels is not checked, and SoundEffect.Create takes channels before
        /// bitRate.
        /// </summary>
        public void LoadSound(byte[] soundBuffer, int sampleRate, int bitRate = 16, int channels = 1)
        {
            if (soundBuffer != null && soundBuffer.Length > 0 && sampleRate > 0 && bitRate > 0)
            {
                sounds.Add(SoundEffect.Create(soundBuffer, sampleRate, channels, bitRate).CreateInstance());
            }
        }

        /// <summary>
        /// Loads the named file from the sound directory; with addToSounds false the instance plays
        /// only on the next PlaySound.
        /// </summary>
        public SoundEffectInstance AddSound(string name, bool addToSounds = true)
        {
            return AddSound(SoundEffect.Create(AppConfiguration.SoundDirectory + name).CreateInstance(), addToSounds);
        }

        /// <summary>
        /// Returns the same instance, or null when given null, in which case nothing is added.
        /// </summary>
        public SoundEffectInstance AddSound(SoundEffectInstance instance, bool addToSounds = true)
        {
            if (instance != null)
            {
                if (addToSounds)
                    sounds.Add(instance);
                else
                    oneTimeSounds.Add(instance);
                return instance;
            }
            return null;
        }
  
        #region equality overrides
        /// <summary>
        /// Two elements are equal when their bitmaps match pairwise in order by BitmapProxy value
        /// equality and their repeating sound lists have the same length; the sound instances,
        /// one-time sounds, SoundName and IsRecordable are not compared, so two elements with the
        /// same bitmaps and one different sound each compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            AnimationElement elem = obj as AnimationElement;
            if (object.ReferenceEquals(elem, null))
            {
                return false;
            }
            if (elem.Bitmaps.Count != this.bitmaps.Count || elem.Sounds.Count != this.sounds.Count)
            {
                return false;
            }
            for (int i = 0; i < this.bitmaps.Count; i++)
            {
                if (this.bitmaps[i] != elem.bitmaps[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Copies of the other element's bitmaps go after this element's own, keeping their order;
        /// its sound instances are shared, so stopping one through either element stops it for
        /// both.
        /// </summary>
        internal void Merge(AnimationElement element)
        {
            for (int i = 0, c = element.bitmaps.Count; i < c; i++)
            {
                this.bitmaps.Add(element.bitmaps[i].Clone());
            }
            if (element.sounds.Count > 0)
            {
                this.Sounds.AddRange(element.Sounds);
            }
            if(element.oneTimeSounds.Count > 0)
            {
                this.oneTimeSounds.AddRange(element.oneTimeSounds);
            }
        }

        /// <summary>
        /// Bitmaps are cloned but sound instances are shared with the original; oneTimeSoundsToStop
        /// and Effect are not carried over.
        /// </summary>
        public AnimationElement Clone()
        {
            AnimationElement e = new AnimationElement();
            for (int i = 0; i < bitmaps.Count; i++)
            {
                e.bitmaps.Add(bitmaps[i].Clone());
            }
            e.recordable = recordable;
            if (sounds != null && sounds.Count > 0)
            {
                e.sounds.AddRange(sounds);
            }
            if(oneTimeSounds != null && oneTimeSounds.Count > 0)
            {
                e.oneTimeSounds.AddRange(oneTimeSounds);
            }
            e.soundName = soundName;
            return e;
        }

        /// <summary>
        /// The same reference, including both null, gives true; exactly one null gives false;
        /// otherwise the value comparison in Equals decides.
        /// </summary>
        public static bool operator ==(AnimationElement x, AnimationElement y)
        {
            if (Object.ReferenceEquals(x, y))
            {
                return true;
            }
            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
            {
                return false;
            }
            return x.Equals(y);
        }

        public static bool operator !=(AnimationElement x, AnimationElement y)
        {
            return !(x == y);
        }
        #endregion
    }
}
