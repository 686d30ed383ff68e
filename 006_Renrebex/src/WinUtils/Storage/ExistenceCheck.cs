namespace Renrebex.WinUtils.Storage
{
	public enum ExistenceCheck
	{
		/// <summary>
		/// Zero, so a default value means nothing was found.
		/// </summary>
		NotFound = 0,
		FileExists = 1,
		FolderExists = 2,
		/// <summary>
		/// The names callers use for NotFound and for a found file.
		/// </summary>
		NotExist = NotFound,
		Exists = FileExists
	}
}
