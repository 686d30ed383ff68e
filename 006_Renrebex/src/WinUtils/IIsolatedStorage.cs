/*
 * Internal object store keyed by string, with Contains and an explicit Save.
 */
namespace Renrebex.WinUtils
{
    internal interface IIsolatedStorage
    {
        object this[string key] { get; set; }
        void Save();
        bool Contains(string key);
    }
}
