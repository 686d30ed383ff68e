using System.Collections.Generic;

namespace Renrebex.Utils
{
    public static class ListExtensions
    {
        /// <summary>
        /// Puts an element in the list at the first position.
        /// </summary>
        /// <param name="list">The source list.</param>
        /// <param name="element">The element to push.</param>
        /// <typeparam name="T">Element type.</typeparam>
        public static void Push<T>(this List<T> list, T element)
        {
            // Null lists and null elements are ignored silently, so null can never be pushed.
            if (list != null && element != null)
            {
                // Insert at 0 on a non-empty list shifts every element, so Push costs O(n).
                if (list.Count > 0)
                {
                    list.Insert(0, element);
                }
                else
                {
                    list.Add(element);
                }
            }
        }

        /// <summary>
        /// Removes and element from the end of the list and returns it.
        /// </summary>
        /// <param name="list">The source list.</param>
        /// <typeparam name="T">The element type.</typeparam>
        public static T PopLast<T>(this List<T> list)
        {
            // An empty or null list yields default(T), which cannot be told apart from a stored
            // default value.
            if (list == null || list.Count == 0) return default(T);

            var last = list[list.Count - 1];
            list.RemoveAt(list.Count - 1);
            return last;
        }

        /// <summary>
        /// Removes the first element of the list and returns it.
        /// </summary>
        /// <param name="list">The source list</param>
        /// <typeparam name="T">Element type</typeparam>
        /// <returns>The element</returns>
        public static T PopFirst<T>(this List<T> list)
        {
            // Returns default(T) on null or empty input; removing index 0 shifts the remaining
            // elements.
            if (list == null || list.Count == 0) return default(T);

            var first = list[0];
            list.RemoveAt(0);
            return first;
        }

        /// <summary>
        /// Removes a list of elements from a source list.
        /// </summary>
        /// <returns> The number of elements removed.</returns>
        /// <param name="list">The source list.</param>
        /// <param name="elementsToRemove">Elements to remove.</param>
        /// <typeparam name="T">The elements type.</typeparam>
        public static int Remove<T>(this List<T> list, IEnumerable<T> elementsToRemove)
        {
            // Returns 0 when either argument is null.
            if (elementsToRemove == null || list == null) return 0;

            IEnumerator<T> elements = elementsToRemove.GetEnumerator();
            int retVal = 0;

            while (elements.MoveNext())
            {
                // Each match removes only the first equal element, so a value listed twice in
                // elementsToRemove removes two copies and counts two. Values not present are
                // skipped and not counted.
                if (list.Contains(elements.Current))
                {
                    list.Remove(elements.Current);
                    retVal++;
                }
            }

            return retVal;
        }
    }
}
