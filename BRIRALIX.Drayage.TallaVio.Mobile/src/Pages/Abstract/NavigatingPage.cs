/*
 * Page base that passes appear and disappear events to a ViewModelBase binding context and records
 * and logs ScreenName on each appearance.
 */
using TELDEVIA.Xamarin.Forms.Mvvm.ViewModels;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract
{
    public abstract class NavigatingPage : ContentPage
    {
        private IAppseeService _appseeService;

        public string ScreenName { get; set; }

        public NavigatingPage() : base()
        {
            _appseeService = DependencyService.Get<IAppseeService>();
        }

        protected override void OnAppearing()
        {
            // With any other binding context, the as-cast gives null and the view model call is
            // skipped.
            var viewModel = BindingContext as ViewModelBase;
            viewModel?.OnAppearing();
            _appseeService.RecordScreenName(ScreenName);

            Infrastructure.Infrastructure.Logger.Current.LogInfo(ScreenName);
        }

        protected override void OnDisappearing()
        {
            var viewModel = BindingContext as ViewModelBase;
            viewModel?.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the hardware back press as handled, so it does not pop this
            // page.
            return true;
        }
    }
}
