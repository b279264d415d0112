namespace Belrador.Common.Modules.Navigation.Builder
{
    /// <summary>
    /// Builds the navigation of a program in the order its parts need each other: processes,
    /// view models, the top bar, the left bar map and view model, the tabs, then Finish.
    /// </summary>
    public abstract class NavigationBuilderBase
    {
        public void Build()
        {
            BuildProcessMap();
            BuildViewModelMap();
            BuildTopNavBarViewModel();
            BuildLeftNavBarMap();
            BuildLeftNavBarViewModel();
            BuildTabControlViewModel();
            Finish();
        }

        protected abstract void BuildProcessMap();

        protected abstract void BuildViewModelMap();

        protected abstract void BuildTopNavBarViewModel();

        protected abstract void BuildLeftNavBarMap();

        protected abstract void BuildLeftNavBarViewModel();

        protected abstract void BuildTabControlViewModel();

        protected abstract void Finish();
    }
}
