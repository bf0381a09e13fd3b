/*
 * Keeps a list of checked items. Toggle flips one item's state and returns true when the item ends
 * up checked, and UnCheckAll clears every item.
 */
using System.Collections.Generic;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class BaseCheckableList<T> : ICheckableList<T>
    {
        private readonly List<T> checkedItems = new List<T>();

        public IEnumerable<T> CheckedItems
        {
            get { return checkedItems; }
        }

        public bool HasCheckedItems
        {
            get { return checkedItems.Count > 0; }
        }

        public void Check(T item)
        {
            // There is no duplicate check: checking an item twice stores it twice, and a single
            // UnCheck removes only one copy.
            checkedItems.Add(item);
        }

        public void UnCheck(T item)
        {
            checkedItems.Remove(item);
        }

        public bool IsChecked(T item)
        {
            // Matches items by their default equality through List.Contains.
            return checkedItems.Contains(item);
        }

        public bool Toggle(T item)
        {
            if (IsChecked(item))
            {
                UnCheck(item);
                return false;
            }
            else
            {
                Check(item);
                return true;
            }
        }

        public void UnCheckAll()
        {
            checkedItems.Clear();
        }
    }
}
