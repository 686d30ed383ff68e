/*
 * Holds one process-wide Platform instance that carries the sound and storage implementations,
 * reached through static accessors. Instance must be assigned before any accessor is read or
 * written. Until then the getter throws InvalidOperationException with setup guidance.
 */
using System;
using PlatformPCL.Sound;
using PlatformPCL.Storage;

namespace PlatformPCL
{
	public class Platform
	{
		static Platform instance;
		IPlatformSound platformSound;
		IPlatformStorage platformStorage;

		/// <summary>
		/// Always throws. The message says that both the core library and a platform extension must
		/// be referenced and that PlatformExt.Extend() must be called.
		/// </summary>
		static void ThrowMissingReferenceOrExtendWasNotCalled()
		{
			string corePlatformExtensionProjectPrefix = "PlatformPCL";
			string platformExtensionName =
				string.Format("{0}.Ext.<Platform Name>", corePlatformExtensionProjectPrefix);
			string extendMethodName = "PlatformExt.Extend()";
			throw new InvalidOperationException(
				string.Format("The {0} extension for the current platform is missing. Ensure that the current project references both {0} and the platform-specific extension {1} \r\n                and ensure that you call {2} to extend the {0} with its platform specific implementation.",
							  corePlatformExtensionProjectPrefix,
							  platformExtensionName,
							  extendMethodName));
		}

		public static Platform Instance
		{
			get
			{
				if (instance == null)
				{
					ThrowMissingReferenceOrExtendWasNotCalled();
				}

				return instance;
			}

			set
			{
				instance = value;
			}
		}

		/// <summary>
		/// Reads and writes both go through Instance, so setting a sound before Instance is
		/// assigned throws instead of storing the value.
		/// </summary>
		public static IPlatformSound PlatformSound
		{
			get { return Instance.platformSound; }
			set { Instance.platformSound = value; }
		}

		public static IPlatformStorage PlatformStorage
		{
			get { return Instance.platformStorage; }
			set { Instance.platformStorage = value; }
		}
	}
}
