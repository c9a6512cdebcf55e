/*
 * Replaces the main menu's stored tool list with each list delivered by a tools message, then
 * rebuilds the toolbar.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages
{
    public partial class MainMenu : NavigatingPage, IPersistentView
    {
        /// <summary>
        /// The sending message is ignored; only the delivered list is kept.
        /// </summary>
        private void OnToolsUpdated(TickedMessage sender, IList<ToolItems> arg)
        {
            _lstTools = arg;
            BuildToolbar();
        }
    }
}
