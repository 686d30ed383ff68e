/*
 * Choices when a name being created already exists; the zero default is GenerateUniqueName.
 */
namespace Renrebex.WinUtils.Storage
{
	public enum CreationCollisionOption
	{
		GenerateUniqueName,
		ReplaceExisting,
		FailIfExists,
		OpenIfExists
	}
}
