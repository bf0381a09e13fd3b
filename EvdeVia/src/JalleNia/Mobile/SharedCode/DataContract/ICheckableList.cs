/*
 * Tracks which items of type T are checked, with per-item and bulk operations.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace JalleNia.Mobile.SharedCode.DataContract
{
    public interface ICheckableList<T>
    {
        void Check(T item);

        void UnCheck(T item);

        bool IsChecked(T item);

        bool Toggle(T item);

        bool HasCheckedItems { get; }

        IEnumerable<T> CheckedItems { get; }

        void UnCheckAll();
    }
}
