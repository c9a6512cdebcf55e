/*
 * A content view whose bindings take their data context from the ParentBindingContext property, so
 * a containing page can hand its own context down through this property.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;

using Xamarin.Forms;
using Acr.UserDialogs;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
    public partial class MoveItemStarted : ContentView, IPersistentView
    {
        #region Properties

        /// <summary>
        /// The change callback copies each new value straight into BindingContext, and null clears
        /// it; assigning BindingContext directly does not update this property.
        /// </summary>
        public static BindableProperty ParentBindingContextProperty = BindableProperty.Create(nameof(ParentBindingContext),
                                                                            typeof(object),
                                                                            typeof(MoveItemStarted),
                                                                            propertyChanged: (b, o, n) => ((MoveItemStarted)b).BindingContext = n);
        public object ParentBindingContext { get { return GetValue(ParentBindingContextProperty); } set { SetValue(ParentBindingContextProperty, value); } }

        #endregion Properties


        #region Constructors

        public MoveItemStarted()
        {
            // Loads the XAML layout, which runs before any ParentBindingContext value can be set.
            InitializeComponent();
        }

        #endregion Constructors

    }// End partial class MoveItemStarted...

} // End namespace.
