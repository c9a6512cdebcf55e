/*
 * Builds the detail card for one move, whose binding context is the move itself. The status line
 * gets both its text and its style from converters that take the whole move. Each label and value
 * pair in the detail grid is shown or hidden by its own flag. The start button's command comes
 * from the parent's binding context.
 */
using Xamarin.Forms.Maps;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using Xamarin.Forms;
using Plugin.Geolocator;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Logging;
using Xamarin.Forms.Xaml;
using System.Linq.Expressions;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoveItemStarted : ContentView, IPersistentView
    {
        private MoveItemStarted MoveItemStartedPage;

        /// <summary>
        /// MoveItemStartedPage is assigned first because the start button's command binding uses it
        /// as source, reaching ParentBindingContext.StartMoveCommand while the move itself is the
        /// parameter.
        /// </summary>
        private void InitializeComponent()
        {
            MoveItemStartedPage = this;

            var appResources = Application.Current.Resources;

            var int2Bool = new ExistsStringToBool();
            var int2BoolRail = new ExistsStringToBool();
            var containerChassisLbl = new ContainerChassisLabel();

            var pausedStyle = new Style(typeof(Label));
            pausedStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = appResources["ColorOrange"] });
            pausedStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = appResources["HeaderOnGoingSize"] });
            pausedStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });

            var ongoingStyle = new Style(typeof(Label));
            ongoingStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = appResources["ColorActiveFormInput"] });
            ongoingStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = appResources["HeaderOnGoingSize"] });
            ongoingStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });

            var customLabelStyle = new Style(typeof(Label));
            customLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
            customLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });

            var moveToStyle = new MoveToStyleConverter { Paused = pausedStyle, Ongoing = ongoingStyle };
            var moveToString = new MoveToStatusConverter();

            var resources = new ResourceDictionary();
            resources.Add("Int2Bool", int2Bool);
            resources.Add("Int2BoolRail", int2BoolRail);
            resources.Add("ContainerChassisLbl", containerChassisLbl);
            resources.Add("Paused", pausedStyle);
            resources.Add("Ongoing", ongoingStyle);
            resources.Add("CustomLabel", customLabelStyle);
            resources.Add("MoveToStyle", moveToStyle);
            resources.Add("MoveToString", moveToString);
            Resources = resources;

            var mainGrid = new Grid();
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var statusLabel = new Label
            {
                AutomationId = "ScheduledLoadOrderText",
                Margin = new Thickness(15, 0, 0, 0)
            };
            statusLabel.SetBinding(Label.TextProperty, new Binding(".", converter: moveToString));
            statusLabel.SetBinding(VisualElement.StyleProperty, new Binding(".", converter: moveToStyle));
            mainGrid.Children.Add(statusLabel, 0, 0);

            var orderLayout = new StackLayout
            {
                Margin = new Thickness(15, 0, 0, 15),
                Orientation = StackOrientation.Horizontal
            };

            var orderNumberLabel = new Label
            {
                Style = ongoingStyle,
                TextColor = Color.Black,
                AutomationId = "ScheduledLoadOrderNumber"
            };
            orderNumberLabel.SetBinding(Label.TextProperty, "ExternalMoveId");
            orderLayout.Children.Add(orderNumberLabel);

            var trippedLabel = new Label
            {
                Text = " - Tripped ",
                Style = ongoingStyle,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                AutomationId = "TrippedKeyWord"
            };
            trippedLabel.SetBinding(VisualElement.IsVisibleProperty, "IsTrippedIdVisible");
            orderLayout.Children.Add(trippedLabel);

            var trippedMoveLabel = new Label
            {
                Style = ongoingStyle,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.Black,
                AutomationId = "TrippedMoveId"
            };
            trippedMoveLabel.SetBinding(Label.TextProperty, "TrippedMoveID");
            trippedMoveLabel.SetBinding(VisualElement.IsVisibleProperty, "IsTrippedIdVisible");
            orderLayout.Children.Add(trippedMoveLabel);

            mainGrid.Children.Add(orderLayout, 0, 1);

            var detailGrid = new Grid
            {
                Padding = new Thickness(15),
                RowSpacing = 5
            };
            for (int row = 0; row < 13; row++)
            {
                detailGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(150) });
            detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var originLabel = new Label { Text = AppResources.originLbl, Style = customLabelStyle };
            detailGrid.Children.Add(originLabel, 0, 0);

            var originNameLabel = new Label { Style = customLabelStyle };
            originNameLabel.SetBinding(Label.TextProperty, "OriginName");
            detailGrid.Children.Add(originNameLabel, 1, 0);

            var originCityLabel = new Label
            {
                Style = customLabelStyle,
                Margin = new Thickness(0, 0, 0, 15),
                AutomationId = "ScheduledLoadPickupLocation"
            };
            originCityLabel.SetBinding(Label.TextProperty, "OriginNameCityState");
            originCityLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("OriginNameCityState", converter: int2Bool));
            detailGrid.Children.Add(originCityLabel, 1, 1);

            var destinationLabel = new Label { Text = AppResources.destinationLbl, Style = customLabelStyle };
            detailGrid.Children.Add(destinationLabel, 0, 2);

            var destinationNameLabel = new Label { Style = customLabelStyle };
            destinationNameLabel.SetBinding(Label.TextProperty, "DestinationName");
            detailGrid.Children.Add(destinationNameLabel, 1, 2);

            var destinationCityLabel = new Label
            {
                Style = customLabelStyle,
                Margin = new Thickness(0, 0, 0, 15),
                AutomationId = "ScheduledLoadDeliveryLocation"
            };
            destinationCityLabel.SetBinding(Label.TextProperty, "DestinationNameCityState");
            destinationCityLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("DestinationNameCityState", converter: int2Bool));
            detailGrid.Children.Add(destinationCityLabel, 1, 3);

            var containerChassisLabel = new Label
            {
                Style = customLabelStyle,
                Margin = new Thickness(0, 0, 0, 15),
                AutomationId = "MoveItemStartedContainerChassisLabel"
            };
            containerChassisLabel.SetBinding(Label.TextProperty, new Binding("LoadType", converter: containerChassisLbl));
            detailGrid.Children.Add(containerChassisLabel, 0, 4);

            var containerChassisValue = new Label
            {
                Style = customLabelStyle,
                Margin = new Thickness(0, 0, 0, 15),
                AutomationId = "MoveItemStartedContainerChassisValue"
            };
            containerChassisValue.SetBinding(Label.TextProperty, "ContainerChassisData");
            detailGrid.Children.Add(containerChassisValue, 1, 4);

            var appointmentLabel = new Label
            {
                Text = AppResources.lblAppointment,
                Style = customLabelStyle,
                Margin = new Thickness(0, 0, 0, 15),
                AutomationId = "MoveItemStartedAppointmentLabel"
            };
            appointmentLabel.SetBinding(VisualElement.IsVisibleProperty, "IsTRKDateVisible");
            detailGrid.Children.Add(appointmentLabel, 0, 5);

            var appointmentValue = new Label
            {
                Style = customLabelStyle,
                Margin = new Thickness(0, 0, 0, 15),
                AutomationId = "MoveItemStartedAppointmentValue"
            };
            appointmentValue.SetBinding(Label.TextProperty, "AppointmentData");
            appointmentValue.SetBinding(VisualElement.IsVisibleProperty, "IsTRKDateVisible");
            detailGrid.Children.Add(appointmentValue, 1, 5);

            var pickupEtaLabel = new Label
            {
                Text = AppResources.lblPickupEta,
                Style = customLabelStyle,
                Margin = new Thickness(0, 0, 0, 15),
                AutomationId = "MoveItemPickETALabel"
            };
            pickupEtaLabel.SetBinding(VisualElement.IsVisibleProperty, "ShouldPickUpETAVisible");
            detailGrid.Children.Add(pickupEtaLabel, 0, 6);

            var pickupEtaValue = new Label
            {
                Style = customLabelStyle,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 0, 0, 15),
                BackgroundColor = Color.Yellow,
                AutomationId = "MoveItemStartedPickupETAValue"
            };
            pickupEtaValue.SetBinding(Label.TextProperty, "ETAPickup");
            pickupEtaValue.SetBinding(VisualElement.IsVisibleProperty, "ShouldPickUpETAVisible");
            detailGrid.Children.Add(pickupEtaValue, 1, 6);

            var pickupAppointmentLabel = new Label
            {
                Text = AppResources.lblPickupAppointment,
                Style = customLabelStyle,
                Margin = new Thickness(0, 0, 0, 15),
                AutomationId = "MoveItemStartedAppointmentLabel"
            };
            pickupAppointmentLabel.SetBinding(VisualElement.IsVisibleProperty, "IsRODateVisible");
            detailGrid.Children.Add(pickupAppointmentLabel, 0, 7);

            var pickupAppointmentValue = new Label
            {
                Style = customLabelStyle,
                Margin = new Thickness(0, 0, 0, 15),
                AutomationId = "MoveItemStartedPickupAppointmentValue"
            };
            pickupAppointmentValue.SetBinding(Label.TextProperty, "PickUpAppointmentDate");
            pickupAppointmentValue.SetBinding(VisualElement.IsVisibleProperty, "IsRODateVisible");
            detailGrid.Children.Add(pickupAppointmentValue, 1, 7);

            var deliveryEtaLabel = new Label
            {
                Text = AppResources.lblDeliveryEta,
                Style = customLabelStyle,
                Margin = new Thickness(0, 0, 0, 15),
                AutomationId = "MoveItemStartedDeliveryETALabel"
            };
            deliveryEtaLabel.SetBinding(VisualElement.IsVisibleProperty, "ShouldDeliveryETAVisible");
            detailGrid.Children.Add(deliveryEtaLabel, 0, 8);

            var deliveryEtaValue = new Label
            {
                Style = customLabelStyle,
                HorizontalOptions = LayoutOptions.Start,
                BackgroundColor = Color.Yellow,
                Margin = new Thickness(0, 0, 0, 15),
                AutomationId = "MoveItemStartedDeliveryETAValue"
            };
            deliveryEtaValue.SetBinding(Label.TextProperty, "ETADelivery");
            deliveryEtaValue.SetBinding(VisualElement.IsVisibleProperty, "ShouldDeliveryETAVisible");
            detailGrid.Children.Add(deliveryEtaValue, 1, 8);

            var deliveryAppointmentLabel = new Label
            {
                Text = AppResources.lblDeliveryAppointment,
                Style = customLabelStyle,
                Margin = new Thickness(0, 0, 0, 15),
                AutomationId = "MoveItemStartedAppointmentLabel"
            };
            deliveryAppointmentLabel.SetBinding(VisualElement.IsVisibleProperty, "IsRODateVisible");
            detailGrid.Children.Add(deliveryAppointmentLabel, 0, 9);

            var deliveryAppointmentValue = new Label
            {
                Style = customLabelStyle,
                Margin = new Thickness(0, 0, 0, 15),
                AutomationId = "MoveItemStartedDeliveryAppointmentValue"
            };
            deliveryAppointmentValue.SetBinding(Label.TextProperty, "AppointmentData");
            deliveryAppointmentValue.SetBinding(VisualElement.IsVisibleProperty, "IsRODateVisible");
            detailGrid.Children.Add(deliveryAppointmentValue, 1, 9);

            var railBillingLabel = new Label
            {
                Text = AppResources.assig_label_rail_billing,
                Style = customLabelStyle,
                Margin = new Thickness(0, 0, 0, 15),
                AutomationId = "MoveItemStartedRailBilLabel"
            };
            railBillingLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("RailBillConf", converter: int2BoolRail));
            detailGrid.Children.Add(railBillingLabel, 0, 10);

            var railBillingValue = new Label
            {
                Style = customLabelStyle,
                Margin = new Thickness(0, 0, 0, 5),
                AutomationId = "MoveItemStartedRailBillValue"
            };
            railBillingValue.SetBinding(Label.TextProperty, "RailBillConf");
            railBillingValue.SetBinding(VisualElement.IsVisibleProperty, new Binding("RailBillConf", converter: int2BoolRail));
            detailGrid.Children.Add(railBillingValue, 1, 11);

            var startMoveButton = new Button
            {
                Text = AppResources.menu_manual_ad_start_move,
                Style = (Style)appResources["GreenButton"],
                Margin = new Thickness(20, 2, 20, 0),
                AutomationId = "MoveItemStartedStartMove"
            };
            startMoveButton.SetBinding(Button.CommandProperty, new Binding("ParentBindingContext.StartMoveCommand", source: MoveItemStartedPage));
            startMoveButton.SetBinding(Button.CommandParameterProperty, ".");
            startMoveButton.SetBinding(VisualElement.IsVisibleProperty, "ShowStartButtonInAssigned");
            detailGrid.Children.Add(startMoveButton, 0, 2, 12, 13);

            mainGrid.Children.Add(detailGrid, 0, 2);

            var separator = new BoxView
            {
                BackgroundColor = (Color)appResources["ColorBackground"],
                HeightRequest = 10
            };
            mainGrid.Children.Add(separator, 0, 3);

            Content = mainGrid;
        }
    }
}
