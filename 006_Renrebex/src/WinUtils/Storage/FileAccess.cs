namespace Renrebex.WinUtils.Storage
{
	/// <summary>
	/// There is no write-only mode; writing needs ReadAndWrite.
	/// </summary>
	public enum FileAccess
	{
		Read,
		ReadAndWrite,
		/// <summary>
		/// The name callers use for ReadAndWrite.
		/// </summary>
		ReadWrite = ReadAndWrite
	}
}
