/*
 * Base object with a settable slot for platform-specific data; only this assembly can call its
 * constructor.
 */
namespace PlatformPCL
{
	public class PortableObject
	{
		internal PortableObject()
		{ }

		public IPlatformSpecificData PlatformData { get; set; }
	}
}
