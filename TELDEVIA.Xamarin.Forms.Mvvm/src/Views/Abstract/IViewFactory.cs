using System;
using TELDEVIA.Xamarin.Forms.Mvvm.ViewModels;
using Xamarin.Forms;

namespace TELDEVIA.Xamarin.Forms.Mvvm.Views.Abstract
{
    /// <summary>
    /// Pairs view models with pages and builds the page bound to a view model.
    /// </summary>
    public interface IViewFactory
    {
        void Register<TViewModel, TView>()
            where TViewModel : class, IViewModel
            where TView : Page;

        Page Resolve<TViewModel>(Action<TViewModel> setStateAction = null) where TViewModel : class, IViewModel;

        Page Resolve<TViewModel>(out TViewModel viewModel, Action<TViewModel> setStateAction = null)
            where TViewModel : class, IViewModel;

        Page Resolve<TViewModel>(TViewModel viewModel) where TViewModel : class, IViewModel;
    }
}
