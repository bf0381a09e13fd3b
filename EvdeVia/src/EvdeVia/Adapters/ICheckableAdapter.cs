/*
 * Check-state contract for list adapters, keyed by long item ids as Android adapters use.
 */
using System.Collections.Generic;

namespace EvdeVia.Adapters
{
    public interface ICheckableAdapter
    {
        bool HasCheckedItems { get; }

        IEnumerable<long> CheckedIds { get; }

        void SetChecked(long itemId, bool isChecked);

        void UncheckAll();
    }
}
