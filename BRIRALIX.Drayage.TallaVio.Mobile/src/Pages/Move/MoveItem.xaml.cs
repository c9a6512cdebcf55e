/*
 * Xamarin.Forms view for one move entry, loaded from its XAML file, that also carries a parent
 * binding context as a bindable property.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
    [XamlFilePath("Pages/Move/MoveItem.xaml")]
    public partial class MoveItem : ContentView, IPersistentView
    {
        #region bindings
        /// <summary>
        /// Kept in a bindable property rather than a field, so XAML can bind it.
        /// </summary>
        public object ParentBindingContext
        {
            get { return GetValue(ParentBindingContextProperty); }
            set { SetValue(ParentBindingContextProperty, value); }
        }
        #endregion

        public MoveItem()
        {
            // Builds the XAML-defined layout.
            InitializeComponent();
        }
    }
}
