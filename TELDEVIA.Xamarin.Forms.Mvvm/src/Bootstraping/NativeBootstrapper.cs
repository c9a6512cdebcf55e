using TELDEVIA.Xamarin.Forms.Mvvm.ViewModels;
using TELDEVIA.Xamarin.Forms.Mvvm.Views.Abstract;
using Xamarin.Forms;

namespace TELDEVIA.Xamarin.Forms.Mvvm.Bootstraping
{
    /// <summary>
    /// Starts an application: registers its views and shows the default page inside a
    /// NavigationPage, so that Application.Current.MainPage.Navigation can push and pop. The default
    /// page's view model is told it was pushed, as a navigated page's is.
    /// </summary>
    public abstract class NativeBootstrapper
    {
        private readonly Application _application;

        protected NativeBootstrapper(Application application, IResolver resolver)
        {
            _application = application;
            Resolver = resolver;
        }

        protected IResolver Resolver { get; }

        public void Run()
        {
            var viewFactory = Resolver.Resolve<IViewFactory>();
            RegisterViews(viewFactory);
            var page = GetDefaultPage(viewFactory);
            _application.MainPage = new NavigationPage(page);
            (page.BindingContext as IViewModel)?.OnPushed();
        }

        protected abstract void RegisterViews(IViewFactory viewFactory);

        protected abstract Page GetDefaultPage(IViewFactory viewFactory);
    }
}
