/*
 * Builds one move card entirely in code: a resource dictionary of converters and label styles,
 * then a three-row grid holding a header, a twelve-row detail grid and a separator. Every
 * displayed value and most visibility flags are bindings against the card's BindingContext, so the
 * card shows whatever move object it is given. The two buttons instead resolve their commands on
 * the view itself and pass the bound item as their parameter. Keys not defined locally are looked
 * up through FindResource, which falls back to application-wide resources, and AddLabel places
 * each detail label in its grid cell.
 */
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using Plugin.Settings;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
	public partial class MoveItem : ContentView, BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract.IPersistentView
	{
		private bool IsLoaded;
		int count;
		bool isMove = false;
		bool hasNotComplete;

		private void InitializeComponent ()
		{
			// Replaces any existing dictionary, so the local lookup in FindResource only sees
			// entries added below; keys such as HeaderOnGoingSize, GreenButton, ScanNowButton and
			// ColorBackground must come from the application resources.
			Resources = new ResourceDictionary ();

			// Two separate instances of the same converter are registered under different keys;
			// the rail billing rows use the second one, the city and state rows the first.
			var int2Bool = new ExistsStringToBool ();
			var int2BoolRail = new ExistsStringToBool ();
			var containerChassisLabel = new ContainerChassisLabel ();
			var docStatusText = new DocStatusToTextConverter ();
			Resources.Add ("Int2Bool", int2Bool);
			Resources.Add ("Int2BoolRail", int2BoolRail);
			Resources.Add ("ContainerChassisLbl2", containerChassisLabel);
			Resources.Add ("DocStatusTextLabel", docStatusText);

			var ongoingStyle = new Style (typeof (Label));
			ongoingStyle.Setters.Add (new Setter { Property = Label.TextColorProperty, Value = Color.Black });
			// The font size is read once, at build time; if the key is found nowhere, FindResource
			// returns null and that null becomes the setter value.
			ongoingStyle.Setters.Add (new Setter { Property = Label.FontSizeProperty, Value = FindResource ("HeaderOnGoingSize") });
			ongoingStyle.Setters.Add (new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
			Resources.Add ("Ongoing", ongoingStyle);

			var customLabelStyle = new Style (typeof (Label));
			// The d suffix keeps the boxed value a double, the type of FontSizeProperty.
			customLabelStyle.Setters.Add (new Setter { Property = Label.FontSizeProperty, Value = 14d });
			customLabelStyle.Setters.Add (new Setter { Property = Label.TextColorProperty, Value = Color.Black });
			Resources.Add ("CustomLabel", customLabelStyle);

			var rootGrid = new Grid ();
			// The background follows the item's MoveBackground; rows 0, 1 and 2 hold header,
			// details and separator, each sized to its content, in one star column.
			rootGrid.SetBinding (VisualElement.BackgroundColorProperty, "MoveBackground");
			rootGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
			rootGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
			rootGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
			rootGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });

			// Header: move number, tripped move and document status
			var headerLayout = new StackLayout {
				Margin = new Thickness (15, 15, 0, 15),
				Orientation = StackOrientation.Horizontal,
				Spacing = 0
			};
			Grid.SetRow (headerLayout, 0);
			Grid.SetColumn (headerLayout, 0);

			// Styles are assigned straight from the local variables rather than looked up by key.
			var moveIdLabel = new Label { Style = ongoingStyle, AutomationId = "ScheduledLoadOrderNumber" };
			moveIdLabel.SetBinding (Label.TextProperty, "ExternalMoveId");
			headerLayout.Children.Add (moveIdLabel);

			var trippedLabel = new Label {
				Text = " - Tripped ",
				Style = ongoingStyle,
				HorizontalTextAlignment = TextAlignment.Center,
				AutomationId = "Trippedlabel"
			};
			// The fixed " - Tripped " text and the tripped move id are bound to the same flag, so
			// they appear and vanish together.
			trippedLabel.SetBinding (VisualElement.IsVisibleProperty, "IsTrippedIdVisible");
			headerLayout.Children.Add (trippedLabel);

			var trippedMoveIdLabel = new Label {
				Style = ongoingStyle,
				HorizontalTextAlignment = TextAlignment.End,
				AutomationId = "TrippedMoveId"
			};
			trippedMoveIdLabel.SetBinding (Label.TextProperty, "TrippedMoveID");
			trippedMoveIdLabel.SetBinding (VisualElement.IsVisibleProperty, "IsTrippedIdVisible");
			headerLayout.Children.Add (trippedMoveIdLabel);

			// EndAndExpand gives this label the leftover width of the horizontal stack, so with
			// end alignment the status text sits against the right edge, 15 units in.
			var docStatusLabel = new Label {
				FontSize = 16,
				Margin = new Thickness (0, 0, 15, 0),
				HorizontalOptions = LayoutOptions.EndAndExpand,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.End,
				AutomationId = "DocumentStatusLabel"
			};
			// The converter turns DocStatus into display text; the colour comes from a separate
			// property, and the whole label shows only when IsMoveCompleted is true.
			docStatusLabel.SetBinding (Label.TextProperty, new Binding ("DocStatus", converter: docStatusText));
			docStatusLabel.SetBinding (Label.TextColorProperty, "DocStatusTextColor");
			docStatusLabel.SetBinding (VisualElement.IsVisibleProperty, "IsMoveCompleted");
			headerLayout.Children.Add (docStatusLabel);

			rootGrid.Children.Add (headerLayout);

			// Details
			var detailGrid = new Grid {
				Padding = new Thickness (15),
				RowSpacing = 7
			};
			Grid.SetRow (detailGrid, 1);
			Grid.SetColumn (detailGrid, 0);
			// Twelve auto rows, indexes 0 to 11, match the row numbers passed to AddLabel below;
			// column 0 is a fixed 150-unit caption column and column 1 takes the rest.
			for (int i = 0; i < 12; i++)
				detailGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
			detailGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (150) });
			detailGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });

			var bottomMargin = new Thickness (0, 0, 0, 15);

			var originLabel = AddLabel (detailGrid, customLabelStyle, 0, 0);
			originLabel.Text = AppResources.originLbl;
			originLabel.AutomationId = "originLabel";

			var originName = AddLabel (detailGrid, customLabelStyle, 0, 1);
			originName.SetBinding (Label.TextProperty, "OriginName");
			originName.AutomationId = "originName";

			// The city and state line sits under the name in row 1 and is shown or hidden by
			// passing that same string through the Int2Bool converter.
			var originCityState = AddLabel (detailGrid, customLabelStyle, 1, 1);
			originCityState.SetBinding (Label.TextProperty, "OriginNameCityState");
			originCityState.Margin = bottomMargin;
			originCityState.SetBinding (VisualElement.IsVisibleProperty, new Binding ("OriginNameCityState", converter: int2Bool));
			originCityState.AutomationId = "ScheduledLoadPickupLocation";

			var destinationLabel = AddLabel (detailGrid, customLabelStyle, 2, 0);
			destinationLabel.Text = AppResources.destinationLbl;

			var destinationName = AddLabel (detailGrid, customLabelStyle, 2, 1);
			destinationName.SetBinding (Label.TextProperty, "DestinationName");
			destinationName.AutomationId = "DestinationName";

			var destinationCityState = AddLabel (detailGrid, customLabelStyle, 3, 1);
			destinationCityState.SetBinding (Label.TextProperty, "DestinationNameCityState");
			destinationCityState.Margin = bottomMargin;
			destinationCityState.SetBinding (VisualElement.IsVisibleProperty, new Binding ("DestinationNameCityState", converter: int2Bool));
			destinationCityState.AutomationId = "ScheduledLoadDeliveryLocation";

			var containerChassisCaption = AddLabel (detailGrid, customLabelStyle, 4, 0);
			// The caption text itself comes from LoadType through the ContainerChassisLabel
			// converter, so the caption changes with the load type while the value comes from
			// ContainerChassisData.
			containerChassisCaption.SetBinding (Label.TextProperty, new Binding ("LoadType", converter: containerChassisLabel));
			containerChassisCaption.Margin = bottomMargin;
			containerChassisCaption.AutomationId = "MoveItemContainerChassisLabel";

			var containerChassisValue = AddLabel (detailGrid, customLabelStyle, 4, 1);
			containerChassisValue.SetBinding (Label.TextProperty, "ContainerChassisData");
			containerChassisValue.Margin = bottomMargin;
			containerChassisValue.AutomationId = "MoveItemContainerChassisValue";

			// Each optional date row binds caption and value to the same flag so the pair shows
			// together: row 5 uses IsTRKDateVisible, rows 7 and 9 use IsRODateVisible, and ETA
			// rows 6 and 8 use their own flags.
			var appointmentLabel = AddLabel (detailGrid, customLabelStyle, 5, 0);
			appointmentLabel.Text = AppResources.lblAppointment;
			appointmentLabel.Margin = bottomMargin;
			appointmentLabel.SetBinding (VisualElement.IsVisibleProperty, "IsTRKDateVisible");
			appointmentLabel.AutomationId = "MoveItemAppointmentLabel";

			var appointmentValue = AddLabel (detailGrid, customLabelStyle, 5, 1);
			appointmentValue.SetBinding (Label.TextProperty, "AppointmentData");
			appointmentValue.Margin = bottomMargin;
			appointmentValue.SetBinding (VisualElement.IsVisibleProperty, "IsTRKDateVisible");
			appointmentValue.AutomationId = "MoveItemAppointmentValue";

			var pickupEtaLabel = AddLabel (detailGrid, customLabelStyle, 6, 0);
			pickupEtaLabel.Text = AppResources.lblPickupEta;
			pickupEtaLabel.Margin = bottomMargin;
			pickupEtaLabel.SetBinding (VisualElement.IsVisibleProperty, "ShouldPickUpETAVisible");
			pickupEtaLabel.AutomationId = "MoveItemPickETALabel";

			var pickupEtaValue = AddLabel (detailGrid, customLabelStyle, 6, 1);
			pickupEtaValue.SetBinding (Label.TextProperty, "ETAPickup");
			// Start alignment shrinks the label to its text, so the yellow background marks only
			// the ETA value, not the whole cell.
			pickupEtaValue.HorizontalOptions = LayoutOptions.Start;
			pickupEtaValue.Margin = bottomMargin;
			pickupEtaValue.SetBinding (VisualElement.IsVisibleProperty, "ShouldPickUpETAVisible");
			pickupEtaValue.BackgroundColor = Color.Yellow;
			pickupEtaValue.AutomationId = "MoveItemPickupETAValue";

			var pickupAppointmentLabel = AddLabel (detailGrid, customLabelStyle, 7, 0);
			pickupAppointmentLabel.Text = AppResources.lblPickupAppointment;
			pickupAppointmentLabel.Margin = bottomMargin;
			pickupAppointmentLabel.SetBinding (VisualElement.IsVisibleProperty, "IsRODateVisible");
			pickupAppointmentLabel.AutomationId = "MoveItemPickUpAppointmentLabel";

			var pickupAppointmentValue = AddLabel (detailGrid, customLabelStyle, 7, 1);
			pickupAppointmentValue.SetBinding (Label.TextProperty, "PickUpAppointmentDate");
			pickupAppointmentValue.Margin = bottomMargin;
			pickupAppointmentValue.SetBinding (VisualElement.IsVisibleProperty, "IsRODateVisible");
			pickupAppointmentValue.AutomationId = "MoveItemPickupAppointmentValue";

			var deliveryEtaLabel = AddLabel (detailGrid, customLabelStyle, 8, 0);
			deliveryEtaLabel.Text = AppResources.lblDeliveryEta;
			deliveryEtaLabel.Margin = bottomMargin;
			deliveryEtaLabel.SetBinding (VisualElement.IsVisibleProperty, "ShouldDeliveryETAVisible");
			deliveryEtaLabel.AutomationId = "MoveItemDeliveryETALabel";

			var deliveryEtaValue = AddLabel (detailGrid, customLabelStyle, 8, 1);
			deliveryEtaValue.SetBinding (Label.TextProperty, "ETADelivery");
			deliveryEtaValue.HorizontalOptions = LayoutOptions.Start;
			deliveryEtaValue.BackgroundColor = Color.Yellow;
			deliveryEtaValue.Margin = bottomMargin;
			deliveryEtaValue.SetBinding (VisualElement.IsVisibleProperty, "ShouldDeliveryETAVisible");
			deliveryEtaValue.AutomationId = "MoveItemDeliveryETAValue";

			var deliveryAppointmentLabel = AddLabel (detailGrid, customLabelStyle, 9, 0);
			deliveryAppointmentLabel.Text = AppResources.lblDeliveryAppointment;
			deliveryAppointmentLabel.Margin = bottomMargin;
			deliveryAppointmentLabel.SetBinding (VisualElement.IsVisibleProperty, "IsRODateVisible");
			deliveryAppointmentLabel.AutomationId = "MoveItemDeliveryAppointmentLabel";

			var deliveryAppointmentValue = AddLabel (detailGrid, customLabelStyle, 9, 1);
			deliveryAppointmentValue.SetBinding (Label.TextProperty, "AppointmentData");
			deliveryAppointmentValue.Margin = bottomMargin;
			deliveryAppointmentValue.SetBinding (VisualElement.IsVisibleProperty, "IsRODateVisible");
			deliveryAppointmentValue.AutomationId = "MoveItemDeliveryAppointmentValue";

			var railBillingLabel = AddLabel (detailGrid, customLabelStyle, 10, 0);
			railBillingLabel.Text = AppResources.assig_label_rail_billing;
			// Caption and value both hang on RailBillConf: its string is the displayed value, and
			// the Int2BoolRail converter over it decides whether the pair shows.
			railBillingLabel.SetBinding (VisualElement.IsVisibleProperty, new Binding ("RailBillConf", converter: int2BoolRail));
			railBillingLabel.Margin = bottomMargin;
			railBillingLabel.AutomationId = "MoveItemRailBilLabel";

			var railBillingValue = AddLabel (detailGrid, customLabelStyle, 10, 1);
			railBillingValue.SetBinding (Label.TextProperty, "RailBillConf");
			railBillingValue.SetBinding (VisualElement.IsVisibleProperty, new Binding ("RailBillConf", converter: int2BoolRail));
			railBillingValue.Margin = new Thickness (0, 0, 0, 5);
			railBillingValue.AutomationId = "MoveItemRailBillValue";

			// Row 11 is shared by this error text and both buttons, each spanning the two columns;
			// they overlap in one cell, each has its own visibility binding, and children added
			// later are drawn above earlier ones.
			var errorLabel = AddLabel (detailGrid, customLabelStyle, 11, 0);
			Grid.SetColumnSpan (errorLabel, 2);
			errorLabel.SetBinding (Label.TextProperty, "Error");
			errorLabel.TextColor = Color.Red;
			errorLabel.SetBinding (VisualElement.IsVisibleProperty, "IsErrorState");
			errorLabel.Margin = new Thickness (0, 0, 0, 5);
			errorLabel.AutomationId = "MoveItemErrorValue";

			var startMoveButton = new Button {
				Text = AppResources.menu_manual_ad_start_move,
				Style = (Style)FindResource ("GreenButton"),
				Margin = new Thickness (20, 2, 20, 0),
				AutomationId = "btnStartMove"
			};
			Grid.SetRow (startMoveButton, 11);
			Grid.SetColumn (startMoveButton, 0);
			Grid.SetColumnSpan (startMoveButton, 2);
			// Setting source to this makes the command path resolve on the view itself rather than
			// on the move item, while the "." parameter binding passes the move item (the
			// BindingContext) to the command.
			startMoveButton.SetBinding (Button.CommandProperty, new Binding ("ParentBindingContext.StartMoveCommand", source: this));
			startMoveButton.SetBinding (Button.CommandParameterProperty, ".");
			startMoveButton.SetBinding (VisualElement.IsVisibleProperty, "ShowStartButtonInAssigned");
			detailGrid.Children.Add (startMoveButton);

			var scanDocumentButton = new Button {
				Text = "Scan Now",
				Style = (Style)FindResource ("ScanNowButton"),
				Margin = new Thickness (50, 2, 50, 0),
				AutomationId = "btnScanDocument"
			};
			Grid.SetRow (scanDocumentButton, 11);
			Grid.SetColumn (scanDocumentButton, 0);
			Grid.SetColumnSpan (scanDocumentButton, 2);
			scanDocumentButton.SetBinding (Button.CommandProperty, new Binding ("ParentBindingContext.ScanDocumentCommand", source: this));
			scanDocumentButton.SetBinding (Button.CommandParameterProperty, ".");
			scanDocumentButton.SetBinding (VisualElement.IsVisibleProperty, "ScanNowVisible");
			detailGrid.Children.Add (scanDocumentButton);

			rootGrid.Children.Add (detailGrid);

			// Separator
			var separator = new BoxView {
				BackgroundColor = (Color)FindResource ("ColorBackground"),
				HeightRequest = 10
			};
			Grid.SetRow (separator, 2);
			Grid.SetColumn (separator, 0);
			rootGrid.Children.Add (separator);

			Content = rootGrid;
		}

		/// <summary>
		/// Creates a label with the given style, fixes its cell through the attached Grid
		/// properties and adds it to the grid, returning it so the caller can set text, bindings,
		/// margins and ids afterwards.
		/// </summary>
		static Label AddLabel (Grid grid, Style style, int row, int column)
		{
			var label = new Label { Style = style };
			Grid.SetRow (label, row);
			Grid.SetColumn (label, column);
			grid.Children.Add (label);
			return label;
		}

		/// <summary>
		/// Searches this view's Resources first, then the running application's, and returns the
		/// first match; null comes back when neither holds the key or no application exists, so
		/// each caller must cope with null.
		/// </summary>
		object FindResource (string key)
		{
			object value;
			if (Resources != null && Resources.TryGetValue (key, out value))
				return value;
			if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue (key, out value))
				return value;
			return null;
		}
	}
}
