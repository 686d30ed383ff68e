namespace Renrebex.WinUtils.Storage
{
	public enum ExistenceCheck
	{
		/// <summary>
		/// Zero, so a default value means nothing was found.
		/// </summary>
		NotFound = 0,
		FileExists = 1,
		FolderExists = 2
	}
}
