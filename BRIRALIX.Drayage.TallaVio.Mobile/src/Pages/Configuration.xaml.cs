/*
 * Settings page whose toolbar is built from a menu list received over MessagingCenter. Each
 * "CMenu" message replaces the stored list and rebuilds the toolbar. On Android every entry
 * becomes a secondary item bound to a view model command. On iOS one button opens an action sheet,
 * and the chosen entry's Id picks a delegate to run against the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using PCLStorage;
using Rg.Plugins.Popup.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.AppseeService;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
	public partial class Configuration : ContentPage, IPersistentView
	{
        /// <summary>
        /// Used only by the iOS action sheet; an entry whose Id has no key here throws
        /// KeyNotFoundException when chosen.
        /// </summary>
        private readonly IDictionary<string, Action<ConfigurationViewModel>> _actionMenu =
            new Dictionary<string, Action<ConfigurationViewModel>>
            {
                {"SendLogCommand", vm => vm.SendLogCommand.Execute(null)}
            };
        private readonly string MAX_NUMBER_HISTORY = "7";
        private readonly string MIN_NUMBER_HISTORY = "1";

        public Configuration ()
		{
			InitializeComponent ();
            
            Title = AppResources.title_activity_settings;

            // The toolbar stays empty until the first "CMenu" message arrives, because the list is
            // only filled here.
            MessagingCenter.Subscribe<TickedMessage, IList<ToolItems>>(this, "CMenu", (sender, arg) =>
            {
                _lstTools = arg;
                BuildToolbar();
            }, null);
        }

	    protected override void OnAppearing()
	    {
	        base.OnAppearing();
            DependencyService.Get<IAppseeService>().RecordScreenName("CONFIGURATION_PAGE");
	    }

	    private ConfigurationViewModel ViewModel
	    {
	        get
	        {
	            // Null when the binding context is any other type, so the calls through ViewModel
	            // below would then throw.
	            return BindingContext as ConfigurationViewModel;
	        }
	    }

        /// <summary>
        /// Despite its name, this handler runs SaveCommand directly and shows no sheet.
        /// </summary>
        async void ShowActionSheet(object sender, EventArgs e)
        {
            this.ViewModel.SaveCommand.Execute(null);
        }

        private IList<ToolItems> _lstTools = new List<ToolItems>();

        private void BuildToolbar()
        {
            // On any other platform the existing toolbar items are left as they are.
            switch (Device.OS)
            {
                case TargetPlatform.iOS:
                    BuildIosToolbar();
                    break;
                case TargetPlatform.Android:
                    BuildAndToolbar();
                    break;
            }

            NavigationPage.SetHasBackButton(this, true);
        }

        private void BuildAndToolbar()
        {
            ToolbarItems.Clear();

            foreach (var item in _lstTools)
            {
                var menu = new ToolbarItem
                {
                    Text = item.Name,
                    Order = ToolbarItemOrder.Secondary
                };
                // The binding path is the entry's Id, so with Id "SendLogCommand" the item runs
                // the SendLogCommand property of the binding context.
                menu.SetBinding(MenuItem.CommandProperty, new Binding(item.Id));
                ToolbarItems.Add(menu);
            }
        }

        private void BuildIosToolbar()
        {
            ToolbarItems.Clear();
            var itemStack = new ToolbarItem
            {
                Text = AppResources.btnOption,
                Command = new Command(ShowOptionsMenu),
                Order = ToolbarItemOrder.Primary
            };

            ToolbarItems.Add(itemStack);
        }

        async void ShowOptionsMenu()
        {
            var strOptions = new List<string>();

            foreach (var item in _lstTools)
            {
                strOptions.Add(item.Name);
            }

            // Returns the pressed button's text, so entries are matched by Name; "Cancel" matches
            // none unless an entry bears that name, and duplicate names run every matching action.
            string action = await DisplayActionSheet(null, "Cancel", null, strOptions.ToArray());

            foreach (var item in _lstTools)
            {
                if (action != item.Name) continue;
                _actionMenu[item.Id](this.ViewModel);
            }
        }
    }
}
