using TELDEVIA.Xamarin.Forms.Persistence;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoveItem : ContentView, IPersistentView
    {
        /// <summary>
        /// Holds the surrounding screen's data context, so actions in this list item can reach data
        /// beyond the single job it shows.
        /// </summary>
        public object ParentBindingContext { get; set; }

        /// <summary>
        /// The registered name must stay exactly "ParentBindingContext" for bindings to find this
        /// property.
        /// </summary>
        public static BindableProperty ParentBindingContextProperty = BindableProperty.Create(PropertyName: "ParentBindingContext", ReturnType: typeof(object), DeclaringType: typeof(Page));
    }
}
