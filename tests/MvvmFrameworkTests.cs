/*
 * Exercises the MVVM framework without a device. A bootstrapper runs with a dictionary-backed
 * resolver, and the test checks the page it shows, the view model bound to it and the init action.
 * TestViewModel exposes the protected CreateCommand and StartLoading and records what reaches
 * OnCommandError, so the tests can check how commands route exceptions and how IsLoading rises and
 * falls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid;
using TELDEVIA.Xamarin.Forms.Mvvm.Bootstraping;
using TELDEVIA.Xamarin.Forms.Mvvm.ViewModels;
using TELDEVIA.Xamarin.Forms.Mvvm.Views.Abstract;
using Xamarin.Forms;
using Xunit;

namespace TallaVio.Tests
{
    public class MvvmFrameworkTests
    {
        public MvvmFrameworkTests()
        {
            FormsPlatform.Init();
        }

        [Fact]
        public void Run_ShowsDefaultPageInNavigationPageWithViewModelBound()
        {
            // Registering this instance makes the view factory bind this exact view model, which
            // is what Assert.Same checks.
            var resolver = new TestResolver();
            var viewModel = new TestViewModel();
            resolver.Instances[typeof(TestViewModel)] = viewModel;
            var application = new Application();

            // Run must put the default page inside a NavigationPage, bind the view model and run
            // the init action that sets State.
            new TestBootstrapper(application, resolver).Run();

            var navigationPage = Assert.IsType<NavigationPage>(application.MainPage);
            var page = Assert.IsType<TestPage>(navigationPage.CurrentPage);
            Assert.Same(viewModel, page.BindingContext);
            Assert.Equal("default", viewModel.State);
        }

        [Fact]
        public void CreateCommand_RoutesThrownExceptionToOnCommandError()
        {
            var viewModel = new TestViewModel();
            var error = new InvalidOperationException("sync");

            // A synchronous throw reaches OnCommandError as the same exception object; Execute
            // itself does not throw.
            viewModel.Command(() => throw error).Execute(null);

            Assert.Same(error, Assert.Single(viewModel.Errors));
        }

        [Fact]
        public async Task CreateCommand_RoutesAsyncExceptionToOnCommandError()
        {
            var viewModel = new TestViewModel();
            var error = new InvalidOperationException("async");

            // Task.Yield makes the throw happen after Execute has returned, so the error arrives
            // later and is awaited through FirstError with a 5-second limit.
            viewModel.Command(async () => { await Task.Yield(); throw error; }).Execute(null);

            Assert.Same(error, await viewModel.FirstError.Task.WaitAsync(TimeSpan.FromSeconds(5)));
        }

        [Fact]
        public void StartLoading_SetsIsLoadingUntilDisposed()
        {
            var viewModel = new TestViewModel();
            var changed = new List<string>();
            viewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Starting the load raises one IsLoading change; disposing the handle raises the
            // second and clears the flag.
            using (viewModel.Load("Loading"))
            {
                Assert.True(viewModel.IsLoading);
                Assert.Equal(new[] { nameof(ViewModelBase.IsLoading) }, changed);
            }

            Assert.False(viewModel.IsLoading);
            Assert.Equal(new[] { nameof(ViewModelBase.IsLoading), nameof(ViewModelBase.IsLoading) }, changed);
        }

        /// <summary>
        /// Exposes the protected command and loading helpers and records every error passed to
        /// OnCommandError.
        /// </summary>
        private class TestViewModel : ViewModelBase
        {
            public readonly List<Exception> Errors = new List<Exception>();
            public readonly TaskCompletionSource<Exception> FirstError = new TaskCompletionSource<Exception>();

            public string State { get; set; }

            public ICommand Command(Action execute) => CreateCommand(execute);

            public ICommand Command(Func<Task> execute) => CreateCommand(execute);

            public IDisposable Load(string message) => StartLoading(message);

            public override void OnCommandError(Exception ex)
            {
                Errors.Add(ex);
                // TrySetResult keeps the first error and ignores later ones instead of throwing.
                FirstError.TrySetResult(ex);
                base.OnCommandError(ex);
            }
        }

        private class TestPage : ContentPage
        {
        }

        private class TestBootstrapper : NativeBootstrapper
        {
            public TestBootstrapper(Application application, IResolver resolver) : base(application, resolver)
            {
            }

            protected override void RegisterViews(IViewFactory viewFactory)
            {
                viewFactory.Register<TestViewModel, TestPage>();
            }

            protected override Page GetDefaultPage(IViewFactory viewFactory)
            {
                return viewFactory.Resolve<TestViewModel>(vm => vm.State = "default");
            }
        }

        /// <summary>
        /// Returns a registered instance if there is one, and otherwise a new one made through
        /// Activator, which may use a non-public constructor.
        /// </summary>
        private class TestResolver : IResolver
        {
            public readonly Dictionary<Type, object> Instances = new Dictionary<Type, object>();

            public TestResolver()
            {
                // The view factory is registered over this same resolver, so the view models it
                // resolves come from Instances.
                Instances[typeof(IViewFactory)] = new GenericViewFactory(this);
            }

            public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

            /// <summary>
            /// Always yields exactly one element, the single resolved instance.
            /// </summary>
            public IEnumerable<T> ResolveAll<T>() where T : class => new[] { Resolve<T>() };

            public object Resolve(Type type) =>
                Instances.TryGetValue(type, out var instance) ? instance : Activator.CreateInstance(type, true);
        }
    }
}
