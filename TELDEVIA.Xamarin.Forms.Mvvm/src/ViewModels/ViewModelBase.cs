/*
 * Gives view models change notification through SetProperty, lifecycle hooks that do nothing until
 * overridden, and command factories. The command factories wrap each body in a try/catch, so an
 * exception goes to OnCommandError instead of escaping from Execute. StartLoading and its private
 * scope are the only code here that sets and clears IsLoading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace TELDEVIA.Xamarin.Forms.Mvvm.ViewModels
{
    /// <summary>
    /// Base view model: change notification, commands whose exceptions go to OnCommandError, and a
    /// loading flag held while a StartLoading scope is open.
    /// </summary>
    public abstract class ViewModelBase : IViewModel, INotifyPropertyChanged
    {
        private bool _isLoading;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsLoading
        {
            get { return _isLoading; }
            set { SetProperty(ref _isLoading, value); }
        }

        /// <summary>
        /// Callers raise its change notification themselves.
        /// </summary>
        public string Tittle { get; set; }

        public virtual void OnAppearing()
        {
        }

        public virtual void OnDisappearing()
        {
        }

        public virtual void OnPushed()
        {
        }

        public virtual void OnPopped()
        {
        }

        /// <summary>
        /// The default handling only writes the exception to debug output, and the command's
        /// Execute then returns normally.
        /// </summary>
        public virtual void OnCommandError(Exception ex)
        {
            Debug.WriteLine(ex);
        }

        protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Equal values are ignored, so assigning a property its current value raises no
            // PropertyChanged. For reference types without an overridden Equals, this compares
            // references.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            // The field is stored before notifying, so handlers that read the property see the new
            // value.
            OnPropertyChanged(propertyName);
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected ICommand CreateCommand(Action execute)
        {
            return new Command(() =>
            {
                try { execute(); }
                catch (Exception ex) { OnCommandError(ex); }
            });
        }

        protected ICommand CreateCommand(Func<Task> execute)
        {
            // The async lambda becomes async void inside Command, so Execute returns at the first
            // await and callers cannot wait for the body. This catch is the only place an
            // exception from the awaited task is observed; without it, the exception would be
            // rethrown on the synchronization context.
            return new Command(async () =>
            {
                try { await execute(); }
                catch (Exception ex) { OnCommandError(ex); }
            });
        }

        protected ICommand CreateCommand<T>(Action<T> execute)
        {
            return new Command<T>(parameter =>
            {
                try { execute(parameter); }
                catch (Exception ex) { OnCommandError(ex); }
            });
        }

        protected ICommand CreateCommand<T>(Func<T, Task> execute)
        {
            return new Command<T>(async parameter =>
            {
                try { await execute(parameter); }
                catch (Exception ex) { OnCommandError(ex); }
            });
        }

        /// <summary>
        /// Sets IsLoading until the result is disposed.
        /// </summary>
        protected IDisposable StartLoading(string message)
        {
            // Scopes are not counted: all of them share this one flag, so the first scope disposed
            // clears IsLoading while others may still be open.
            IsLoading = true;
            return new LoadingScope(this);
        }

        private sealed class LoadingScope : IDisposable
        {
            private ViewModelBase _owner;

            public LoadingScope(ViewModelBase owner)
            {
                _owner = owner;
            }

            public void Dispose()
            {
                // Clearing _owner makes a repeated Dispose do nothing, so disposing this scope
                // again cannot clear an IsLoading that a later StartLoading has set.
                if (_owner == null)
                    return;
                _owner.IsLoading = false;
                _owner = null;
            }
        }
    }
}
