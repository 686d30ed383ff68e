/*
 * Static analytics entry points: an initializer that takes an API key, and event logging by name
 * alone or by name with two parameter strings.
 */
namespace Renrebex.FunNetwork
{
    public class AnalyticsLogger
    {
        public static void Initialize(string apiKey)
        {
        }

        public static void LogEvent(string eventName)
        {
        }

        public static void LogEvent(string eventName, string eventParam1, string eventParam2)
        {
        }

        private static void LogTimedEvent(string eventName, string eventParam1, string eventParam2)
        {
        }
    }
}
