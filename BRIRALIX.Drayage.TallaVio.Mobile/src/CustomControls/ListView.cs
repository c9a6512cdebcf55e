/*
 * A ListView subclass that turns row taps into a bound command call and can clear the selection
 * after each tap.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.CustomControls
{
    /// <summary>
    /// A ListView whose row tap runs ItemClickCommand with the tapped item. With SelctionEnable
    /// false the tapped row is not left selected.
    /// </summary>
    public class ListView : Xamarin.Forms.ListView
    {
        public static readonly BindableProperty ItemClickCommandProperty =
            BindableProperty.Create(nameof(ItemClickCommand), typeof(ICommand), typeof(ListView), null);

        /// <summary>
        /// It defaults to true, so selection is kept unless this is set to false.
        /// </summary>
        public static readonly BindableProperty SelctionEnableProperty =
            BindableProperty.Create(nameof(SelctionEnable), typeof(bool), typeof(ListView), true);

        public ListView()
        {
            ItemTapped += OnItemTapped;
        }

        public ICommand ItemClickCommand
        {
            get => (ICommand)GetValue(ItemClickCommandProperty);
            set => SetValue(ItemClickCommandProperty, value);
        }

        public bool SelctionEnable
        {
            get => (bool)GetValue(SelctionEnableProperty);
            set => SetValue(SelctionEnableProperty, value);
        }

        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The tapped item is the command parameter for both CanExecute and Execute, and a null
            // command skips the call.
            if (ItemClickCommand != null && ItemClickCommand.CanExecute(e.Item))
            {
                ItemClickCommand.Execute(e.Item);
            }
            // This runs whether or not the command ran, so with SelctionEnable false no tapped row
            // stays selected.
            if (!SelctionEnable)
            {
                SelectedItem = null;
            }
        }
    }
}
