/*
 * Instance is a public static field, created once when the type initializes.
 */
namespace Renrebex.Core.Utils {
    public class MessageQueue {
        public static MessageQueue Instance = new MessageQueue();

        public void StartProcessing() { }

        public void StopProcessing() { }
    }
}
