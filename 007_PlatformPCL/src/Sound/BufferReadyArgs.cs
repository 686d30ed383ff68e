/*
 * Event data that carries a recorded buffer together with a separately stored count of recorded
 * bytes.
 */
using System;

namespace PlatformPCL.Sound
{
    public class BufferReadyArgs : EventArgs
    {
        public BufferReadyArgs(byte[] buffer, int bytesRecorded)
        {
            Buffer = buffer;
            BytesRecorded = bytesRecorded;
        }

        public byte[] Buffer { get; private set; }
        public int BytesRecorded  { get; private set; }
    }
}
