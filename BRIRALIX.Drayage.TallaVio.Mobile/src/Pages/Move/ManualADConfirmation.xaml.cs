/*
 * A Xamarin.Forms page that sets its screen name, holds a list of tool entries and can rebuild its
 * toolbar from that list, turning each entry into a secondary menu item whose command is bound
 * through the entry's Id.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TELDEVIA.Xamarin.Forms.Logging;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManualAdConfirmation : NavigatingPage, IPersistentView
    {
        #region [Fields]

        private readonly IList<ToolItems> _lstTools;

        #endregion

        #region [Constructor]

        /// <summary>
        /// Constructor
        /// </summary>
        public ManualAdConfirmation()
        {
            InitializeComponent();

            ScreenName = "MANUALADCONFIRMATION_PAGE";

            _lstTools = new List<ToolItems>();

            MessagingCenter.Subscribe<TickedMessage, IList<ToolItems>>(this, "currentTime", (sender, currentTime) =>
            {
            });
        }

        #endregion

        #region [Methods]

        private void BuildAndToolbar()
        {
            // Clearing first means repeated calls replace the toolbar rather than appending
            // duplicate items.
            ToolbarItems.Clear();

            foreach (var tool in _lstTools)
            {
                var item = new ToolbarItem { Text = tool.Name, Order = ToolbarItemOrder.Secondary };
                // The binding path is the tool's Id, so the command is looked up as a property of
                // that name on the item's binding context.
                item.SetBinding(MenuItem.CommandProperty, new Binding(tool.Id));

                ToolbarItems.Add(item);
            }
        }

        #endregion

    }
}
