namespace PlatformPCL
{
	/// <summary>
	/// Marker for the data a platform extension attaches to a PortableObject.
	/// </summary>
	public interface IPlatformSpecificData
	{
	}
}
