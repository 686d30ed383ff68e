// Stands in for SharpDX.XAudio2.AudioBuffer and BufferFlags (the XAudio2 audio device's buffer).
namespace SharpDX.XAudio2
{
    public enum BufferFlags
    {
        None = 0,
        EndOfStream = 0x40
    }

    /// <summary>
    /// Sound bytes handed to a voice. Play and loop positions are in sample frames, and a
    /// PlayLength of 0 plays to the end; a LoopCount of 255 loops until the voice's ExitLoop.
    /// </summary>
    public class AudioBuffer
    {
        public AudioBuffer(DataStream stream)
        {
            Stream = stream;
            AudioBytes = (int)stream.Length;
        }

        public DataStream Stream { get; set; }

        public int AudioBytes { get; set; }

        public BufferFlags Flags { get; set; }

        public int PlayBegin { get; set; }

        public int PlayLength { get; set; }

        public int LoopBegin { get; set; }

        public int LoopLength { get; set; }

        public int LoopCount { get; set; }
    }
}
