/*
 * Guards that do nothing while their check holds. When a check fails, they throw with the caller's
 * message as the exception text.
 */
using System;

namespace Renrebex.WinUtils.Utils
{
    /// <summary>
    /// Argument checks throw ArgumentException; State throws InvalidOperationException.
    /// </summary>
    public static class Assert
    {
        public static void HasText(string text, string message)
        {
            // Null, empty and whitespace-only text all fail. For example, "  " throws, while " a"
            // passes.
            if (!StringUtils.HasText(text))
                throw new ArgumentException(message);
        }

        public static void NotNull(object value, string message)
        {
            if (value == null)
                throw new ArgumentException(message);
        }

        public static void IsTrue(bool condition, string message)
        {
            if (!condition)
                throw new ArgumentException(message);
        }

        public static void State(bool condition, string message)
        {
            if (!condition)
                throw new InvalidOperationException(message);
        }
    }
}
