using System;
using System.Collections.Generic;
using System.Linq;
using BRIRALIX.Drayage.TallaVio.Mobile;
using BRIRALIX.Drayage.TallaVio.Mobile.DependencyInjection;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PersistentStorage;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Settings;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using TELDEVIA.Xamarin.Forms.Mvvm.Bootstraping;
using TELDEVIA.Xamarin.Forms.Mvvm.ViewModels;
using TELDEVIA.Xamarin.Forms.Mvvm.Views.Abstract;
using Xamarin.Forms;
using Xunit;

namespace TallaVio.Tests
{
    public class PagesTests
    {
        public PagesTests()
        {
            FormsPlatform.Init();
        }

        /// <summary>
        /// Every page that the app's Bootstrapper registers opens: the view factory builds it from
        /// its XAML (or its code-built layout) under the application's resources, with its view
        /// model as binding context. The failure message names each page that does not.
        /// </summary>
        [Fact]
        public void EveryRegisteredPageIsCreatedWithItsViewModelBound()
        {
            var resolver = new ConstructingResolver();
            var registrations = new RecordingViewFactory(new GenericViewFactory(resolver));

            var failures = FormsPlatform.InvokeOnMainThread(() =>
            {
                // The App loads App.xaml, whose resources the pages name.
                var app = new App(resolver);
                new Registrations(app, resolver).RegisterInto(registrations);

                var failed = new List<string>();
                foreach (var registration in registrations.Created)
                {
                    try
                    {
                        var (page, viewModel) = registration.Create();
                        Assert.IsType(registration.ViewType, page);
                        Assert.IsType(registration.ViewModelType, viewModel);
                        Assert.Same(viewModel, page.BindingContext);
                    }
                    catch (Exception e)
                    {
                        failed.Add($"{registration.ViewType.FullName}: {e.GetBaseException().GetType().Name}: {e.GetBaseException().Message}");
                    }
                }
                return failed;
            });

            Assert.NotEmpty(registrations.Created);
            Assert.True(failures.Count == 0, "Pages that fail to open:\n" + string.Join("\n", failures));
        }

        /// <summary>
        /// The app's own Bootstrapper, asked for nothing but its view registrations.
        /// </summary>
        private sealed class Registrations : Bootstrapper
        {
            public Registrations(Application application, IResolver resolver) : base(application, resolver)
            {
            }

            public void RegisterInto(IViewFactory viewFactory) => RegisterViews(viewFactory);
        }

        /// <summary>
        /// Passes each registration on to the real view factory, and keeps a way to build that page
        /// through it.
        /// </summary>
        private sealed class RecordingViewFactory : IViewFactory
        {
            private readonly GenericViewFactory _factory;

            public RecordingViewFactory(GenericViewFactory factory)
            {
                _factory = factory;
            }

            public List<Registration> Created { get; } = new List<Registration>();

            public void Register<TViewModel, TView>() where TViewModel : class, IViewModel where TView : Page
            {
                _factory.Register<TViewModel, TView>();
                Created.Add(new Registration(typeof(TViewModel), typeof(TView), () =>
                {
                    var page = _factory.Resolve<TViewModel>(out var viewModel);
                    return (page, viewModel);
                }));
            }

            public Page Resolve<TViewModel>(Action<TViewModel> setStateAction = null) where TViewModel : class, IViewModel =>
                _factory.Resolve<TViewModel>(setStateAction);

            public Page Resolve<TViewModel>(out TViewModel viewModel, Action<TViewModel> setStateAction = null) where TViewModel : class, IViewModel =>
                _factory.Resolve<TViewModel>(out viewModel, setStateAction);

            public Page Resolve<TViewModel>(TViewModel viewModel) where TViewModel : class, IViewModel =>
                _factory.Resolve<TViewModel>(viewModel);
        }

        private sealed class Registration
        {
            public Registration(Type viewModelType, Type viewType, Func<(Page, object)> create)
            {
                ViewModelType = viewModelType;
                ViewType = viewType;
                Create = create;
            }

            public Type ViewModelType { get; }

            public Type ViewType { get; }

            public Func<(Page, object)> Create { get; }
        }

        /// <summary>
        /// Builds pages and view models by their widest public constructor. A view model is given
        /// the real services it reads while its page opens (local storage, the user record, the
        /// settings); the others are left null, since opening a page calls none of them.
        /// </summary>
        private sealed class ConstructingResolver : IResolver
        {
            private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

            public ConstructingResolver()
            {
                var storage = new PersistentStorageManager();
                _services[typeof(IPersistentStorageManager)] = storage;
                _services[typeof(IConfigurationManager)] = InstanceConfigurationManager.Current;
                _services[typeof(IUserRepository)] = new UserRepository(new AndroidPlatformFactory());
                _services[typeof(LocalizationConfig)] = new LocalizationConfig(storage);
            }

            public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

            public IEnumerable<T> ResolveAll<T>() where T : class => Enumerable.Empty<T>();

            public object Resolve(Type type)
            {
                if (_services.TryGetValue(type, out var service))
                {
                    return service;
                }
                if (type.IsInterface || type.IsAbstract)
                {
                    return null;
                }
                var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
                var arguments = constructor.GetParameters()
                    .Select(p => _services.TryGetValue(p.ParameterType, out var argument) ? argument
                        : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null)
                    .ToArray();
                return constructor.Invoke(arguments);
            }
        }
    }
}
