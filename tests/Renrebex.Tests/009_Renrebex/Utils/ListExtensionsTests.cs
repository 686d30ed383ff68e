/*
 * Checks that the list extension Remove accepts a one-pass LINQ query and returns how many
 * elements it actually took out of the list.
 */
using System.Collections.Generic;
using System.Linq;
using Renrebex.Utils;
using Xunit;

namespace Renrebex.Tests.Utils
{
    public class ListExtensionsTests
    {
        [Fact]
        public void RemoveTakesALazySequenceAndCountsOnlyTheElementsItRemoved()
        {
            var list = new List<int> { 1, 2, 2, 3 };

            // A query is an iterator, which cannot be reset.
            int removed = list.Remove(new[] { 2, 4, 2 }.Where(n => n > 0));

            // The query yields 2, 4, 2; 4 is absent, so the two 2s are expected to remove both
            // occurrences, giving 2 and leaving 1, 3.
            Assert.Equal(2, removed);
            Assert.Equal(new[] { 1, 3 }, list);
        }
    }
}
