/*
 * Builds the main menu page in code, with no XAML: converters and label and button styles go into
 * the page's own resources, and then a root grid is built. The root grid holds a header, a welcome
 * banner, a scrollable menu grid and a filler area. Every menu row gets its text, command and
 * visibility from binding paths, so the page's binding context supplies all data. Order matters:
 * "BaseButton" is registered before the styles derived from it, and CreateMenuButton reads
 * Resources, so menu buttons can only be built after the styles are added. Helpers read colours
 * and fonts from the App resources, so those keys must exist first.
 */
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using DM = BRIRALIX.Drayage.TallaVio.Mobile.Domain;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using TELDEVIA.Xamarin.Forms.Mvvm;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter;
using BRIRALIX.ShuttleTracking.Mobile.CustomControls;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
	public partial class MainMenu : NavigatingPage, IPersistentView
    {
        /// <summary>
        /// The only control kept in a field; it is null until InitializeComponent runs. Its text
        /// comes from the ExternalMoveID binding inside the ongoing-move panel.
        /// </summary>
        private Label redBox;

        /// <summary>
        /// Builds the page resources and layout
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            Resources = resources;

            var nullToBool = new NullToBoolConverter();
            resources.Add("NullToBool", nullToBool);

            var ongoingStyle = new Style(typeof(Label));
            ongoingStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetAppResource("ColorActiveFormInput") });
            ongoingStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = GetAppResource("HeaderOnGoingSize") });
            ongoingStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
            resources.Add("Ongoing", ongoingStyle);

            var baseButtonStyle = new Style(typeof(ExtendedButton));
            baseButtonStyle.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = 17d });
            baseButtonStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 75d });
            baseButtonStyle.Setters.Add(new Setter { Property = Button.ContentLayoutProperty, Value = new Button.ButtonContentLayout(Button.ButtonContentLayout.ImagePosition.Right, 0) });
            baseButtonStyle.Setters.Add(new Setter { Property = Button.FontProperty, Value = GetAppResource("AppFont") });
            baseButtonStyle.Setters.Add(new Setter { Property = ExtendedButton.HorizontalContentAlignmentProperty, Value = TextAlignment.Start });
            baseButtonStyle.Setters.Add(new Setter { Property = Button.BorderColorProperty, Value = Color.Gray });
            baseButtonStyle.Setters.Add(new Setter { Property = Button.BorderWidthProperty, Value = 0d });
            baseButtonStyle.Setters.Add(new Setter { Property = Button.BorderRadiusProperty, Value = 0 });
            baseButtonStyle.Setters.Add(new Setter { Property = Element.ClassIdProperty, Value = "ExtendedButton" });
            resources.Add("BaseButton", baseButtonStyle);

            resources.Add("EvenButtonImage", CreateImageButtonStyle("arrow_right.png"));
            resources.Add("CrossButtonImage", CreateImageButtonStyle("error_icon.png"));

            var evenButtonWithoutImageStyle = new Style(typeof(ExtendedButton)) { BaseResourceKey = "BaseButton" };
            evenButtonWithoutImageStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
            evenButtonWithoutImageStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = PlatformButtonMargin() });
            resources.Add("EvenButtonWImage", evenButtonWithoutImageStyle);

            var ongoingLabelStyle = new Style(typeof(Label));
            ongoingLabelStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
            ongoingLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 18d });
            ongoingLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetAppResource("ColorActiveFormInput") });
            resources.Add("OngoingLabel", ongoingLabelStyle);

            var colorChange = new BooleanToColorConverter();
            resources.Add("ColorChange", colorChange);

            var rootGrid = new Grid { RowSpacing = 0 };
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            rootGrid.Children.Add(new LastUpdateHeader(), 0, 0);

            rootGrid.Children.Add(new BoxView { BackgroundColor = (Color)GetAppResource("ColorPanelHeaderBackground") }, 0, 1);

            var welcomeLabel = new Label
            {
                Margin = new Thickness(15),
                FontSize = 20d,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold
            };
            welcomeLabel.SetBinding(Label.TextProperty, "WelcomeMessage");
            rootGrid.Children.Add(welcomeLabel, 0, 1);

            var menuGrid = new Grid { RowSpacing = 0 };
            menuGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            for (int row = 0; row < 16; row++)
            {
                menuGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            var ongoingLayout = new AbsoluteLayout { BackgroundColor = Color.White };
            ongoingLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("OngoingMove", converter: nullToBool));
            var ongoingTap = new TapGestureRecognizer();
            ongoingTap.Tapped += Press_Effect;
            ongoingTap.SetBinding(TapGestureRecognizer.CommandProperty, "ToMoveDetailCommand");
            ongoingTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "OngoingMove");
            ongoingLayout.GestureRecognizers.Add(ongoingTap);

            var ongoingTitleLabel = new Label
            {
                Text = AppResources.act_main_menu_ongoing_move,
                Style = ongoingStyle,
                Margin = new Thickness(10, 5, 0, 0)
            };
            AbsoluteLayout.SetLayoutBounds(ongoingTitleLabel, new Rectangle(0, 10, 200, 55));
            ongoingLayout.Children.Add(ongoingTitleLabel);

            redBox = new Label
            {
                StyleId = "redBox",
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(10, 0, 0, 0),
                FontSize = 17d,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                AutomationId = "OngoingExternalMoveIdLabel"
            };
            AbsoluteLayout.SetLayoutBounds(redBox, new Rectangle(0, 40, 200, 55));
            redBox.SetBinding(Label.TextProperty, "ExternalMoveID");
            ongoingLayout.Children.Add(redBox);

            var ongoingArrowImage = new Image
            {
                Source = ImageSource.FromFile("arrow_right.png"),
                Margin = new Thickness(0, 10, 10, 0),
                AutomationId = "IconArrowImage1"
            };
            AbsoluteLayout.SetLayoutBounds(ongoingArrowImage, new Rectangle(1, 35, 35, 35));
            AbsoluteLayout.SetLayoutFlags(ongoingArrowImage, AbsoluteLayoutFlags.XProportional);
            ongoingLayout.Children.Add(ongoingArrowImage);
            menuGrid.Children.Add(ongoingLayout, 0, 0);

            var routeLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            routeLayout.SetBinding(VisualElement.BackgroundColorProperty, new Binding("IsOnRoute", converter: colorChange));
            routeLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsMichLabelVisible", BindingMode.TwoWay));
            var routeLabel = new Label
            {
                Margin = new Thickness(10, 15, 15, 15),
                FontSize = 17d,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center
            };
            routeLabel.SetBinding(Label.TextProperty, new Binding("RouteLabelText", BindingMode.TwoWay));
            routeLayout.Children.Add(routeLabel);
            menuGrid.Children.Add(routeLayout, 0, 1);

            var ongoingDivider = CreateDivider();
            ongoingDivider.SetBinding(VisualElement.IsVisibleProperty, new Binding("OngoingMove", converter: nullToBool));
            menuGrid.Children.Add(ongoingDivider, 0, 2);

            var plannedMovesButton = CreateMenuButton(new Binding("TotalPlannedMoves", stringFormat: AppResources.act_main_menu_planned_move_number), "GoToPlannedMovesCommand", "EvenButtonImage", "IconArrowImage2");
            plannedMovesButton.SetBinding(VisualElement.IsVisibleProperty, "IsManualAccept");
            menuGrid.Children.Add(plannedMovesButton, 0, 3);

            var plannedDivider = CreateDivider();
            plannedDivider.SetBinding(VisualElement.IsVisibleProperty, "IsManualAccept");
            menuGrid.Children.Add(plannedDivider, 0, 4);

            menuGrid.Children.Add(CreateMenuButton(new Binding("TotalAssignedMoves", stringFormat: AppResources.act_main_menu_assigned_move), "GoToAssignedMovesCommand", "EvenButtonImage", "IconArrowImage3"), 0, 5);

            menuGrid.Children.Add(CreateDivider(), 0, 6);

            menuGrid.Children.Add(CreateMenuButton(new Binding("TotalHistoryMoves", stringFormat: AppResources.act_main_menu_history_move), "GoToCompletedMovesCommand", "EvenButtonImage", "IconArrowImage4"), 0, 7);

            menuGrid.Children.Add(CreateDivider(), 0, 8);

            menuGrid.Children.Add(CreateMenuButton(new Binding("TotalStoreForward", stringFormat: "No Service/Not Sent ({0})"), "GoToStoreAndForwardCommand", "EvenButtonImage", "IconArrowImage5"), 0, 9);

            menuGrid.Children.Add(CreateDivider(), 0, 10);

            var errorMovesButton = CreateMenuButton(new Binding("TotalErrorMoves", stringFormat: "Error Moves ({0})"), "GoToErrorMovesCommand", "CrossButtonImage", "IconArrowImage6");
            errorMovesButton.SetBinding(VisualElement.IsVisibleProperty, "IsErrorMovesVisible");
            menuGrid.Children.Add(errorMovesButton, 0, 11);

            var errorMovesSubtitle = new Label
            {
                Text = AppResources.main_menu_error_moves_subtitle,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                FontAttributes = FontAttributes.Italic,
                Margin = new Thickness(10, -25, 0, 0)
            };
            errorMovesSubtitle.SetBinding(VisualElement.IsVisibleProperty, "IsErrorMovesVisible");
            menuGrid.Children.Add(errorMovesSubtitle, 0, 12);

            var errorDivider = CreateDivider();
            errorDivider.SetBinding(VisualElement.IsVisibleProperty, "IsErrorMovesVisible");
            menuGrid.Children.Add(errorDivider, 0, 13);

            var refreshButton = new ExtendedButton
            {
                Text = AppResources.act_main_menu_refresh_move,
                Style = (Style)resources["EvenButtonWImage"],
                Padding = new Thickness(10, 0, 0, 0),
                AutomationId = "refreshmoves"
            };
            refreshButton.SetBinding(Button.CommandProperty, "RefreshCommand");
            menuGrid.Children.Add(refreshButton, 0, 14);

            var feedbackButton = new ExtendedButton
            {
                IsVisible = false,
                Text = "Send Feedback",
                AutomationId = "SendFeedback"
            };
            feedbackButton.SetBinding(Button.CommandProperty, "SendFeedbackCommand");
            menuGrid.Children.Add(feedbackButton, 0, 15);

            rootGrid.Children.Add(new ScrollView { Content = menuGrid }, 0, 2);

            rootGrid.Children.Add(new BoxView { BackgroundColor = (Color)GetAppResource("ColorBackground") }, 0, 3);

            Content = rootGrid;
        }

        private static object GetAppResource(string key)
        {
            // Reads the application-wide dictionary rather than this page's own resources, so the
            // key must be defined in the App resources before this page is built; callers cast the
            // result to Color.
            return Application.Current.Resources[key];
        }

        private static Thickness PlatformButtonMargin()
        {
            // Only iOS buttons get a 10-unit left margin; every other platform uses a zero margin.
            return Device.RuntimePlatform == Device.iOS ? new Thickness(10, 0, 0, 0) : default(Thickness);
        }

        private static Style CreateImageButtonStyle(string imageFile)
        {
            // Inherits from "BaseButton" by key, so "BaseButton" must already be in the page
            // resources when this style is applied.
            var style = new Style(typeof(ExtendedButton)) { BaseResourceKey = "BaseButton" };
            // The two image styles differ only in this file name: "arrow_right.png" for normal
            // rows and "error_icon.png" for the error-moves row.
            style.Setters.Add(new Setter { Property = Button.ImageProperty, Value = new FileImageSource { File = imageFile } });
            style.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
            // The platform check runs once, when the style is created, not each time the style is
            // applied.
            style.Setters.Add(new Setter { Property = View.MarginProperty, Value = PlatformButtonMargin() });
            return style;
        }

        /// <summary>
        /// Returns a new one-unit-high line on each call, because a view can have only one parent.
        /// Callers bind its visibility to the same flag as the row above it, so the divider hides
        /// along with that row.
        /// </summary>
        private static BoxView CreateDivider()
        {
            return new BoxView
            {
                HeightRequest = 1d,
                BackgroundColor = (Color)GetAppResource("ColorBackground")
            };
        }

        private ExtendedButton CreateMenuButton(Binding textBinding, string commandPath, string styleKey, string automationId)
        {
            // Looks the style up in this page's own resources, so the key must be one added in
            // InitializeComponent, such as "EvenButtonImage" or "CrossButtonImage".
            var button = new ExtendedButton
            {
                Style = (Style)Resources[styleKey],
                Padding = new Thickness(10, 0, 10, 0),
                AutomationId = automationId
            };
            // The binding's string format supplies the label, with the count filling its {0} slot.
            button.SetBinding(Button.TextProperty, textBinding);
            button.SetBinding(Button.CommandProperty, commandPath);
            return button;
        }
    }
}
