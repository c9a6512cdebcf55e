/*
 * A base content page that passes its appearing and disappearing events to the bound view model
 * when the BindingContext is an IViewModel. On appearing, it also reports ScreenName to the
 * IAppseeService resolved from DependencyService.
 */
using TELDEVIA.Xamarin.Forms.Mvvm.ViewModels;
using TELDEVIA.Xamarin.Forms.Mvvm.Views;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Navigation
{
    public class NavigationContentPage : ContentPage
    {
        IAppseeService _appseeService;
        /// <summary>
        /// Passed on as is at every appearance, so set it before the page is shown.
        /// </summary>
        public string ScreenName { get; set; }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            var viewModel = BindingContext as IViewModel;
            viewModel?.OnAppearing();
            DependencyService.Get<IAppseeService>().RecordScreenName(ScreenName);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            var viewModel = BindingContext as IViewModel;
            viewModel?.OnDisappearing();
        }
    }
}
