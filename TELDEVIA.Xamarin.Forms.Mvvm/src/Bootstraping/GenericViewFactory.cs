/*
 * Register must run for a view model type before any Resolve for it. Resolve gets the view model
 * first, runs the optional setup action on it, and only then builds the page, so state set in that
 * action is already in place when the page receives its binding context.
 */
using System;
using System.Collections.Generic;
using TELDEVIA.Xamarin.Forms.Mvvm.ViewModels;
using TELDEVIA.Xamarin.Forms.Mvvm.Views.Abstract;
using Xamarin.Forms;

namespace TELDEVIA.Xamarin.Forms.Mvvm.Bootstraping
{
    /// <summary>
    /// Builds a page for a view model type: both come from the resolver, and the view model becomes
    /// the page's binding context.
    /// </summary>
    public class GenericViewFactory : IViewFactory
    {
        private readonly IResolver _resolver;
        private readonly Dictionary<Type, Type> _views = new Dictionary<Type, Type>();

        public GenericViewFactory(IResolver resolver)
        {
            _resolver = resolver;
        }

        public void Register<TViewModel, TView>()
            where TViewModel : class, IViewModel
            where TView : Page
        {
            // Uses the indexer rather than Add, so registering the same view model type twice
            // keeps the last page type and does not throw.
            _views[typeof(TViewModel)] = typeof(TView);
        }

        public Page Resolve<TViewModel>(Action<TViewModel> setStateAction = null) where TViewModel : class, IViewModel
        {
            // The resolved view model is discarded; only the page is returned.
            return Resolve(out TViewModel _, setStateAction);
        }

        public Page Resolve<TViewModel>(out TViewModel viewModel, Action<TViewModel> setStateAction = null)
            where TViewModel : class, IViewModel
        {
            viewModel = _resolver.Resolve<TViewModel>();
            setStateAction?.Invoke(viewModel);
            return Resolve(viewModel);
        }

        public Page Resolve<TViewModel>(TViewModel viewModel) where TViewModel : class, IViewModel
        {
            // The lookup uses the static type argument. A view model passed under a base type
            // therefore finds the base type's registration, not the one for its runtime type.
            if (!_views.TryGetValue(typeof(TViewModel), out var viewType))
                throw new InvalidOperationException($"No view is registered for {typeof(TViewModel).FullName}.");
            // The cast throws InvalidCastException if the resolver returns an object that is not a
            // Page.
            var view = (Page)_resolver.Resolve(viewType);
            view.BindingContext = viewModel;
            return view;
        }
    }
}
