namespace MediaFoundationEncoder
{
    /// <summary>
    /// Writes a video file: Start, then frames and audio in any order, then End; VideoFilePath
    /// names the file written.
    /// </summary>
    public interface IVideoEncoder
    {
        string VideoFilePath { get; }

        void Start();

        void AppendFrame(byte[] videoFrameBuffer, int durationInMiliseconds);

        void AddAudio(byte[] soundData);

        void AddEmptyAudioSamples(int durationInMiliseconds);

        void AddEmptyVideoFrames(int durationInMiliseconds);

        void End();
    }
}
