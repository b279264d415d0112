/*
 * Tracks which method type, and which page of it, the method editor shows. The constructor selects
 * the first method type of the map. A DefaultMethodChangedEvent for this model switches the type
 * by file extension, and NavigateToViewEvent switches the page only within the selected type.
 * SelectedViewModel is computed from the map, so every type change raises it by hand.
 */
using System;
using System.Linq;
using Belrador.Common.Modules.Method.Maps;
using Belrador.Common.Modules.Method.Models;
using Belrador.Common.Modules.Navigation;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.Common.Modules.Method.ViewModels
{
    /// <summary>
    /// The method editor: it edits the default method type of its program (model), on the page
    /// last navigated to; a new default method opens on its default page.
    /// </summary>
    public abstract class MethodViewModelBase<TMethod, TView> : BelradorViewModelBase, IDisposable
    {
        #region Fields
        private TMethod _SelectedMethodType;
        private TView _SelectedView;
        private bool _Disposed;
        #endregion

        #region Constructors
        protected MethodViewModelBase(IEventAggregator eventAggregator, MethodMapBase<TMethod, TView> methodMap, string folder, string model)
            : base(eventAggregator)
        {
            MethodMap = methodMap;
            Folder = folder;
            Model = model;
            // Runs after MethodMap is set, since SelectMethodType reads the page map through it.
            // An empty map selects default(TMethod).
            SelectMethodType(methodMap.Keys.FirstOrDefault());

            // Strong subscriptions on the publisher's thread, removed only in Dispose.
            EventAggregator?.GetEvent<DefaultMethodChangedEvent>().Subscribe(OnDefaultMethodChanged, true);
            EventAggregator?.GetEvent<NavigateToViewEvent<TView>>().Subscribe(OnNavigateToView, true);
        }
        #endregion

        #region Properties
        public MethodMapBase<TMethod, TView> MethodMap { get; }

        /// <summary>
        /// Page map of each method type, taken from MethodMap.
        /// </summary>
        public MethodViewItemMap<TMethod, TView> MethodViewItemMap => MethodMap.MethodViewItemMap;

        /// <summary>
        /// The folder of the method files.
        /// </summary>
        public string Folder { get; }

        public string Model { get; }

        public TMethod SelectedMethodType
        {
            get { return _SelectedMethodType; }
            private set { SetProperty(ref _SelectedMethodType, value); }
        }

        public TView SelectedView
        {
            get { return _SelectedView; }
            private set { SetProperty(ref _SelectedView, value); }
        }

        /// <summary>
        /// The editor view model of the selected method type.
        /// </summary>
        public object SelectedViewModel => MethodMap.ContainsKey(SelectedMethodType) ? MethodMap[SelectedMethodType] : null;
        #endregion

        #region Methods
        public void Refresh()
        {
            // Re-raises the selection so bindings read it again without any value changing.
            RaisePropertyChanged(nameof(SelectedMethodType));
            RaisePropertyChanged(nameof(SelectedView));
            RaisePropertyChanged(nameof(SelectedViewModel));
        }

        private void SelectMethodType(TMethod methodType)
        {
            SelectedMethodType = methodType;
            if (MethodViewItemMap.ContainsKey(methodType))
            {
                // With pages A and B and B marked default, the type opens on B. With no default it
                // opens on the first page, and with no pages SelectedView keeps the previous page.
                MethodViewItem<TView> page = MethodViewItemMap[methodType].Values.FirstOrDefault(q => q.IsDefault)
                    ?? MethodViewItemMap[methodType].Values.FirstOrDefault();
                if (page != null)
                    SelectedView = page.View;
            }
            RaisePropertyChanged(nameof(SelectedViewModel));
        }

        private void OnDefaultMethodChanged(DefaultMethodChangedEventArgs e)
        {
            if (e.Model != Model)
                return;

            // An extension that no view map has is ignored, leaving the selection as it was.
            MethodItemViewMapBase<TMethod, TView> viewMap = MethodViewItemMap.Values.FirstOrDefault(q => q.Extension == e.Extension);
            if (viewMap != null)
                SelectMethodType(viewMap.MethodType);
        }

        private void OnNavigateToView(TView view)
        {
            // A page that does not belong to the selected method type is ignored, so the selection
            // never points to a page of another type.
            if (MethodViewItemMap.ContainsKey(SelectedMethodType) && MethodViewItemMap[SelectedMethodType].ContainsKey(view))
                SelectedView = view;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Later calls return at once, and unsubscribing happens only for Dispose(true).
            if (_Disposed)
                return;

            if (disposing)
            {
                EventAggregator?.GetEvent<DefaultMethodChangedEvent>().Unsubscribe(OnDefaultMethodChanged);
                EventAggregator?.GetEvent<NavigateToViewEvent<TView>>().Unsubscribe(OnNavigateToView);
            }
            _Disposed = true;
        }
        #endregion
    }
}
