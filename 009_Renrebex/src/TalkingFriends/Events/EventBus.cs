/*
 * Routes integer-keyed events to the listeners registered for each id, through one lazily created
 * shared instance. FireEvent calls each listener's OnEvent directly with the optional payload,
 * while the Post variants pass the same calls to CommonUtils to run instead of running them at
 * once.
 */
using System;
using System.Collections.Generic;
using Renrebex.Utils;

namespace Renrebex.TalkingFriends.Events
{
    public class EventBus
    {
        private static EventBus _instance;

        /// <summary>
        /// Each id maps to a set, so a listener added twice for the same id is stored once and
        /// notified once per fire.
        /// </summary>
        private Dictionary<int, ISet<IEventListener>> EventListeners = new Dictionary<int, ISet<IEventListener>>();

        public static EventBus Instance
        {
            get
            {
                if(_instance == null)
                {
                    _instance = new EventBus();
                }
                return _instance;
            }
        }

        public void DestroyInstance()
        {
            EventListeners.Clear();
            EventListeners = null;
            
            // The shared reference is reset only when this object is the current instance, so the
            // next Instance get builds a new bus.
            if(_instance == this)
            {
                _instance = null;
            }
        }

        public void FireEvent(int eventId, object eventData = null)
        {
            // An id with no registrations is ignored.
            if(EventListeners.ContainsKey(eventId))
            {
                // Iterating a copy lets a listener add or remove listeners for this id inside
                // OnEvent without changing the set mid-enumeration, which would throw.
                IEventListener[] listeners = new IEventListener[EventListeners[eventId].Count];
                EventListeners[eventId].CopyTo(listeners, 0);
                
                foreach(IEventListener listener in listeners)
                {
                    listener.OnEvent(eventId, eventData);
                }
            }
        }

        public void PostEvent(int eventId, object eventData = null)
        {
            CommonUtils.RunOnMainThreadAsync(() => {
                FireEvent(eventId, eventData);
            });
        }

        public void AddListener(int eventId, IEventListener listener)
        {
            if(!EventListeners.ContainsKey(eventId))
            {
                // The set is created on first registration; RemoveAllListeners(eventId) empties it
                // but keeps the key.
                EventListeners[eventId] = new HashSet<IEventListener>();
            }
            EventListeners[eventId].Add(listener);
        }

        public void PostAddListener(int eventId, IEventListener listener)
        {
            CommonUtils.RunOnMainThreadAsync(() => {
                AddListener(eventId, listener);
            });
        }

        public void RemoveListener(int eventId, IEventListener listener)
        {
            if(EventListeners.ContainsKey(eventId))
            {
                // Removing a listener that was never added does nothing.
                EventListeners[eventId].Remove(listener);
            }
        }

        public void PostRemoveListener(int eventId, IEventListener listener)
        {
            CommonUtils.RunOnUIThread(() => {
                RemoveListener(eventId, listener);
            });
        }

        public void RemoveAllListeners(int eventId)
        {
            if(EventListeners.ContainsKey(eventId))
            {
                EventListeners[eventId].Clear();
            }
        }

        public void RemoveAllListeners()
        {
            // Unlike DestroyInstance, this keeps the dictionary, so the bus stays usable.
            EventListeners.Clear();
        }
    }
}
