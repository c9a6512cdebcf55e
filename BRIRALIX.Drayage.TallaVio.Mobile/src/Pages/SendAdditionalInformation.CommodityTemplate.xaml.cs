/*
 * Builds the commodity list's row template, in which each row is a tail-truncated label bound to
 * CommodityName and a tap runs the list's ItemTapCommand for that row's item; the label style is
 * found by key, checking the page's resources before the application's.
 */
using TELDEVIA.Xamarin.Forms.Mvvm;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModels;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
    public partial class SendAdditionalInformation : NavigatingPage, IPersistentView
    {
        private DataTemplate CreateCommodityItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var commodityLabel = new Label();
                commodityLabel.SetBinding(Label.TextProperty, "CommodityName");
                commodityLabel.Margin = new Thickness(15, 0, 15, 0);
                commodityLabel.Style = FindStyle("CustomLabel");
                commodityLabel.LineBreakMode = LineBreakMode.TailTruncation;

                var tapGesture = new TapGestureRecognizer();
                // The command is bound through commodityListView's BindingContext because each
                // row's own BindingContext is its commodity item, which carries no ItemTapCommand.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ItemTapCommand", source: commodityListView));
                // The "." path passes the tapped item itself as the command parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                commodityLabel.GestureRecognizers.Add(tapGesture);

                var layout = new StackLayout { Spacing = 10 };
                layout.Children.Add(commodityLabel);

                return new ViewCell { View = layout };
            });
        }

        /// <summary>
        /// A page-level entry shadows an application-level one with the same key; null results when
        /// neither holds the key or the value is not a Style, leaving the label unstyled.
        /// </summary>
        private Style FindStyle(string key)
        {
            object style;
            if (Resources != null && Resources.TryGetValue(key, out style))
                return style as Style;
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out style))
                return style as Style;
            return null;
        }
    }
}
