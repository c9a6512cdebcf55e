using System.Runtime.CompilerServices;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
    using System.ComponentModel;

    /// <summary>
    /// Implementation of <see cref="INotifyPropertyChanged"/> to simplify
    /// models.
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised with the caller's member name, or null when a caller passes no name and has no
        /// CallerMemberName support.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sets the property and notifies listeners.
        /// </summary>
        /// <typeparam name="T">Type of the property.</typeparam>
        /// <param name="field">Reference to a property with both getter and setter.</param>
        /// <param name="newvalue">Desired value for the property.</param>
        /// <param name="propertyName">Name of the property used to notify listeners.  This
        /// value is optional and can be provided automatically when invoked from compilers that
        /// support CallerMemberName.</param>
        protected virtual void SetProperty<T>(ref T field, T newvalue, [CallerMemberNameAttribute] string propertyName = null)
        {
            // The field is assigned and the event raised on every call, even when the new value
            // equals the old one.
            field = newvalue;
            this.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Notifies listeners that a property value has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property used to notify listeners.  This
        /// value is optional and can be provided automatically when invoked from compilers
        /// that support <see cref="CallerMemberNameAttribute"/>.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Checks the handler for null before raising, so an object with no subscribers never
            // throws here.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
