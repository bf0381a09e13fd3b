/*
 * Row-binding contracts for list adapters: an untyped base that binds an object and a typed
 * variant that adds a BindViewData overload for T.
 */
using Android.Util;
using Com.Haarman.Listviewanimations.Itemmanipulation.Dragdrop;
using Android.Content;
using Android.Database;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using System;
using Com.Emilsjolander.Components.Stickylistheaders;
using Com.Haarman.Listviewanimations.Swinginadapters;
using Com.Haarman.Listviewanimations.Swinginadapters.Prepared;
using JalleNia.Mobile.SharedCode.DataAccessLayer;
using JalleNia.Mobile.SharedCode.DataContract;
using JalleNia.Mobile.SharedCode.ServiceContract;
using EvdeVia.Utils;
using JalleNia.Mobile.SharedCode;
using Object = Java.Lang.Object;
using Debug = System.Diagnostics.Debug;
using EvdeVia.Views;
using EvdeVia.Adapters.Data;

namespace EvdeVia.Adapters
{
    /// <summary>
    /// View holder pattern: InitViewHolder finds child views once per row view, BindViewData fills
    /// them for each item.
    /// </summary>
    public interface IViewHolder
    {
        void InitViewHolder(View view);
        void BindViewData(object data);
    }

    /// <summary>
    /// T is contravariant, so a holder declared for a base type can be used where a holder for a
    /// derived type is expected.
    /// </summary>
    public interface IViewHolder<in T> : IViewHolder
    {
        /// <summary>
        /// This overload sits beside the inherited object version, so an implementer must provide
        /// both methods.
        /// </summary>
        void BindViewData(T data);

    }

    
}
