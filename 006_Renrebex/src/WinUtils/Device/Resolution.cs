/*
 * Named screen-resolution classes; the zero default is WVGA, not Unknown.
 */
namespace Renrebex.WinUtils.Device
{
	public enum Resolution
	{
		WVGA,
		FWVGA,
		QHD,
		WXGA,
		HD720p,
		HD1080p,
		WinRTSmall,
		XGA,
		WQHD,
		Unknown
	}
}
