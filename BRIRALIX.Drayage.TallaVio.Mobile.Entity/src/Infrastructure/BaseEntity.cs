namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Infrastructure
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Base class to all entity data class that implements the most common functionality
    /// </summary>
    public abstract class BaseEntity
    {
        /// <summary>
        /// Date Format
        /// </summary>
        public const string FormatDate = "yyyyMMdd HH:mm:ss";

        /// <summary>
        /// Date only Format
        /// </summary>
        public const string FormatDateOnly = "yyyyMMdd";

        /// <summary>
        /// Time only format
        /// </summary>
        public const string FormatTimeOnly = "HH:mm:ss";

        /// <summary>
        /// Date Format 2
        /// </summary>
        public const string FormatDate2 = "MM/dd/yy' - 'HH:mm";

        /// <summary>
        /// AD Date Format 2
        /// </summary>
        public const string FormatAdDate = "MM/dd/yyyy HH:mm";

        /// <summary>
        /// Photo Date Format
        /// </summary>
        public const string FormatPhotoDate = "yyyyMMdd_HHmmss";

        /// <summary>
        /// Property changed event handler. 
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Sets a property of type T.
        /// </summary>
        /// <typeparam name="T">Generics class.</typeparam>
        /// <param name="field">Current field.</param>
        /// <param name="value">New value.</param>
        /// <param name="propertyName">Auto filled property name.</param>
        /// <returns>Returns <value>true</value> if the value has changed; otherwise, <value>false</value>.</returns>
        protected virtual bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        {
            // object.Equals treats two nulls as equal and avoids calling a method on a null field.
            // For value types, both values are boxed before the comparison.
            if (!object.Equals(field, value))
            {
                // The field is written before the event fires, so handlers that read the property
                // see the new value.
                field = value;
                this.OnPropertyChanged(propertyName);
                return true;
            }

            // No event is raised when the value is unchanged, which keeps bound views from
            // refreshing for nothing.
            return false;
        }

        /// <summary>
        /// Raises the Property Changed event.
        /// </summary>
        /// <param name="propertyname">Notifies when a property has changed.</param>
        protected virtual void OnPropertyChanged(string propertyname)
        {
            // The event starts with an empty delegate, and the null check still covers the case
            // where it has been cleared.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
    }
}
