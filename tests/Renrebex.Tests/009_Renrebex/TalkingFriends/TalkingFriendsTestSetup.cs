using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Renrebex.Core;
using Renrebex.TalkingFriends.Events;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Storage;

namespace Renrebex.Tests.TalkingFriends
{
    /// <summary>
    /// Puts a fresh in-memory settings store behind StorageManager.Current, switches analytics to
    /// the app's DummyEventTracker, and turns add-ons on and sets the IAP prefix as the app's
    /// configuration does.
    /// </summary>
    internal static class TalkingFriendsTestSetup
    {
        public static void Install()
        {
            StorageManager.Current = new MemoryStore();
            EventTracker.Instance = new DummyEventTracker();
            AppConfiguration.HasAddons = true;
            AppConfiguration.ApplicationIapPrefix = "com.example.talkingfriends";
        }
    }

    internal sealed class MemoryStore : IStorageManager, ISettings, IProperty
    {
        private readonly ConcurrentDictionary<string, object> values = new ConcurrentDictionary<string, object>();

        public ISettings LocalSettings { get { return this; } }
        public IFolder InstallFolder { get { throw new NotSupportedException(); } }
        public IFolder LocalFolder { get { throw new NotSupportedException(); } }
        public IFolder RoamingFolder { get { throw new NotSupportedException(); } }
        public IFolder TemporaryFolder { get { throw new NotSupportedException(); } }
        public ISettings RoamingSettings { get { throw new NotSupportedException(); } }

        public string Name { get { return "LocalSettings"; } }
        public IProperty Values { get { return this; } }
        public ISettings GetContainer(string containerName) { throw new NotSupportedException(); }
        public ISettings CreateContainer(string containerName) { throw new NotSupportedException(); }
        public void DeleteContainer(string containerName) { throw new NotSupportedException(); }

        public object this[string key] { get { return values[key]; } set { values[key] = value; } }
        public bool Contains(string key) { return values.ContainsKey(key); }
        public bool Remove(string key) { object v; return values.TryRemove(key, out v); }
    }

    /// <summary>
    /// Records every event it is registered for.
    /// </summary>
    internal sealed class RecordingListener : IEventListener
    {
        public readonly List<KeyValuePair<int, object>> Events = new List<KeyValuePair<int, object>>();

        public void OnEvent(int eventId, object eventData)
        {
            Events.Add(new KeyValuePair<int, object>(eventId, eventData));
        }
    }
}
