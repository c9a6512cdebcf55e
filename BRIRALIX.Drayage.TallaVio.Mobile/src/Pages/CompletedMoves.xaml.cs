/*
 * Shows the completed-moves page, whose toolbar is built only after a "Send2" message delivers the
 * tool list. The message handler stores that list in _lstTools, which both platform builders and
 * the iOS menu read, then rebuilds the toolbar. On Android each tool becomes its own menu item
 * bound to a command on the binding context. On iOS one Options button opens an action sheet, and
 * the chosen entry runs through _actionMenu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
    public partial class CompletedMoves : NavigatingPage, IPersistentView
    {
       
        /// <summary>
        /// Maps a tool Id to the view-model command that the iOS action sheet runs; an Id that is
        /// not one of these three keys makes the dictionary lookup throw.
        /// </summary>
        readonly IDictionary<string, Action<HistoryMovesViewModel>> _actionMenu = new Dictionary<string, Action<HistoryMovesViewModel>>
        {
            { "RefreshHistory",  vm => vm.RefreshHistory.Execute(null) },
            { "DeleteHistory", vm => vm.DeleteHistory.Execute(null) },
            { "SearchHistory", vm => vm.SearchHistory.Execute(null) }
        };

        private IList<ToolItems> _lstTools;
        public CompletedMoves()
        {
            InitializeComponent();
            ScreenName = "COMPLETEDMOVES_PAGE";

            // Each message replaces the list and clears and rebuilds the toolbar, so repeated
            // messages don't stack items.
            MessagingCenter.Subscribe<TickedMessage, IList<ToolItems>>(this, "Send2", (sender, arg) => {
                _lstTools = arg;
                BuildToolbar();
            });


        }

        /// <summary>
        /// Null when BindingContext is not a HistoryMovesViewModel.
        /// </summary>
        public new HistoryMovesViewModel ViewModel => BindingContext as HistoryMovesViewModel;

        private void BuildToolbar()
        {

            // On any other platform the existing toolbar items are left unchanged.
            switch (Device.RuntimePlatform)
            {
                case "iOS":
                    BuildIosToolbar();
                    break;
                case "Android":
                    BuildAndToolbar();
                    break;
            }

            NavigationPage.SetHasBackButton(this, true);

            #region BUILD TOOLBAR

        }

        private void BuildAndToolbar()
        {
            ToolbarItems.Clear();

            foreach (var tool in _lstTools)
            {
                var item = new ToolbarItem
                {
                    Text = tool.Name,
                    Order = ToolbarItemOrder.Secondary
                };

                // The binding path is the tool Id, so the Id must name a command property on the
                // binding context.
                item.SetBinding(MenuItem.CommandProperty,
                               new Binding(tool.Id));

                ToolbarItems.Add(item);
            }
        }

        private void BuildIosToolbar()
        {
            ToolbarItems.Clear();

            var showOptionsMenu = new ToolbarItem
            {
                Text = AppResources.btnOption,
                Command = new Command(ShowOptionsMenu),
                Order = ToolbarItemOrder.Primary
            };

            ToolbarItems.Add(showOptionsMenu);
        }

        async void ShowOptionsMenu()
        {
            var options = new List<string>();

            foreach (var tool in _lstTools)
            {
                options.Add(tool.Name);
            }

            // Cancel returns a string that matches no tool unless one is named "Cancel", so
            // nothing runs; every tool whose name equals the selection runs.
            var selection = await DisplayActionSheet(null, "Cancel", null, options.ToArray());

            foreach (var tool in _lstTools)
            {
                if (selection == tool.Name)
                {
                    _actionMenu[tool.Id](ViewModel);
                }
            }


            #endregion
        }
    }
}
