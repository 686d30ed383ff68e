/*
 * Uses a private EventBus, not the shared instance, to check that a listener receives only events
 * on ids it registered for, and none once removed.
 */
using Renrebex.TalkingFriends.Events;
using Xunit;

namespace Renrebex.Tests.TalkingFriends
{
    public class EventBusTests
    {
        [Fact]
        public void ListenerGetsItsRegisteredEventsOnlyAndNoneAfterRemoval()
        {
            var bus = new EventBus();
            var listener = new RecordingListener();
            bus.AddListener(CommonEvents.VCA_BALANCE_CHANGED, listener);

            bus.FireEvent(CommonEvents.VCA_BALANCE_CHANGED, "data");
            bus.FireEvent(CommonEvents.ADDONS_CHANGED, "other");
            bus.RemoveListener(CommonEvents.VCA_BALANCE_CHANGED, listener);
            bus.FireEvent(CommonEvents.VCA_BALANCE_CHANGED, "late");

            // Of the three fires, only the first matches a registration still in place.
            Assert.Single(listener.Events);
            Assert.Equal(CommonEvents.VCA_BALANCE_CHANGED, listener.Events[0].Key);
            Assert.Equal("data", listener.Events[0].Value);
        }
    }
}
