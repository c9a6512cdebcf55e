using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
    public partial class MoveItemStarted: ContentView, IPersistentView
    {
        /// <summary>
        /// Plain auto-property; values stored here do not go through ParentBindingContextProperty.
        /// </summary>
        public object ParentBindingContext { get; set; }
        /// <summary>
        /// Defaults to TwoWay binding and a null value.
        /// </summary>
        public static BindableProperty ParentBindingContextProperty = BindableProperty.Create("ParentBindingContext", typeof(object), typeof(Page), null, BindingMode.TwoWay);
    }
}
