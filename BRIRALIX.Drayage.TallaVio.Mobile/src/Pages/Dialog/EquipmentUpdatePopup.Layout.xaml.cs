/*
 * Builds the equipment update popup in code: shared styles and converters, a form of container,
 * chassis, temperature and seal fields bound to view-model properties by name, and Cancel and
 * Update buttons bound to commands.
 */
#pragma warning disable 1591

using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Behaviors;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Effects;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Dialog {
    public partial class EquipmentUpdatePopup : PopupPage, IPersistentView {
        /// <summary>
        /// InitializeComponent assigns the chassis size-type picker here so that other members can
        /// reach it, and the field stays null until that call.
        /// </summary>
        private BindablePicker ChassisSTPicker;

        /// <summary>
        /// Builds the popup in code; bindings name view-model properties by string, so renaming one
        /// silently breaks it. Tapping outside never closes the popup.
        /// </summary>
        private void InitializeComponent() {
            var int2Bool = new IntToBoolConverter();
            var int2Bool2 = new IntToBoolConverter();
            var int2Bool3 = new IntToBoolConverter();
            var int2Bool4 = new IntToBoolConverter();

            var customLabel = new Style(typeof(Label));
            customLabel.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
            customLabel.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
            customLabel.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });

            var customText = new Style(typeof(Entry));
            customText.Setters.Add(new Setter { Property = Entry.FontSizeProperty, Value = 17d });
            customText.Setters.Add(new Setter { Property = Entry.TextColorProperty, Value = Color.Black });

            var errorLabel = new Style(typeof(Label));
            errorLabel.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
            errorLabel.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#CC0000") });

            var resources = new ResourceDictionary();
            resources.Add("Int2Bool", int2Bool);
            resources.Add("Int2Bool2", int2Bool2);
            resources.Add("Int2Bool3", int2Bool3);
            resources.Add("Int2Bool4", int2Bool4);
            resources.Add("CustomLabel", customLabel);
            resources.Add("CustomText", customText);
            resources.Add("ErrorLabel", errorLabel);
            Resources = resources;

            SetValue(PopupPage.CloseWhenBackgroundIsClickedProperty, false);
            SetValue(PopupPage.HasSystemPaddingProperty, true);

            // Header
            var titleLabel = new Label {
                AutomationId = "EquipmentUpdateTitle",
                FontSize = 27,
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.Center
            };
            titleLabel.SetBinding(Label.TextProperty, "Title");

            var descriptionLabel = new Label {
                AutomationId = "EquipmentUpdateTitleDescription",
                FontSize = 18,
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(20, 20, 20, 0)
            };
            descriptionLabel.SetBinding(Label.TextProperty, "TitleDescription");

            var lblError = new Label {
                AutomationId = "EquipmentUpdateErrorMessage",
                FontSize = 16,
                TextColor = Color.Red,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0)
            };
            lblError.SetBinding(Label.TextProperty, "ErrorMessage");
            lblError.SetBinding(VisualElement.IsVisibleProperty, "IsError");

            // Container number
            var lblcontainer = new Label {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = AppResources.lblContainerNumber,
                Style = customLabel
            };

            var outlineContainer = new Grid();
            outlineContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            outlineContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var txtContainer = new CustomEntry {
                AutomationId = "TxtEmptyContainer",
                Style = customText
            };
            Grid.SetColumn(txtContainer, 0);
            txtContainer.SetBinding(Entry.TextProperty, "Container");
            txtContainer.SetBinding(VisualElement.IsEnabledProperty, "EnableContainer", converter: int2Bool);

            var unfocusedBehavior = new EventToCommandBehavior();
            unfocusedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "ContainerNumberUnFocusCommand");
            unfocusedBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "Unfocused");
            txtContainer.Behaviors.Add(unfocusedBehavior);

            var focusedBehavior = new EventToCommandBehavior();
            focusedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "ConatinerNumberFocusCommand");
            focusedBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "Focused");
            txtContainer.Behaviors.Add(focusedBehavior);

            outlineContainer.Children.Add(txtContainer);

            var imgCheckContainer = new Image {
                Source = ImageSource.FromFile("check.png"),
                HeightRequest = 30,
                WidthRequest = 30,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(5, 5, 5, 5)
            };
            Grid.SetColumn(imgCheckContainer, 1);
            imgCheckContainer.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
            outlineContainer.Children.Add(imgCheckContainer);

            var errorCheckContainer = new Image {
                Source = ImageSource.FromFile("error_icon.png"),
                HeightRequest = 30,
                WidthRequest = 30,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(5, 5, 5, 5)
            };
            Grid.SetColumn(errorCheckContainer, 1);
            errorCheckContainer.SetBinding(VisualElement.IsVisibleProperty, "PeelPileValidation");
            outlineContainer.Children.Add(errorCheckContainer);

            var PileErrorMessage = new Label {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = AppResources.peelPileErrorMessage,
                Style = errorLabel
            };
            PileErrorMessage.SetBinding(VisualElement.IsVisibleProperty, "PeelPileValidation");

            // Container size type
            var lblcontainerType = new Label {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = AppResources.lblContainerST,
                Style = customLabel
            };

            var containerTypePicker = new BindablePicker {
                AutomationId = "PickerContainerSizeType",
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            containerTypePicker.SetBinding(BindablePicker.ItemsSourceProperty, "ListOfContainerST");
            containerTypePicker.SetBinding(VisualElement.IsEnabledProperty, "EnableContainerST");
            containerTypePicker.DisplayMemberPath = "EqpSizeTypeDescriptionFormatted";
            containerTypePicker.SelectedValuePath = "EqpSizeTypeCode";
            containerTypePicker.SetBinding(BindablePicker.SelectedValueProperty, "SelectedContainerST", BindingMode.TwoWay);
            containerTypePicker.Unfocused += ContainerSTPicker_OnUnfocused;
            containerTypePicker.Effects.Add(new PickerBorderEffect());

            // Container damage
            var lblcontainerDamage = new Label {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = AppResources.lblContainerDamage,
                Style = customLabel
            };
            lblcontainerDamage.SetBinding(VisualElement.IsVisibleProperty, "IsContainerDamageRequired");

            var DemagePicker = new BindablePicker {
                AutomationId = "PckrContainerDamageValuesAI",
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            DemagePicker.SetBinding(BindablePicker.ItemsSourceProperty, "LstPckrYesNo");
            DemagePicker.DisplayMemberPath = "Name";
            DemagePicker.SelectedValuePath = "Code";
            DemagePicker.SetBinding(BindablePicker.SelectedValueProperty, "selPckrContainerDamage", BindingMode.TwoWay);
            DemagePicker.SetBinding(VisualElement.IsVisibleProperty, "IsContainerDamageRequired");
            DemagePicker.SetBinding(VisualElement.IsEnabledProperty, "IsContainerDamageEnabled", converter: int2Bool3);
            DemagePicker.Effects.Add(new PickerBorderEffect());

            // Chassis number
            var lblchassisNumber = new Label {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = AppResources.lblChassisNumber,
                Style = customLabel
            };
            lblchassisNumber.SetBinding(VisualElement.IsVisibleProperty, "HideChassis");

            var txtChassis = new CustomEntry {
                AutomationId = "TxtChassisAI",
                Style = customText
            };
            txtChassis.SetBinding(Entry.TextProperty, "Chassis");
            txtChassis.SetBinding(VisualElement.IsEnabledProperty, "EnableChassis", converter: int2Bool2);
            txtChassis.SetBinding(CustomEntry.IsDarkProperty, "DarkChassis");

            // Chassis size type
            var lblchassisSt = new Label {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = AppResources.lblChassisST,
                Style = customLabel
            };
            lblchassisSt.SetBinding(VisualElement.IsVisibleProperty, "HideChassis");

            var chassisTypePicker = new BindablePicker {
                AutomationId = "PickerChassisSizeType",
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            chassisTypePicker.SetBinding(VisualElement.IsEnabledProperty, "EnableChassisST");
            chassisTypePicker.SetBinding(VisualElement.IsVisibleProperty, "HideChassis");
            chassisTypePicker.SetBinding(BindablePicker.ItemsSourceProperty, "ListOfChassisST");
            chassisTypePicker.DisplayMemberPath = "EqpSizeTypeDescriptionFormatted";
            chassisTypePicker.SelectedValuePath = "EqpSizeTypeCode";
            chassisTypePicker.SetBinding(BindablePicker.SelectedValueProperty, "SelectedChassisST", BindingMode.TwoWay);
            chassisTypePicker.Focused += OnChassisSTPickerFocused;
            chassisTypePicker.Effects.Add(new PickerBorderEffect());
            ChassisSTPicker = chassisTypePicker;

            // Chassis damage
            var lblchassisDamage = new Label {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = AppResources.lblChassisDamage,
                Style = customLabel
            };
            lblchassisDamage.SetBinding(VisualElement.IsVisibleProperty, "IsChassisDamageRequired");

            var ChasisDemagePicker = new BindablePicker {
                AutomationId = "PckrChassisDamageValuesAI",
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            ChasisDemagePicker.SetBinding(BindablePicker.ItemsSourceProperty, "LstPckrYesNo");
            ChasisDemagePicker.DisplayMemberPath = "Name";
            ChasisDemagePicker.SelectedValuePath = "Code";
            ChasisDemagePicker.SetBinding(BindablePicker.SelectedValueProperty, "selPckrChassisDamage", BindingMode.TwoWay);
            ChasisDemagePicker.SetBinding(VisualElement.IsVisibleProperty, "IsChassisDamageRequired");
            ChasisDemagePicker.SetBinding(VisualElement.IsEnabledProperty, "IsChassisDamageEnabled", converter: int2Bool4);
            ChasisDemagePicker.Effects.Add(new PickerBorderEffect());

            // Temperature
            var TemperatureLabel = new Label {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = AppResources.lblTemperature,
                Style = customLabel
            };
            TemperatureLabel.SetBinding(VisualElement.IsVisibleProperty, "IsTemperatureRequired");

            var txtTemperature = new CustomEntry {
                Keyboard = Keyboard.Telephone,
                AutomationId = "TxtTemperature",
                Style = customText
            };
            txtTemperature.SetBinding(Entry.TextProperty, "Temperature");
            txtTemperature.SetBinding(VisualElement.IsVisibleProperty, "IsTemperatureRequired");
            txtTemperature.SetBinding(VisualElement.IsEnabledProperty, "IsTemperatureEnabled");
            txtTemperature.SetValue(CustomEntry.IsNumericKeyboardDefaultProperty, true);

            var TemperatureUnitLabel = new Label {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = AppResources.lblUnit,
                Style = customLabel
            };
            TemperatureUnitLabel.SetBinding(VisualElement.IsVisibleProperty, "IsTemperatureRequired");

            var TextCelsuis = new BindablePicker {
                AutomationId = "PckrTemperatureTypeAI",
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            TextCelsuis.SetBinding(BindablePicker.ItemsSourceProperty, "LstPckrTemperature");
            TextCelsuis.DisplayMemberPath = "Name";
            TextCelsuis.SelectedValuePath = "Code";
            TextCelsuis.SetBinding(BindablePicker.SelectedValueProperty, "selPckrTemperature", BindingMode.TwoWay);
            TextCelsuis.SetBinding(VisualElement.IsVisibleProperty, "IsTemperatureRequired");
            TextCelsuis.SetBinding(VisualElement.IsEnabledProperty, "IsTemperatureUnitEnabled");
            TextCelsuis.Effects.Add(new PickerBorderEffect());

            // Seal number
            var lblSealNumber = new Label {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = AppResources.sealNumbers,
                Style = customLabel
            };
            lblSealNumber.SetBinding(VisualElement.IsVisibleProperty, "IsSealNumberVisible");

            var SealNumber = new CustomEntry {
                AutomationId = "TxtSealNumber",
                Style = customText
            };
            SealNumber.SetBinding(Entry.TextProperty, "SealNumbers");
            SealNumber.SetValue(CustomEntry.NewMaxLengthProperty, 15);
            SealNumber.SetBinding(VisualElement.IsEnabledProperty, "EnableSealNumbers");
            SealNumber.SetBinding(VisualElement.IsVisibleProperty, "IsSealNumberVisible");

            var mainper = new StackLayout { Padding = new Thickness(15) };
            mainper.Children.Add(lblcontainer);
            mainper.Children.Add(outlineContainer);
            mainper.Children.Add(PileErrorMessage);
            mainper.Children.Add(lblcontainerType);
            mainper.Children.Add(containerTypePicker);
            mainper.Children.Add(lblcontainerDamage);
            mainper.Children.Add(DemagePicker);
            mainper.Children.Add(lblchassisNumber);
            mainper.Children.Add(txtChassis);
            mainper.Children.Add(lblchassisSt);
            mainper.Children.Add(chassisTypePicker);
            mainper.Children.Add(lblchassisDamage);
            mainper.Children.Add(ChasisDemagePicker);
            mainper.Children.Add(TemperatureLabel);
            mainper.Children.Add(txtTemperature);
            mainper.Children.Add(TemperatureUnitLabel);
            mainper.Children.Add(TextCelsuis);
            mainper.Children.Add(lblSealNumber);
            mainper.Children.Add(SealNumber);

            var mildboxView = new BoxView {
                HeightRequest = 1,
                BackgroundColor = Color.FromHex("#E5E5E5"),
                Margin = new Thickness(3, 0, 3, 0)
            };

            // Buttons
            var btnCancel = new BorderlessButton {
                Text = AppResources.dialog_confirm_btn_cancel,
                BackgroundColor = Color.Transparent,
                AutomationId = "EquipmentUpdateCancelButton",
                TextColor = Color.FromHex("#333333"),
                FontSize = 18,
                FontAttributes = FontAttributes.Bold,
                HeightRequest = 50
            };
            btnCancel.SetBinding(Button.CommandProperty, "EquipmentUpdateCancelCommand");

            var spacerBox = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(10, 0, 10, 0),
                HeightRequest = 50
            };
            spacerBox.Children.Add(btnCancel);

            var largeBoxView = new StackLayout {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            largeBoxView.Children.Add(spacerBox);

            var mildboxView1 = new BoxView {
                WidthRequest = 1,
                BackgroundColor = Color.FromHex("#E5E5E5")
            };

            var btnUpdate = new BorderlessButton {
                Text = AppResources.dialog_confirm_btn_update,
                BackgroundColor = Color.Transparent,
                AutomationId = "EquipmentUpdateOkButton",
                TextColor = Color.FromHex("#333333"),
                FontSize = 18,
                FontAttributes = FontAttributes.Bold,
                HeightRequest = 50
            };
            btnUpdate.SetBinding(Button.CommandProperty, "EquipmentUpdateOkCommand");

            var buttonBox = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(10, 0, 10, 0),
                HeightRequest = 50
            };
            buttonBox.Children.Add(btnUpdate);

            var toptobottomBox = new StackLayout {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            toptobottomBox.Children.Add(buttonBox);

            var menuBoxView = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                Margin = new Thickness(15, 15, 15, 0)
            };
            menuBoxView.Children.Add(largeBoxView);
            menuBoxView.Children.Add(mildboxView1);
            menuBoxView.Children.Add(toptobottomBox);

            // Layout
            var RootChild = new StackLayout { Margin = new Thickness(0, 40, 0, 20) };
            RootChild.Children.Add(titleLabel);
            RootChild.Children.Add(descriptionLabel);
            RootChild.Children.Add(lblError);
            RootChild.Children.Add(mainper);
            RootChild.Children.Add(mildboxView);
            RootChild.Children.Add(menuBoxView);

            var innerStack = new StackLayout { Margin = new Thickness(-20, -20, -20, -20) };
            innerStack.Children.Add(RootChild);

            var PopUpFrame = new Frame {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Content = innerStack
            };

            var frameHost = new StackLayout { Margin = new Thickness(0, 80, 0, 10) };
            Grid.SetRow(frameHost, 0);
            Grid.SetColumn(frameHost, 0);
            frameHost.Children.Add(PopUpFrame);

            var grid = new Grid {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 0, 0, 40)
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.Children.Add(frameHost);

            var rootStack = new StackLayout {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Margin = new Thickness(20)
            };
            rootStack.Children.Add(grid);

            var scrollView = new ScrollView { Content = rootStack };

            Content = scrollView;
        }
    }
}
#pragma warning restore 1591
