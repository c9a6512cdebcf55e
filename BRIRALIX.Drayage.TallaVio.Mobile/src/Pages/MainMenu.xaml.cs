/*
 * Builds the main menu's toolbar from a list of ToolItems that arrives through MessagingCenter
 * under "MMenu", then runs a view-model command when an entry is chosen. On Android each item
 * becomes a secondary toolbar entry and is matched back by its text. On iOS one button opens an
 * action sheet of item names. Either way, the chosen item's Id picks the action from _actionMenu,
 * so each Id sent must be one of its keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Extensions;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using Xamarin.Forms.Xaml;

using Xamarin.Forms;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
    public partial class MainMenu : NavigatingPage, IPersistentView
    {
        /// <summary>
        /// Maps a ToolItems Id to the command it runs; both menu paths index it directly, so an Id
        /// with no key throws KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<string, Action<MainMenuViewModel>> _actionMenu = new Dictionary<String, Action<MainMenuViewModel>>()
        {
            {"Settings", (vm => vm.GoToSettingsCommand.Execute(null))},
            {"LogOut", (vm => vm.LogOutCommand.Execute(null))}
        };

        /// <summary>
        /// Null until the first "MMenu" message; handlers that read it exist only after
        /// BuildToolbar has run on that message.
        /// </summary>
        private IList<ToolItems> _lstTools = null;
        
        public MainMenuViewModel ViewModel
        {
            get { return (BindingContext as MainMenuViewModel); }
        }

        public MainMenu()
        {
            InitializeComponent();

            this.ScreenName = "MAINMENU_PAGE ";
            this.Title = AppResources.title_activity_main_menu;
            // Each message replaces the list and rebuilds the toolbar from scratch.
            MessagingCenter.Subscribe(this, "MMenu", (TickedMessage sender, IList<ToolItems> arg) =>
            {
                _lstTools = arg;
                this.BuildToolbar();
            });                      
        }                

        private void BuildToolbar()
        {
            switch (Device.OS)
            {
                case TargetPlatform.iOS: this.BuildIosToolbar(); break;
                case TargetPlatform.Android: this.BuildAndToolbar(); break;
            }
            NavigationPage.SetHasBackButton(this, true);
        }

        private void BuildAndToolbar()
        {
            this.ToolbarItems.Clear();

            foreach (var item in _lstTools)
            {
                var tBarItem = new ToolbarItem { Text = item.Name, Order = ToolbarItemOrder.Secondary };
                tBarItem.Clicked += OnMenuOptionSelected;
                this.ToolbarItems.Add(tBarItem);
            }
        }

        private void OnMenuOptionSelected(object sender, EventArgs e)
        {
            var toolbar = sender as ToolbarItem;
            if (toolbar == null)
            {
                return;
            }
            // Items are matched by display text, so a shared Name resolves to the first item, and
            // First throws if none matches.
            var menu = _lstTools.First(x => x.Name == toolbar.Text);
            _actionMenu[menu.Id](this.ViewModel);            
        }
        
        private void BuildIosToolbar()
        {
            this.ToolbarItems.Clear();
            var showActionSheetItem = new ToolbarItem { Text = AppResources.btnOption, Command = new Command(ShowOptionsMenu), Order = ToolbarItemOrder.Primary };
            this.ToolbarItems.Add(showActionSheetItem);
        }
        
        private async void ShowOptionsMenu()
        {
            List<string> mMenu = new List<string>();            

            foreach(var itm in _lstTools)
            {
                mMenu.Add(itm.Name);
            }
            // Returns the tapped button's text; every item whose Name equals it runs, so duplicate
            // names fire more than once.
            var action = await DisplayActionSheet(null, "Cancel", null, mMenu.ToArray());

            foreach(var itm in _lstTools)
            {
                if (action == itm.Name)
                {
                    _actionMenu[itm.Id](this.ViewModel);
                }
            }
        }

        /// <summary>
        /// Override Back Button Navigation
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the press as handled, so the back button cannot leave this
            // page.
            return true;
        }

        /// <summary>
        /// Flashes the tapped layout light grey for 750 ms, then restores the colour it had before.
        /// </summary>
        private async void Press_Effect(object sender, EventArgs e)
        {
            var view = sender as AbsoluteLayout;
            var normal = view.BackgroundColor;
            var light = Color.FromHex("D8D8D8");
            view.BackgroundColor = light;
            await Task.Delay(750);
            view.BackgroundColor = normal;
        }
    }
}
