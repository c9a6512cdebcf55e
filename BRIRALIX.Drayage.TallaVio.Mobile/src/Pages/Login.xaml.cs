using System;
using System.Linq;
using System.Runtime.CompilerServices;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Localization;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
	public partial class Login : ContentPage
	{
		#region Properties

		/// < summary >
		/// Screen name for appsee.
		/// </ summary >
		public string ScreenName { get; set; }

		#endregion

		#region MyRegion

		/// < summary >
		/// Initializes a new instance of the <see cref=" Login " /> class.
		/// </ summary >
		public Login()
		{
			InitializeComponent();

		    // Same value is both recorded for analytics and logged.
		    ScreenName = "LOGIN_PAGE";
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this,false);
		    UpdateDeviceSpecificProperties();
            MessagingCenter.Subscribe<CultureChangedMessage>(this, "CultureChangedMessage", OnCultureChange);
		}

        /// < summary >
        /// Method of control the click button back.
        /// </ summary >
        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the press as handled, so the platform never pops or closes this
            // page.
            return true; // disables back button on login screen
        }
        #endregion

        #region Methods

        /// < summary >
        /// Methods for appear from page.
        /// </ summary >
        protected override void OnAppearing()
		{
			// ScreenName is read on every appearance, so changing it after construction changes
			// what is recorded.
			DependencyService.Get<IAppseeService>().RecordScreenName(ScreenName);
			Logger.Current.LogInfo(ScreenName);
		}

		/// <summary>
		/// Methods for disappear from page.
		/// </summary>
		protected override void OnDisappearing()
		{
            // Subscribed only in the constructor, so after this runs the page no longer reacts to
            // culture changes, even if it appears again.
            MessagingCenter.Unsubscribe<CultureChangedMessage>(this, "CultureChangedMessage");
			base.OnDisappearing();
		}

        /// <summary>
        /// Handles the language change and sets the localized texts appropriately
        /// </summary>
        /// <param name="cultureChangedMessage"></param>
        private void OnCultureChange(CultureChangedMessage cultureChangedMessage)
        {
            // The XAML style sets these texts through x:Static once at load, so they are
            // reassigned here or they would keep the old language.
            TabLanguages.LeftText = AppResources.lblEnglish;
            TabLanguages.RightText = AppResources.lblSpanish;
        }

        /// <summary>
        /// Update specific elements based on platform
        /// </summary>
        private void UpdateDeviceSpecificProperties()
        {
            // Any idiom other than Phone, tablet or desktop alike, takes the tablet layout.
            if(Device.Idiom == TargetIdiom.Phone)
            {
                backgroundImage.Source = "map";
                logoLayout.Margin = new Thickness(10, 25, 10, 0);
            }
            else
            {
                backgroundImage.Source = "tablet_map";
                logoLayout.Margin = new Thickness(10, 125, 10, 0);
                loginLayout.Padding = new Thickness(0, 25, 0, 10);
                loginLayout.Spacing = 20;
                // Caps the form width so fields do not stretch across a wide screen.
                loginLayout.WidthRequest = 390;
                loginLayout.VerticalOptions = LayoutOptions.End;
                loginLayout.Orientation = StackOrientation.Vertical;
                loginLayout.HorizontalOptions = LayoutOptions.CenterAndExpand;
            }
        }

		#endregion
	}
}
