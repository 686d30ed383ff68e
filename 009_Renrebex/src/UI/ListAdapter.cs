/*
 * Mirrors an in-memory list of source items into a XAML UIElementCollection, with a converter
 * creating or refreshing one element per item. Clear, Add, Remove and Sort change the list under
 * one lock and set dirty flags. The target is rebuilt right away only when NotifyOnChange is true;
 * otherwise the caller pushes pending changes with NotifyDataSetChanged. A rebuild records which
 * element each item got, so a later sort with no content change can reorder those elements without
 * calling the converter.
 */
using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace Renrebex.UI
{
    public class ListAdapter<SourceType, TargetType> where TargetType : UIElement
    {
        private object listChangeLock = new object();

        /// <summary>
        /// Empties the target collection first, so any children it held are dropped and the adapter
        /// owns its contents from here on.
        /// </summary>
        public ListAdapter(UIElementCollection targetCollection, IListAdapterItemConverter<SourceType, TargetType> itemConverter)
        {
            this.listToElementMapping = new Dictionary<SourceType, TargetType>();
            this.list = new List<SourceType>();
            this.targetCollection = targetCollection;
            this.itemConverter = itemConverter;
            this.targetCollection.Clear();
        }

        /// <summary>
        /// Item-to-element map from the last full rebuild; ReorderElements depends on it, so it
        /// matches the list only while dataChanged is false.
        /// </summary>
        private Dictionary<SourceType, TargetType> listToElementMapping;
        private List<SourceType> list;
        private UIElementCollection targetCollection;
        private IListAdapterItemConverter<SourceType, TargetType> itemConverter;

        private bool dataChanged;
        private bool orderChanged;

        public int Count
        {
            get { return this.list.Count; }
        }

        public bool NotifyOnChange { get; set; }

        public void NotifyDataSetChanged()
        {
            lock (listChangeLock)
            {
                this.dataChanged = true;
                this.UpdateTargetCollection();
            }
        }

        public void Clear()
        {
            lock (listChangeLock)
            {
                this.list.Clear();
                this.OnDataChanged();
            }
        }

        public void Add(SourceType item)
        {
            lock (listChangeLock)
            {
                this.list.Add(item);
                this.OnDataChanged();
            }
        }

        /// <summary>
        /// List.Remove drops only the first equal item; nothing is marked when the item is absent.
        /// </summary>
        public void Remove(SourceType item)
        {
            lock (listChangeLock)
            {
                if (this.list.Remove(item))
                {
                    this.OnDataChanged();
                }
            }
        }

        public void Sort(IComparer<SourceType> itemComparer)
        {
            lock (listChangeLock)
            {
                this.list.Sort(itemComparer);
                this.OnOrderChanged();
            }
        }

        private void OnDataChanged()
        {
            this.dataChanged = true;
            if (this.NotifyOnChange)
            {
                this.UpdateTargetCollection();
            }
        }

        /// <summary>
        /// A pending content change makes the map stale, so a full rebuild is needed instead of a
        /// plain reorder.
        /// </summary>
        private void OnOrderChanged()
        {
            this.orderChanged = true;

            if (this.NotifyOnChange)
            {
                if (dataChanged)
                {
                    this.UpdateTargetCollection();
                }
                else
                {
                    this.ReorderElements();
                }
            }
        }

        private void UpdateTargetCollection()
        {
            dataChanged = false;
            orderChanged = false;

            List<UIElement> newComponentList = new List<UIElement>();

            this.listToElementMapping.Clear();


            for (int i = 0; i < this.list.Count; i++)
            {
                SourceType item = this.list[i];
                TargetType existingTagetObj = default(TargetType);
                // Reuse is by position. With list [a, b] shown as [A, B], Remove(a) followed by a
                // rebuild passes (b, A) to the converter. Positions past the current child count
                // pass null.
                if (targetCollection.Count > i)
                {
                    existingTagetObj = (TargetType)targetCollection[i];
                }

                TargetType ret = itemConverter.CreateOrUpdateElement(item, existingTagetObj);

                // A null result leaves the item out of both the target and the map.
                if (ret != null)
                {
                    newComponentList.Add(ret);
                    // Dictionary.Add throws on a key already present, so a list holding the same
                    // item twice fails here.
                    this.listToElementMapping.Add(item, ret);
                }
            }

            // Emptying the collection before refilling keeps reused elements from being added a
            // second time.
            targetCollection.Clear();
            foreach (UIElement comp in newComponentList)
            {
                this.targetCollection.Add(comp);
            }
        }

        /// <summary>
        /// Places the mapped element of each list item; an item the converter skipped has no
        /// element and is left out.
        /// </summary>
        private void ReorderElements()
        {
            orderChanged = false;

            targetCollection.Clear();
            foreach (SourceType item in this.list)
            {
                TargetType element;
                if (this.listToElementMapping.TryGetValue(item, out element))
                {
                    this.targetCollection.Add(element);
                }
            }
        }
    }
}
