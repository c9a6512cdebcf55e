/*
 * Declares a compiled-XAML content view, implemented across partial class files, that adds a
 * bindable property for holding a parent binding context.
 */
using TELDEVIA.Xamarin.Forms.Persistence;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoveItem : ContentView, IPersistentView
    {
        /// <summary>
        /// The property is typed as object, so any binding context can be bound to it, and it is
        /// null until a value is set.
        /// </summary>
        public static BindableProperty ParentBindingContextProperty = BindableProperty.Create(propertyName: "ParentBindingContext", returnType: typeof(object), declaringType: typeof(Page));
    }
}
