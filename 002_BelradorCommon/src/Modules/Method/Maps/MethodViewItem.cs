namespace Belrador.Common.Modules.Method.Maps
{
    /// <summary>
    /// One page of a method editor: its view, button text, title, and whether it opens first.
    /// </summary>
    public class MethodViewItem<TView>
    {
        internal MethodViewItem(TView view, string text, string title, bool isDefault)
        {
            View = view;
            Text = text;
            Title = title;
            IsDefault = isDefault;
        }

        public TView View { get; }

        public string Text { get; }

        public string Title { get; }

        public bool IsDefault { get; }
    }
}
