/*
 * Adds an extension to Random that returns true or false with equal chance.
 */
using System;

namespace Renrebex.Utils
{
    public static class RandomExtensions
    {
        public static bool NextBool(this Random random)
        {
            // Next(2) returns 0 or 1
            return random.Next(2) == 1;
        }
    }
}
