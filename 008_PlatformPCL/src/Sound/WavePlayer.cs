using System;
using System.Collections.Generic;
using System.IO;

using SharpDX;
using SharpDX.IO;
using SharpDX.Multimedia;
using SharpDX.XAudio2;

namespace PlatformPCL.Sound
{
    /// <summary>
    /// Decoded sound data ready for a voice, with the format needed to play it.
    /// </summary>
    internal class AudioBufferWithMetadata
    {
        public AudioBuffer Buffer { get; set; }
        public WaveFormat WaveFormat { get; set; }
        public uint[] DecodedPacketsInfo { get; set; }
    }

    /// <summary>
    /// Plays sound instances through one XAudio2 engine. Voices are kept per wave format: a free
    /// voice of the sound's format is reused, and BufferEndWrapper puts it back in that queue when
    /// playback ends or is stopped.
    /// </summary>
    internal class WavePlayer
    {
        private const int OutputChannels = 2;
        private const int OutputSampleRate = 48000;

        private static readonly object instanceLock = new object();
        private static WavePlayer instance;

        private XAudio2 audio;
        private MasteringVoice masteringVoice;
        private Dictionary<WaveFormat, Queue<SourceVoice>> freeVoices = new Dictionary<WaveFormat, Queue<SourceVoice>>();
        // The stream each voice last played; it is released when the voice is taken again.
        private Dictionary<SourceVoice, DataStream> voiceStreams = new Dictionary<SourceVoice, DataStream>();

        private WavePlayer()
        {
            audio = new XAudio2();
            audio.StartEngine();
            masteringVoice = new MasteringVoice(audio, OutputChannels, OutputSampleRate);
            masteringVoice.SetVolume(1, 0);
        }

        /// <summary>
        /// The engine starts on first access.
        /// </summary>
        public static WavePlayer Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new WavePlayer();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Reads and decodes a whole wave file; ms-appx URIs name files in the app's install folder.
        /// </summary>
        public static AudioBufferWithMetadata CreateBuffer(string uri)
        {
            using (var stream = new NativeFileStream(GetFilePath(new Uri(uri, UriKind.RelativeOrAbsolute)), NativeFileMode.Open, NativeFileAccess.Read, NativeFileShare.Read))
            using (var soundStream = new SoundStream(stream))
            {
                // The decoded data is held in the AudioBuffer, so both streams may be closed.
                return new AudioBufferWithMetadata
                {
                    Buffer = new AudioBuffer(soundStream) { Flags = BufferFlags.EndOfStream },
                    WaveFormat = soundStream.Format,
                    DecodedPacketsInfo = soundStream.DecodedPacketsInfo
                };
            }
        }

        private static string GetFilePath(Uri uri)
        {
            if (!uri.IsAbsoluteUri)
            {
                return uri.OriginalString;
            }
            if (uri.Scheme == "ms-appx")
            {
                return Path.Combine(Windows.ApplicationModel.Package.Current.InstalledLocation.Path, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/'));
            }
            return uri.LocalPath;
        }

        public void StartPlay(SoundInstanceImpl soundInstance, string uri)
        {
            var bufferWithMetadata = CreateBuffer(uri);
            Play(soundInstance, bufferWithMetadata.Buffer, bufferWithMetadata.WaveFormat, bufferWithMetadata.DecodedPacketsInfo);
        }

        /// <summary>
        /// A cached sound's byte data is always 16-bit.
        /// </summary>
        public void StartPlay(SoundInstanceImpl soundInstance, CachedSound cachedSound)
        {
            var dataStream = DataStream.Create(cachedSound.AudioByteData, true, false);
            var buffer = new AudioBuffer(dataStream) { Flags = BufferFlags.EndOfStream };
            var format = new WaveFormat(cachedSound.SampleRate, 16, (int)cachedSound.Channels);
            Play(soundInstance, buffer, format, null);
        }

        private void Play(SoundInstanceImpl soundInstance, AudioBuffer buffer, WaveFormat format, uint[] decodedPacketsInfo)
        {
            Queue<SourceVoice> queue;
            SourceVoice voice = null;
            lock (freeVoices)
            {
                if (!freeVoices.TryGetValue(format, out queue))
                {
                    queue = new Queue<SourceVoice>();
                    freeVoices.Add(format, queue);
                }

                // The queue is shared with BufferEndWrapper, which locks it to put voices back.
                lock (queue)
                {
                    if (queue.Count > 0)
                    {
                        voice = queue.Dequeue();
                    }
                }

                DataStream previous;
                if (voice != null && voiceStreams.TryGetValue(voice, out previous))
                {
                    previous.Dispose();
                }
                if (voice == null)
                {
                    voice = new SourceVoice(audio, format);
                }
                voiceStreams[voice] = buffer.Stream;
            }

            var bufferEndWrapper = new BufferEndWrapper(soundInstance, queue, voice);
            voice.BufferEnd += bufferEndWrapper.BufferEndHandler;
            voice.SubmitSourceBuffer(buffer, decodedPacketsInfo);
            soundInstance.PlayStarted();
            voice.Start();
        }
    }
}
