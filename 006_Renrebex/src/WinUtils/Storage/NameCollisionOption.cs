/*
 * Collision choices for renames and moves; unlike CreationCollisionOption, it has no OpenIfExists.
 */
namespace Renrebex.WinUtils.Storage
{
	public enum NameCollisionOption
	{
		GenerateUniqueName,
		ReplaceExisting,
		FailIfExists
	}
}
