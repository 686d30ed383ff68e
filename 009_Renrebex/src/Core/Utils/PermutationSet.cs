/*
 * Hands out elements in random order without repeats. Get removes a random pick from the current
 * list and appends it to the used list. When the current list runs out, the used list becomes the
 * current list and a new round begins. Reset moves every used element back, and Count totals both
 * lists.
 */
using System;
using System.Collections.Generic;

namespace Renrebex.Core.Utils
{ 
    public class PermutationSet<T>
    {
        private Random random = new Random();
        
        private List<T> currentElements = new List<T>();
        
        private List<T> usedElements = new List<T>();
        
        public PermutationSet()
        {
        }
        
        public PermutationSet(List<T> elements)
        {
            currentElements = new List<T>(elements);
        }
        
        public PermutationSet(params T[] elements)
        {
            for (int i = 0; i < elements.Length; i++)
            {
                T element = elements[i];
                currentElements.Add(element);
            }
        }
        
        // Properties
        public List<T> CurrentElements
        {
            get
            {
                return currentElements;
            }
        }

        public List<T> getUsedElements
        {
            get
            {
                return usedElements;
            }
        }

        // Methodes
        public int Count()
        {
            return currentElements.Count + usedElements.Count;
        }

        public PermutationSet<T> Add(T elt)
        {
            this.currentElements.Add(elt);
            return this;
        }
        
        
        public T Get()
        {
            bool isLastCurrentElement = false;

            if (this.currentElements.Count == 0)
            {
                if (this.usedElements.Count == 0)
                {
                    // With no elements at all this returns default(T), such as null for reference
                    // types or 0 for int.
                    return default(T);
                }
                else
                {
                    this.currentElements = this.usedElements;
                    this.usedElements = new List<T>();
                    isLastCurrentElement = true;
                }
            }
            
            // At the start of a new round the exclusive upper bound is Count - 1, so the last
            // index is never drawn. That slot holds the element returned last, so it cannot repeat
            // across rounds. Example: used [A,B,C] with C picked last gives indices 0..1, so A or
            // B. Otherwise any index from 0 to Count - 1 can be drawn.
            int index = this.random.Next(0, this.currentElements.Count - (isLastCurrentElement && this.currentElements.Count > 1 ? 1 + 1 : 1) + 1);
            T temp = this.currentElements[index];
            this.currentElements.RemoveAt(index);
            this.usedElements.Add(temp);

            return temp;
        }
        
        public void Reset()
        {
            while (this.usedElements.Count > 0) {
                T temp = this.usedElements[0];
                this.usedElements.RemoveAt( 0 );
                this.currentElements.Add( temp );
            }
        }
    }
}
