/*
 * Writes video frames and audio into a file in the app's local folder by passing each call to a
 * wrapped encoder bound to a read/write stream on that file. Instances come only from
 * CreateVideoEncoderAsync, which removes any old file, creates a fresh one, opens the stream and
 * hands it to the private constructor. Frames, audio and empty ticks go through the append
 * methods, and End must run last: it finalizes the encoder and then disposes the shared stream.
 */
using System;
using Windows.Storage;
using Windows.Storage.Streams;
using System.IO;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;

namespace MediaFoundationEncoder
{
    public class VideoEncoder : IVideoEncoder
    {
        private Renrebex.VideoEncoding.VideoEncoder encoder;

        private IRandomAccessStream stream;

        private StorageFile file;

        /// <summary>
        /// Null means the probe has not run yet; after the first read it holds true or false.
        /// </summary>
        private static bool? available;

        public static bool IsAvailable
        {
            get
            {
                if (available == null)
                {
                    try
                    {
                        available = Renrebex.VideoEncoding.VideoEncoder.IsAvailable();
                    }
                    catch
                    {
                        // Any exception from the probe counts as unavailable, and that result is
                        // cached too.
                        available = false;
                    }
                }
                return (bool)available;
            }
        }

        public static async Task<VideoEncoder> CreateVideoEncoderAsync(int width, int height, string filename)
        {
            StorageFile file = null;
            try
            {
                // GetFileAsync throws when no such file exists; the empty catch lets creation go
                // ahead.
                file = await ApplicationData.Current.LocalFolder.GetFileAsync(filename);
                await file.DeleteAsync();
            }
            catch (Exception)
            {
                //do nothing if there is no file to delete
            }
            // ReplaceExisting still yields a new file if the delete above failed.
            file =  await ApplicationData.Current.LocalFolder.CreateFileAsync(filename, CreationCollisionOption.ReplaceExisting);
            IRandomAccessStream stream = await file.OpenAsync(FileAccessMode.ReadWrite);
            VideoEncoder videoEncoder = new VideoEncoder(width, height, file, stream);
            return videoEncoder;
        }

        private VideoEncoder(int width, int height, StorageFile file, IRandomAccessStream stream)
        {
            this.file = file;
            this.stream = stream;
            encoder = new Renrebex.VideoEncoding.VideoEncoder((uint) width, (uint) height, stream);
        }

        public string VideoFilePath
        {
            get
            {
                if (file == null)
                {
                    return null;
                }

                return file.Path;
            }
        }

        /// <summary>
        /// Does nothing; the encoder is ready once constructed.
        /// </summary>
        public void Start()
        {
        }

        public void AppendFrame(byte[] videoFrameBuffer, int durationInMiliseconds)
        {
            // Duration is cast to UInt32, so callers should pass a non-negative value.
            encoder.AddFrame(videoFrameBuffer, (UInt32)durationInMiliseconds);
        }

        public void AddAudio(byte[] soundData)
        {
            encoder.AddAudioSample(soundData);
        }

        public void AddEmptyAudioSamples(int durationInMiliseconds)
        {
            encoder.AddAudioTick((UInt32)durationInMiliseconds);
        }

        public void AddEmptyVideoFrames(int durationInMiliseconds)
        {
            encoder.AddVideoTick((UInt32)durationInMiliseconds);
        }

        public void End()
        {
            // Finalize runs before the stream is released because the encoder writes through that
            // stream.
            encoder.Finalize();

            //release the stream so that the rest of the code has a chance of working when requesting data from the file
            if (stream != null)
            {
                stream.Dispose();
                // Nulling the field keeps a second call from disposing it again.
                stream = null;
            }
        }
    }
}
