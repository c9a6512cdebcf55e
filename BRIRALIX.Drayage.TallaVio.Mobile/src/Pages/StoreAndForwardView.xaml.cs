/*
 * Builds this page's toolbar from a list of tool items that arrives through a messaging-center
 * message, so no menu appears until that message is sent. Each message replaces the stored list
 * and rebuilds the toolbar. On Android each tool becomes an overflow item whose command is bound
 * through the tool's id to the binding context; on iOS a single button opens an action sheet, and
 * the chosen name is dispatched through the id-to-action map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StoreAndForwardView : NavigatingPage, IPersistentView
    {
        /// <summary>
        /// Maps a tool id to the view-model call that runs when the iOS action sheet returns that
        /// tool's name.
        /// </summary>
        private readonly IDictionary<string, Action<StoreForwardViewModel>> _actionMenu = new Dictionary<string, Action<StoreForwardViewModel>>()
        {
                { "SyncNowCommand" , (vm) => vm.SyncNowCommand.Execute(null)},
        };
        private IList<ToolItems> _lstTools;

        public StoreAndForwardView()
        {
            InitializeComponent();

            ScreenName = "STORE_AND_FORWARD_PAGE";

            // The subscription is tied to this page instance, and each callback overwrites the
            // previous list rather than merging with it.
            MessagingCenter.Subscribe<TickedMessage, IList<ToolItems>>(this, "SFMenu", (sender, arg) =>
            {
                _lstTools = arg;

                BuildToolbar();
            });
        }

        public StoreForwardViewModel ViewModel { get { return BindingContext as StoreForwardViewModel; } }

        private void BuildToolbar()
        {
            // On any other platform the existing toolbar items are left unchanged.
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

            foreach (var tool in _lstTools)
            {

                var tbMenu = new ToolbarItem()
                {
                    Text = tool.Name,
                    Order = ToolbarItemOrder.Secondary,
                };

                // The tool id serves as the binding path on the page's binding context, so it must
                // name a command property there.
                tbMenu.SetBinding(MenuItem.CommandProperty, new Binding(tool.Id));

                ToolbarItems.Add(tbMenu);
            }
        }

        private void BuildIosToolbar()
        {
            ToolbarItems.Clear();

            var btnOption = new ToolbarItem()
            {
                Text = AppResources.btnOption,
                Order = ToolbarItemOrder.Primary,
                Command = new Command(ShowOptionsMenu),
            };

            ToolbarItems.Add(btnOption);
        }

        private async void ShowOptionsMenu()
        {
            var arrTool = new List<string>();

            foreach (var tool in _lstTools)
            {
                arrTool.Add(tool.Name);
            }

            // The sheet returns the text of the tapped button, which is then matched against the
            // tool names below.
            var action = await DisplayActionSheet(null, "Cancel", null, arrTool.ToArray());

            foreach (var tool in _lstTools)
            {
                if (action == tool.Name)
                {
                    // Names are compared, so every tool whose name matches the tapped text runs
                    // its mapped action.
                    _actionMenu[tool.Id].Invoke(ViewModel);
                }
            }

        }
    }
}
