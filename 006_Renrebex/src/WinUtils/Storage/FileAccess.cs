namespace Renrebex.WinUtils.Storage
{
	/// <summary>
	/// There is no write-only mode; writing needs ReadAndWrite.
	/// </summary>
	public enum FileAccess
	{
		Read,
		ReadAndWrite
	}
}
