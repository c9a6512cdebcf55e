/*
 * Runs the empty-container page: the constructor sets its screen name and title, then builds the
 * toolbar from the tool list. On Android each tool becomes a secondary toolbar item whose command
 * binds to the view model, and ShowOptionsMenu lists tool names in an action sheet and runs the
 * chosen tool's action.
 */
using System.Collections.Generic;
using System.Resources;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
  public partial class EmptyContainerView : NavigatingPage, IPersistentView
  {
    public EmptyContainerView()
    {
      InitializeComponent();
      ScreenName = "EMPTYCONTAINERVIEW_PAGE";
      Title = AppResources.lblEmptyContainer;
      
      // Must exist before BuildToolbar, which reads it.
      _lstTools = new List<ToolItems>();
      
      BuildToolbar();
    }

    public EmptyContainerViewModel ViewModel
    {
      // Null when the binding context is not an EmptyContainerViewModel, since `as` does not
      // throw.
      get { return BindingContext as EmptyContainerViewModel; }
    }


    private void BuildToolbar()
    {
      // Other platforms get no items from the tool list here.
      if (Device.OS == TargetPlatform.Android)
        BuildAndToolbar();

      NavigationPage.SetHasBackButton(this, true);
    }
    
    private readonly IList<ToolItems> _lstTools;

    private readonly IDictionary<string, System.Action<EmptyContainerViewModel>> _actionMenu =
      new Dictionary<string, System.Action<EmptyContainerViewModel>>();

    private void BuildAndToolbar()
    {
      // Clearing first keeps repeated calls from duplicating items.
      ToolbarItems.Clear();
      
      foreach (var item in _lstTools)
      {
        var tbi = new ToolbarItem
        {
          Text = item.Name,
          Order = ToolbarItemOrder.Secondary
        };
        
        // The binding path is the tool's Id, so Id must name a command property on the binding
        // context.
        tbi.SetBinding(MenuItem.CommandProperty, new Binding(item.Id));
        ToolbarItems.Add(tbi);
      }
    }

    private async void ShowOptionsMenu()
    {
      var ltms = new List<string>();
      foreach (var item in _lstTools)
        ltms.Add(item.Name);

      // Cancel or dismissal matches no tool unless one is named "Cancel", so nothing runs.
      var s = await DisplayActionSheet(null, "Cancel", null, ltms.ToArray());

      foreach (var item in _lstTools)
      {
        // Matching is by display name, so every tool sharing the chosen name runs its action,
        // looked up by Id.
        if (s == item.Name)
          _actionMenu[item.Id](ViewModel);
      }
    }
}
}
