/*
 * Wraps a native WASAPI MicrophoneCapture and forwards its captured buffers through OnBufferReady.
 * TryInitialize attaches a temporary state handler and calls Initialize. It then polls State every
 * 100 ms until that handler moves it out of Initializing, and swaps in a long-lived handler. On
 * success it reads the device's rate, bits and channels into waveFormat and subscribes to
 * DataReady. Start and Stop call the native device synchronously and check State under a lock.
 */
using System;
using System.Threading.Tasks;
using WASAPI;

namespace PlatformPCL.Sound
{
    /**
     * This microphone implementation uses WASAPI by calling native APIs/functions that is compatible with something like XNA.
     * This does not use the MediaCapture API.
     */ 
    internal class Microphone_XNA_WASAPI : Microphone
    {
        /// <summary>
        /// Set both by the state handlers and by the IsInitialized result after polling.
        /// </summary>
        private bool isAvailable = false;
        private WaveSoundFormat waveFormat;
        private MicrophoneCapture microphone;

        /// <summary>
        /// Private, so the only instance is the one Extend creates.
        /// </summary>
        private Microphone_XNA_WASAPI() { }

        public override WaveSoundFormat WaveSoundFormat
        {
            get { return waveFormat; }
        }
        
        public override async Task<bool> TryInitialize()
        {
            // A second call after success returns true without reinitializing the device.
            if (this.isAvailable)
            {
                return true;
            }

            try
            {
                lock (this) { State = MicrophoneState.Uninitialized; }
                lock (this) { State = MicrophoneState.Initializing; }

                this.microphone = new MicrophoneCapture();
                // The temporary handler must be attached before Initialize so the Ready or Error
                // event that ends polling is not missed.
                this.microphone.StateChanged += this.OnInitalizeStateChanged;
                this.microphone.Initialize();
                await Task.Run(async () =>
                {
                    // Exits once OnInitalizeStateChanged sets Error, Initialized or Uninitialized.
                    while (State == MicrophoneState.Initializing)
                    {
                        await Task.Delay(100);
                    }

                    // The new handler is added before the old one is removed, so no state event
                    // goes unhandled between the two.
                    this.microphone.StateChanged += this.MicrophoneStateChanged;
                    this.microphone.StateChanged -= this.OnInitalizeStateChanged;
                });

                // The device's own IsInitialized result decides availability, overriding any value
                // a handler set during polling.
                this.isAvailable = this.microphone.IsInitialized();
                if (this.isAvailable)
                {
                    // PCM format built from the device's reported sample rate, bits per sample and
                    // channel count.
                    this.waveFormat = new WaveSoundFormat(WaveSoundFormatEncoding.Pcm, this.microphone.GetSampleRate(), this.microphone.GetBitsPerSample(), this.microphone.GetChannels());
                    this.microphone.DataReady += this.MicrophoneDataReady;
                }
                return this.isAvailable;
            }
            catch (Exception e)
            {
                State = MicrophoneState.Error;
            }

            return false;
        }

        private void OnInitalizeStateChanged(object sender, DeviceStateChangedEventArgs e)
        {
            // Handles events only while initializing; any outcome other than Initializing ends the
            // polling loop.
            switch (e.State)
            {
                case DeviceState.Error:
                    State = MicrophoneState.Error;
                    break;
                case DeviceState.Ready:
                    this.isAvailable = true;
                    State = MicrophoneState.Initialized;
                    break;
                default:
                    // Any other device state counts as a failed start, but only if no Ready or
                    // Error has already been recorded.
                    if (State == MicrophoneState.Initializing)
                    {
                        State = MicrophoneState.Uninitialized;
                    }

                    break;
            }
        }

        private void MicrophoneStateChanged(object sender, DeviceStateChangedEventArgs e)
        {
            // After initialization, device loss or error clears availability; device states
            // without a case are ignored.
            switch (e.State)
            {
                case DeviceState.Ready:
                    this.isAvailable = true;
                    State = MicrophoneState.Initialized;
                    break;
                case DeviceState.Released:
                    this.isAvailable = false;
                    State = MicrophoneState.Uninitialized;
                    break;
                case DeviceState.Error:
                    this.isAvailable = false;
                    State = MicrophoneState.Error;
                    break;
            }
        }

        public override bool IsAvailable()
        {
            return this.isAvailable;
        }

        public override void Start()
        {
            lock (this)
            {
                // Start is allowed only from Initialized; each other state throws an
                // InvalidOperationException that names it.
                if (State != MicrophoneState.Initialized)
                {
                    switch (State)
                    {
                        case MicrophoneState.Uninitialized:
                            throw new InvalidOperationException("Cannot call Start in the Uninitialized state.");
                        case MicrophoneState.Initializing:
                            throw new InvalidOperationException("Cannot call Start in the Initializing state.");
                        case MicrophoneState.Started:
                            throw new InvalidOperationException("Cannot call Start in the Started state.");
                        case MicrophoneState.Error:
                            throw new InvalidOperationException("Cannot call Start in the Error state.");
                        default:
                            throw new InvalidOperationException(string.Format("Cannot call Start in the current state (state = {0})", State.ToString()));
                    }
                }
                // Initializing marks the start in flight inside the lock, so a concurrent Start
                // throws.
                State = MicrophoneState.Initializing;
            }

            try
            {
                this.microphone.Start();
                // If the native Start throws, State moves to Error.
                State = MicrophoneState.Started;
            }
            catch (Exception e)
            {
                // A native Start failure leaves the microphone in Error, from which Start always
                // throws.
                State = MicrophoneState.Error;
            }
        }

        public override void Stop()
        {
            // Stop does nothing unless the microphone is Started; this check runs before the lock
            // is taken.
            if (State != MicrophoneState.Started)
            {
                return;
            }

            lock (this)
            {
                try
                {
                    // If the native Stop throws, the exception is swallowed and State stays
                    // Started.
                    this.microphone.Stop();
                    State = MicrophoneState.Initialized;
                }
                catch (Exception e)
                {
                }
            }
        }

        internal static void Extend()
        {
            // Makes the WASAPI-based class the Microphone.Instance.
            Microphone.Instance = new Microphone_XNA_WASAPI();
        }

        private void MicrophoneDataReady(object sender, WASAPI.DataReadyEventArgs e)
        {
            // Casts the native buffer to byte[] and its size to int, then raises OnBufferReady
            // with them.
            OnBufferReady(new BufferReadyArgs((byte[])e.Buffer, (int)e.Size));
        }
    }
}
