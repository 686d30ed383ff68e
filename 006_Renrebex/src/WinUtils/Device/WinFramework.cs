/*
 * The two app frameworks a device can report; the zero default is SL.
 */
namespace Renrebex.WinUtils.Device
{
	public enum WinFramework
	{
		SL,
		WinRT
	}
}
