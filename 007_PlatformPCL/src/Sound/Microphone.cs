/*
 * Abstract microphone whose platform subclass sets the static Instance, manages State and calls
 * OnBufferReady to raise BufferReady when recorded data arrives. State begins as Uninitialized,
 * and subclasses move it along through TryInitialize, Start and Stop. Subscribing and
 * unsubscribing are lock-free, so handlers can be changed from any thread while buffers are being
 * raised.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace PlatformPCL.Sound
{
	public abstract class Microphone
	{
		EventHandler<BufferReadyArgs> bufferReadyEvent;

		public static Microphone Instance { get; protected set; }

		public MicrophoneState State { get; protected set; }

		public event EventHandler<BufferReadyArgs> BufferReady
		{
			// Retries until no other thread has changed the field between the read and
			// CompareExchange, so a concurrent subscription is not lost.
			add 
			{
				EventHandler<BufferReadyArgs> original;
				EventHandler<BufferReadyArgs> comparand;
				do
				{
					original = bufferReadyEvent;
					EventHandler<BufferReadyArgs> newValue = 
						(EventHandler<BufferReadyArgs>)Delegate.Combine(original, value);
					comparand = Interlocked.CompareExchange(
						ref bufferReadyEvent, newValue, original);
				}
				while (original != comparand);
			}
			// Uses the same retry loop as add, so a concurrent add or remove is not overwritten.
			remove
			{
				EventHandler<BufferReadyArgs> original;
				EventHandler<BufferReadyArgs> comparand;
				do
				{
					original = bufferReadyEvent;
					EventHandler<BufferReadyArgs> newValue =
						(EventHandler<BufferReadyArgs>)Delegate.Remove(original, value);
					comparand = Interlocked.CompareExchange(
						ref bufferReadyEvent, newValue, original);
				}
				while (original != comparand);
			}
		}

		protected Microphone()
		{
			State = MicrophoneState.Uninitialized;
		}

		public abstract WaveSoundFormat WaveSoundFormat { get; }

		public abstract Task<bool> TryInitialize();

		public abstract bool IsAvailable();

		public abstract void Start();

		public abstract void Stop();

		/// <summary>
		/// The byte count comes from the subclass's WaveSoundFormat for the given duration.
		/// </summary>
		public int GetSampleSizeInBytes(TimeSpan duration)
		{
			return WaveSoundFormat.GetSampleSizeInBytes(duration);
		}
		
		protected void OnBufferReady(BufferReadyArgs e)
		{
			// Copying the field to a local first keeps the null check and the call on the same
			// delegate, even if another thread removes a handler in between.
			EventHandler<BufferReadyArgs> bufferReadyHandler = bufferReadyEvent;
			if (bufferReadyHandler != null)
			{
				bufferReadyHandler(this, e);
			}
		}
	}
}
