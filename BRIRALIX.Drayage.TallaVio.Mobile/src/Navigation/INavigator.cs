/*
 * Declares the navigation contract that Navigator implements: pushing a page resolved for a view
 * model type or instance onto the normal, modal or popup stack, popping it, and pruning pages from
 * the stack.
 */
using System;
using System.Threading.Tasks;
using TELDEVIA.Xamarin.Forms.Mvvm.ViewModels;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Navigation
{
    public interface INavigator
    {
        /// <summary>
        /// Pushes the async.
        /// </summary>
        /// <returns>The async.</returns>
        /// <param name="setStateAction">Set state action.</param>
        /// <typeparam name="TViewModel">The 1st type parameter.</typeparam>
        Task<TViewModel> PushAsync<TViewModel>(Action<TViewModel> setStateAction = null) where TViewModel : class, IViewModel;

        /// <summary>
        /// In Navigator, this returns null instead of the view model when the resolved page already
        /// has a parent.
        /// </summary>
        Task<TViewModel> PushAsync<TViewModel>(TViewModel viewModel) where TViewModel : class, IViewModel;

        /// <summary>
        /// In Navigator, these push like PushAsync but skip the already-parented check.
        /// </summary>
        Task<TViewModel> PushNotificationAsync<TViewModel>(Action<TViewModel> setStateAction = null) where TViewModel : class, IViewModel;
        Task<TViewModel> PushNotificationAsync<TViewModel>(TViewModel viewModel) where TViewModel : class, IViewModel;

        /// <summary>
        /// Pops the async.
        /// </summary>
        /// <returns>The async.</returns>
        Task<IViewModel> PopAsync();

        /// <summary>
        /// Removes every page except the top one; ClearNavigationStackToRoot keeps the root as
        /// well.
        /// </summary>
        void ClearNavigationStack();

        Task<TViewModel> PushModalAsync<TViewModel>(Action<TViewModel> setStateAction = null) where TViewModel : class, IViewModel;

        Task<TViewModel> PushModalAsync<TViewModel>(TViewModel viewModel) where TViewModel : class, IViewModel;

        /// <summary>
        /// Pops the modal async.
        /// </summary>
        /// <returns>The modal async.</returns>
        Task<IViewModel> PopModalAsync();

        /// <summary>
        /// Returns only a Task, so the caller gets no view model back.
        /// </summary>
        Task PushAsync<TViewModel, TParam>(TParam param) where TViewModel : class, IViewModel;

        Task PopToRootAsync();

        Task<TViewModel> PushPopUpAsync<TViewModel>(Action<TViewModel> setStateAction = null) where TViewModel : class, IViewModel;

        /// <summary>
        /// Returns void, so the caller cannot await the pop.
        /// </summary>
        void PopPopUpPageAsync();

        void ClearNavigationStackToRoot();

        void ClearNavigationStackToRoot(bool removePersistentPages);

        /// <summary>
        /// Also void: in Navigator, the pop is still running when the call returns.
        /// </summary>
        void RemoveLastPageFromStack();

        void RemoveUptoSecondLastPageFromStack();
    }
}
