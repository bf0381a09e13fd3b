/*
 * Combines an ActionBarSherlock action-mode callback with the checkable list it acts on.
 */
using Com.Actionbarsherlock.View;
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia
{
    public interface IHasActionMode<T> : ActionMode.ICallback
    {
        ICheckableList<T> CheckableList { get; }
    }
}
