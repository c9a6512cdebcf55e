/*
 * Handlers for messages delivered to the MoveDetails page, where each stores or forwards its
 * payload and then calls a page method to rebuild or adjust the view. None of them uses the
 * TickedMessage sender argument.
 */
#region

using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;

#endregion

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
  public partial class MoveDetails : NavigatingPage, IPersistentView
  {
    #region Methods

    private void OnToolsReceived(TickedMessage sender, IList<ToolItems> arg)
    {
      // The field is replaced before the toolbar is rebuilt.
      _lstTools = arg;
      BuildToolbar();
    }

    private void OnReferencesReceived(TickedMessage sender, List<ReferenceDetail> arg)
    {
      referenceList = arg;
      BuildReferenceGrid();
    }

    /// <summary>
    /// The string is passed on unchanged.
    /// </summary>
    private void OnScrollRequested(TickedMessage se, string arg)
    {
      ScrollToTop(arg);
    }

    private void OnEntryFocusRequested(TickedMessage o, string arg)
    {
      EntryFocus(arg);
    }
    #endregion
  }
}
