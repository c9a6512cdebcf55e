/*
 * Implements INavigator. It resolves a page and its view model through IViewFactory, then pushes
 * or pops them on the navigation of the application's current main page, or on the
 * Rg.Plugins.Popup stack. The push methods call OnPushed only after the page is on the stack.
 * PopAsync and PopModalAsync call OnPopped after the page leaves it. The clearing and removal
 * methods tear down a removed page unless it is an IPersistentView: they clear its behaviors,
 * dispose a disposable binding context, null its content and binding context, and force a
 * collection. PopAsync tears down whatever it pops, and PopModalAsync does no teardown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using TELDEVIA.Xamarin.Forms.Mvvm.ViewModels;
using TELDEVIA.Xamarin.Forms.Mvvm.Views.Abstract;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Navigation
{
    public class Navigator : INavigator
    {
        /// <summary>
        /// Builds a page together with its view model; every push method goes through it.
        /// </summary>
        readonly IViewFactory _viewFactory;

        public Navigator(IViewFactory viewFactory)
        {
            _viewFactory = viewFactory;
        }

        /// <summary>
        /// Read afresh on each use, so every call acts on whatever Application.Current.MainPage is
        /// at that moment.
        /// </summary>
        INavigation Navigation => Application.Current.MainPage.Navigation;

        /// <summary>
        /// Removes every page below the current top page: a stack of A, B, C leaves only C.
        /// </summary>
        public void ClearNavigationStack()
        {
            // Any exception, for example from RemovePage, is discarded. Pages removed before it
            // stay removed, later pages stay on the stack, and the collection is skipped.
            try
            {
                // Copied to a list first, because RemovePage changes NavigationStack while the
                // loop is still indexing it.
                var pagesStack = Navigation.NavigationStack.ToList();
                // Stops before the last index so the page on screen stays; the root at index 0 is
                // removed as well.
                for (var i = 0; i < pagesStack.Count - 1; i++)
                {
                    var page = pagesStack[i];
                    Navigation.RemovePage(page);
                    // Persistent views leave the stack but keep their content, behaviors and
                    // binding context intact.
                    if (page is IPersistentView)
                        continue;
                    // Teardown drops the removed page's references to its view model and view
                    // tree, so the forced collection below can reclaim both.
                    page.Behaviors?.Clear();
                    (page.BindingContext as IDisposable)?.Dispose();
                    var contentPage = page as ContentPage;
                    if (contentPage != null)
                        contentPage.Content = null;
                    page.BindingContext = null;
                }
                // Requests a forced collection of every generation; passing false lets it run in
                // the background where possible.
                GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Like ClearNavigationStack, but starts at index 1 and so keeps both the root and the top
        /// page. A, B, C, D leaves A and D; with two pages or fewer, nothing is removed.
        /// </summary>
        public void ClearNavigationStackToRoot()
        {
            try
            {
                var pagesStack = Navigation.NavigationStack.ToList();
                for (var i = 1; i < pagesStack.Count - 1; i++)
                {
                    var page = pagesStack[i];
                    Navigation.RemovePage(page);
                    if (page is IPersistentView)
                        continue;
                    page.Behaviors?.Clear();
                    (page.BindingContext as IDisposable)?.Dispose();
                    var contentPage = page as ContentPage;
                    if (contentPage != null)
                        contentPage.Content = null;
                    page.BindingContext = null;
                }
                GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs the same loop over indexes 1 to Count − 2, with the same persistent-view skip and
        /// teardown.
        /// </summary>
        public void ClearNavigationStackToRoot(bool removePersistentPages)
        {
            try
            {
                var pagesStack = Navigation.NavigationStack.ToList();
                for (var i = 1; i < pagesStack.Count - 1; i++)
                {
                    var page = pagesStack[i];
                    Navigation.RemovePage(page);
                    if (page is IPersistentView)
                        continue;
                    page.Behaviors?.Clear();
                    (page.BindingContext as IDisposable)?.Dispose();
                    var contentPage = page as ContentPage;
                    if (contentPage != null)
                        contentPage.Content = null;
                    page.BindingContext = null;
                }
                GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Pops the top page unless it is the only one. Because it is async void, code after the
        /// call runs before the pop finishes, and an exception is not returned to the caller.
        /// </summary>
        public async void RemoveLastPageFromStack()
        {
            var indexOfLastPage = Navigation.NavigationStack.Count - 1;

            // With zero or one page the index is -1 or 0, so nothing is popped and the root is
            // never removed here.
            if (indexOfLastPage < 1) return;

            // Captured before PopAsync because this index no longer exists afterwards, and the
            // reference is needed for teardown.
            var previousPage = Navigation.NavigationStack[indexOfLastPage];

            if (previousPage is IPersistentView)
            {
                await Navigation.PopAsync();
            }
            else
            {
                // Pops first, then tears down, so the page is off the stack before its content and
                // binding context are cleared.
                await Navigation.PopAsync();
                previousPage.Behaviors?.Clear();
                (previousPage.BindingContext as IDisposable)?.Dispose();
                var contentPage = previousPage as ContentPage;
                if (contentPage != null)
                    contentPage.Content = null;
                previousPage.BindingContext = null;
                // The collection runs only in this teardown branch.
                GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, false);
            }
        }

        /// <summary>
        /// Pops up to two pages from the top. Like RemoveLastPageFromStack it is async void, so it
        /// cannot be awaited.
        /// </summary>
        public async void RemoveUptoSecondLastPageFromStack()
        {
            var indexOfLastPage = Navigation.NavigationStack.Count - 1;

            if (indexOfLastPage < 0) return;

            // With four pages, indexOfLastPage is 3 and the loop visits 3 and 2. With two pages, i
            // > 0 stops it after index 1, so only one page is popped; with one page the loop does
            // not run.
            int pagesToBeRemoved = 2;

            // Reads the top two pages and pops them, never the root page.
            for (int i = indexOfLastPage; i > indexOfLastPage - pagesToBeRemoved && i > 0; i--)
            {
                // Each pass reads index i after the previous pop, which is again the top page, so
                // the teardown below applies to the page just popped.
                var previousPage = Navigation.NavigationStack[i];
                if (previousPage is IPersistentView)
                {
                    await Navigation.PopAsync();
                }
                else
                {
                    await Navigation.PopAsync();
                    previousPage.Behaviors?.Clear();
                    (previousPage.BindingContext as IDisposable)?.Dispose();
                    var contentPage = previousPage as ContentPage;
                    if (contentPage != null)
                        contentPage.Content = null;
                    previousPage.BindingContext = null;
                }
            }
            // Runs once after the loop, even when nothing was popped.
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, false);
        }

        /// <summary>
        /// Pops the top page and lets its view model react through OnPopped. It then tears the page
        /// down, even an IPersistentView, and returns the view model, now detached from the page.
        /// </summary>
        public async Task<IViewModel> PopAsync()
        {
            var page = await Navigation.PopAsync();
            var viewModel = page.BindingContext as IViewModel;
            if (viewModel != null)
                viewModel.OnPopped();


            page.Behaviors?.Clear();
            (page.BindingContext as IDisposable)?.Dispose();
            var contentPage = page as ContentPage;
            if (contentPage != null)
                contentPage.Content = null;
            page.BindingContext = null;
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, false);
            return viewModel;
        }

        /// <summary>
        /// Pops the top modal page and calls OnPopped on its view model. The page is not torn down,
        /// and null is returned when its binding context is not an IViewModel.
        /// </summary>
        public async Task<IViewModel> PopModalAsync()
        {
            var page = (await Navigation.PopModalAsync()).BindingContext as IViewModel;
            page?.OnPopped();
            return page;
        }

        /// <summary>
        /// Removes the middle pages with teardown first, so Navigation.PopToRootAsync only has the
        /// top page above the root; that top page is popped without teardown.
        /// </summary>
        public async Task PopToRootAsync()
        {
            ClearNavigationStackToRoot();
            await Navigation.PopToRootAsync();
        }

        /// <summary>
        /// Asks the factory for a page and view model of type TViewModel, passing setStateAction on
        /// to it. It then pushes the page and calls OnPushed once the push completes.
        /// </summary>
        public async Task<TViewModel> PushAsync<TViewModel>(Action<TViewModel> setStateAction = null)
            where TViewModel : class, IViewModel
        {
            TViewModel viewModel;
            var view = _viewFactory.Resolve(out viewModel, setStateAction);
            // A page that already has a parent is not pushed again; the caller gets null instead
            // of the view model.
            if (view.Parent != null)
                return null;
            await Navigation.PushAsync(view);
            if (viewModel != null)
                viewModel.OnPushed();
            return viewModel;
        }

        /// <summary>
        /// Same as above, but the factory builds the page around the given view model, and that
        /// same instance is returned.
        /// </summary>
        public async Task<TViewModel> PushAsync<TViewModel>(TViewModel viewModel) where TViewModel : class, IViewModel
        {
            var view = _viewFactory.Resolve(viewModel);
            if (view.Parent != null)
                return null;
            await Navigation.PushAsync(view);
            if (viewModel != null)
                viewModel.OnPushed();
            return viewModel;
        }

        /// <summary>
        /// Like PushAsync but without the Parent check, so the resolved page is pushed even when it
        /// is already attached.
        /// </summary>
        public async Task<TViewModel> PushNotificationAsync<TViewModel>(Action<TViewModel> setStateAction = null)
           where TViewModel : class, IViewModel
        {
            var navigationPageStack = Application.Current.MainPage.Navigation.NavigationStack.ToList();
            TViewModel viewModel;
            var view = _viewFactory.Resolve(out viewModel, setStateAction);
            await Navigation.PushAsync(view);
            if (viewModel != null)
                viewModel.OnPushed();
            return viewModel;
        }

        /// <summary>
        /// The instance overload, also without the Parent check.
        /// </summary>
        public async Task<TViewModel> PushNotificationAsync<TViewModel>(TViewModel viewModel) where TViewModel : class, IViewModel
        {
            var view = _viewFactory.Resolve(viewModel);
            await Navigation.PushAsync(view);
            if (viewModel != null)
                viewModel.OnPushed();
            return viewModel;
        }

        /// <summary>
        /// Modal counterparts of the PushAsync overloads: the same Parent check applies, the page
        /// is pushed with PushModalAsync, and it is removed later through PopModalAsync.
        /// </summary>
        public async Task<TViewModel> PushModalAsync<TViewModel>(Action<TViewModel> setStateAction = null)
            where TViewModel : class, IViewModel
        {
            TViewModel viewModel;
            var view = _viewFactory.Resolve(out viewModel, setStateAction);
            if (view.Parent != null)
                return null;
            await Navigation.PushModalAsync(view);
            if (viewModel != null)
                viewModel.OnPushed();
            return viewModel;
        }

        public async Task<TViewModel> PushModalAsync<TViewModel>(TViewModel viewModel) where TViewModel : class, IViewModel
        {
            var view = _viewFactory.Resolve(viewModel);
            if (view.Parent != null)
                return null;
            await Navigation.PushModalAsync(view);
            if (viewModel != null)
                viewModel.OnPushed();
            return viewModel;
        }

        /// <summary>
        /// Returns no view model; if the page is already attached, it returns without pushing.
        /// </summary>
        public async Task PushAsync<TViewModel, TParam>(TParam param)
            where TViewModel : class, IViewModel
        {
            TViewModel viewModel;
            // This path applies no state action: no view model member takes the parameter.
            var view = _viewFactory.Resolve(out viewModel);
            if (view.Parent != null)
                return;
            await Navigation.PushAsync(view);
            if (viewModel != null)
                viewModel.OnPushed();
        }

        /// <summary>
        /// Pushes onto the popup stack. The resolved page must derive from PopupPage, or the cast
        /// throws InvalidCastException.
        /// </summary>
        public async Task<TViewModel> PushPopUpAsync<TViewModel>(Action<TViewModel> setStateAction = null) where TViewModel : class, IViewModel
        {
            TViewModel viewModel;
            var view = _viewFactory.Resolve(out viewModel, setStateAction);
            if (view.Parent != null)
                return null;
            await PopupNavigation.PushAsync((PopupPage)view);
            if (viewModel != null)
                viewModel.OnPushed();
            return viewModel;
        }

        /// <summary>
        /// Pops the top popup only when it is an IPersistentView; any other popup on top stays. An
        /// empty stack returns at once, and because it is async void, callers cannot await it.
        /// </summary>
        public async void PopPopUpPageAsync()
        {
            var indexOfLastPage = PopupNavigation.PopupStack.Count - 1;

            if (indexOfLastPage < 0) return;

            var previousPage = PopupNavigation.PopupStack[indexOfLastPage];

            if (previousPage is IPersistentView)
            {
                await PopupNavigation.PopAsync();
            }
        }
    }
}
