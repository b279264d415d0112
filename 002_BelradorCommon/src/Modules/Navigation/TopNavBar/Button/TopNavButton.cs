using System;
using Belrador.Common.Modules.Navigation.TopNavBar.Enums;
using Prism.Mvvm;

namespace Belrador.Common.Modules.Navigation.TopNavBar.Button
{
    /// <summary>
    /// A button of the top navigation bar. Its UniqueId names the left navigation section it
    /// opens; a button with a view also shows that view.
    /// </summary>
    public class TopNavButton<TView> : BindableBase
    {
        private bool _IsSelected;

        internal TopNavButton(TopNavButtonType type, bool hasView, TView view, string text, string image, bool isDefaultSelected, bool isAlignedRight)
        {
            UniqueId = Guid.NewGuid();
            Type = type;
            HasView = hasView;
            View = view;
            Text = text;
            Image = image;
            IsDefaultSelected = isDefaultSelected;
            IsAlignedRight = isAlignedRight;
        }

        public Guid UniqueId { get; }

        public TopNavButtonType Type { get; }

        public bool HasView { get; }

        public TView View { get; }

        public string Text { get; }

        public string Image { get; }

        public bool IsDefaultSelected { get; }

        public bool IsAlignedRight { get; }

        public bool IsSelected
        {
            get { return _IsSelected; }
            set { SetProperty(ref _IsSelected, value); }
        }
    }
}
