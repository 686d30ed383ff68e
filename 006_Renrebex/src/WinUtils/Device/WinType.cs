/*
 * Phone versus PC Windows; the zero default is WindowsPhone.
 */
namespace Renrebex.WinUtils.Device
{
	public enum WinType
	{
		WindowsPhone,
		Windows
	}
}
