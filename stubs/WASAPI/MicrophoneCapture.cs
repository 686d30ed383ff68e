// Stands in for the native WASAPI microphone capture component (WASAPI.MicrophoneCapture) that
// 008's Microphone_XNA_WASAPI drives. There is no capture device behind it: it reports a ready
// 48 kHz 16-bit mono device and moves through its states, but captures no data, so DataReady
// is never raised.
using System;
using System.Threading.Tasks;

namespace WASAPI
{
    public enum DeviceState
    {
        Uninitialized,
        Ready,
        Capturing,
        Released,
        Error
    }

    public sealed class DeviceStateChangedEventArgs : EventArgs
    {
        public DeviceStateChangedEventArgs(DeviceState state)
        {
            State = state;
        }

        public DeviceState State { get; private set; }
    }

    public sealed class DataReadyEventArgs : EventArgs
    {
        public DataReadyEventArgs(object buffer, uint size)
        {
            Buffer = buffer;
            Size = size;
        }

        /// <summary>
        /// The captured bytes (a byte[]); only the first Size of them are data.
        /// </summary>
        public object Buffer { get; private set; }

        public uint Size { get; private set; }
    }

    public sealed class MicrophoneCapture
    {
        DeviceState state = DeviceState.Uninitialized;

        public event EventHandler<DeviceStateChangedEventArgs> StateChanged;

        public event EventHandler<DataReadyEventArgs> DataReady;

        /// <summary>
        /// Reports the outcome through StateChanged from another thread, as the device does.
        /// </summary>
        public void Initialize()
        {
            Task.Run(() => SetState(DeviceState.Ready));
        }

        public bool IsInitialized()
        {
            return state == DeviceState.Ready || state == DeviceState.Capturing;
        }

        public void Start()
        {
            if (!IsInitialized())
            {
                throw new InvalidOperationException("The capture device is not initialized.");
            }
            SetState(DeviceState.Capturing);
        }

        public void Stop()
        {
            if (state == DeviceState.Capturing)
            {
                SetState(DeviceState.Ready);
            }
        }

        public int GetSampleRate()
        {
            return 48000;
        }

        public int GetBitsPerSample()
        {
            return 16;
        }

        public int GetChannels()
        {
            return 1;
        }

        void SetState(DeviceState newState)
        {
            state = newState;
            EventHandler<DeviceStateChangedEventArgs> handler = StateChanged;
            if (handler != null)
            {
                handler(this, new DeviceStateChangedEventArgs(newState));
            }
        }
    }
}
