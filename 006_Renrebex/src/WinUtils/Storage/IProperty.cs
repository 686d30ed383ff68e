/*
 * Settings containers that nest by name, each exposing a key-value property bag with lookup,
 * membership test and removal.
 */
namespace Renrebex.WinUtils.Storage
{
	public interface ISettings
	{
		string Name { get; }
		IProperty Values { get; }
		ISettings GetContainer(string containerName);

		ISettings CreateContainer(string containerName);
		void DeleteContainer(string containerName);
	}

	public interface IProperty
	{
		object this[string key] { get; set; }
		bool Contains(string key);

		bool Remove(string key);
	}
}
