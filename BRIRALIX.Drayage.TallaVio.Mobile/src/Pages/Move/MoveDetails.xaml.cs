/*
 * Code-behind for a move-details page that rebuilds parts of its UI from MessagingCenter messages.
 * A "Send" message supplies the tool list, which becomes a platform-specific toolbar; each chosen
 * tool is looked up by name and its Id is run through a string-keyed table of view model commands.
 * An "OtherReferences" message supplies reference key/value pairs, which become a collapsible
 * two-column grid. A tab-name message scrolls the page to that tab's section. The view model is
 * always read from BindingContext at the moment an action runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using BRIRALIX.Drayage.TallaVio.Mobile.CustomControls;
using Xamarin.Forms.Xaml;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Message;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move
{
    public partial class MoveDetails : NavigatingPage, IPersistentView
    {
        /// <summary>
        /// Keys must equal ToolItems.Id values; an Id missing from this table makes the indexer
        /// throw KeyNotFoundException when that tool is chosen.
        /// </summary>
        private readonly IDictionary<string, Action<MoveDetailViewModel>> _actionMenu;
        /// <summary>
        /// Null until the first "Send" message arrives; the toolbar builders and menu handlers
        /// enumerate it without a null check.
        /// </summary>
        private IList<ToolItems> _lstTools;
        /// <summary>
        /// Replaced by each "OtherReferences" message; ShowHideOtherReferences indexes grid rows by
        /// its Count.
        /// </summary>
        private List<ReferenceDetail> referenceList;
        /// <summary>
        /// Toggled by header taps and forced back to false on every grid rebuild.
        /// </summary>
        Boolean isExpanded;
        /// <summary>
        /// Recreated on each rebuild that has references, and read by ShowHideOtherReferences, so
        /// that method must only run after a non-empty build.
        /// </summary>
        Image arrowImage;

        /// <summary>
        /// All eight flags are cleared together by ResetEntryTracker whenever the page disappears.
        /// </summary>
        bool IsBOLEntryModified, IsContainerNumberEntryModified, IsChassisNumberEntryModified, IsEmptyContainerEntryModified, IsWeightEntryModified,
        IsSealNumberEntryModified, IsTemperatureEntryModified, IsTemperatureUnitPickerModified;


        /// <summary>
        /// Null when BindingContext is not a MoveDetailViewModel, in which case the action lambdas
        /// below would throw NullReferenceException.
        /// </summary>
        public MoveDetailViewModel ViewModel => BindingContext as MoveDetailViewModel;

        public MoveDetails()
        {
            // Each entry runs one view model command with a null parameter; "PortDetention" and
            // "PrintDoc" map to differently named command properties.
            _actionMenu = new Dictionary<string, Action<MoveDetailViewModel>>
            {
                                   {"StartMove", vm => vm.StartMove.Execute(null)},
                                   {"StopMove", vm => vm.StopMove.Execute(null)},
                                   {"ADConfirmation", vm => vm.ADConfirmation.Execute(null)},
                                   {"Rates", vm => vm.Rates.Execute(null)},
                                   {"EnterRailBilling", vm => vm.EnterRailBilling.Execute(null)},
                                   {"ChassisContainer", vm => vm.ChassisContainer.Execute(null)},
                                   {"ConfirmRailBilling", vm => vm.ConfirmRailBilling.Execute(null)},
                                   {"EmptyContainer", vm => vm.EmptyContainer.Execute(null)},
                                   {"RouteDetails", vm => vm.RouteDetails.Execute(null)},
                                   {"RouteSelection", vm => vm.RouteSelection.Execute(null)},
                                   {"SendDocument", vm => vm.SendDocument.Execute(null)},
                                   {"ViewEvents", vm => vm.ViewEvents.Execute(null)},
                                   {"SendSignature", vm => vm.SendSignature.Execute(null)},
                                   {"RetailESignature", vm => vm.RetailESignature.Execute(null)},
                                   {"DvirInformation", vm => vm.DvirInformation.Execute(null)},
                                   {"RequiredDocuments", vm => vm.RequiredDocuments.Execute(null)},
                                   {"PortDetention", vm => vm.PortDetentionCommand.Execute(null)},
                                   {"FinishMove", vm => vm.FinishMove.Execute(null)},
                                   {"RefreshHistory", vm => vm.RefreshHistory.Execute(null)},
                                   {"DeleteHistory", vm => vm.DeleteHistory.Execute(null)},
                                   {"PrintDoc", vm => vm.PrintDocCommand.Execute(null)}
                               };

            InitializeComponent();
            // Set after InitializeComponent because DocumentStatusList is created there; the
            // template receives this page as its parent value.
            DocumentStatusList.ItemTemplate = new DataTemplate(new DocumentStatusItemTemplate { parentValues = new object[] { this } }.LoadDataTemplate);

            ScreenName = "MOVEDETAILS_PAGE";

            // A null source filter accepts the message from any sender; each delivery replaces the
            // stored list and rebuilds the toolbar from scratch.
            MessagingCenter.Subscribe<TickedMessage, IList<ToolItems>>(this, "Send", (sender, arg) =>
            {
                _lstTools = arg;
                BuildToolbar();
            }, null);

            MessagingCenter.Subscribe<TickedMessage, List<ReferenceDetail>>(this, "OtherReferences", (sender, arg) =>
            {
                referenceList = arg;
                BuildReferenceGrid();
            }, null);

            // The "ScrollToBottom" message carries a tab name and is routed to ScrollToTop.
            MessagingCenter.Subscribe<TickedMessage, string>(this, "ScrollToBottom", (se, arg) => ScrollToTop(arg), null);
            MessagingCenter.Subscribe<TickedMessage, string>(this, "EntryFocus", (o, arg) => EntryFocus(arg), null);
           
        }

        protected override void OnDisappearing()
        {
            // Flags are cleared before the base handler runs, so every later appearance starts
            // with all entries marked unmodified.
            ResetEntryTracker();
            base.OnDisappearing();
        }

        void ResetEntryTracker()
        {
            IsBOLEntryModified = IsContainerNumberEntryModified = IsChassisNumberEntryModified = IsEmptyContainerEntryModified = IsWeightEntryModified = IsSealNumberEntryModified = IsTemperatureEntryModified = IsTemperatureUnitPickerModified = false;
        }

        /// <summary>
        /// Row 0 is a tappable header and rows 1..n hold one reference each; for example, 3
        /// references give 4 auto-height rows with the header in row 0. An empty or null list
        /// leaves the grid completely cleared.
        /// </summary>
        void BuildReferenceGrid()
        {
            isExpanded = false; //Collapsed by Default
            ReferenceGrid.Children.Clear();
            ReferenceGrid.RowDefinitions.Clear();
            ReferenceGrid.ColumnDefinitions.Clear();

            if (referenceList?.Count > 0)
            {
                // Count + 1 rows are created because one extra row is needed for the header.
                for (int i = 0; i < referenceList.Count + 1; i++)
                {
                    ReferenceGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                }
                ReferenceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(180, GridUnitType.Absolute) });
                ReferenceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                
                // The box, title and arrow share the same cell (columns 0 to 2 exclusive, row 0),
                // layered in this order so the box acts as the header background.
                BoxView boxView = new BoxView { BackgroundColor = Color.FromHex("#EAEAEA") };
                ReferenceGrid.Children.Add(boxView, 0, 2, 0, 1);

                Label lblReferences = new Label
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Margin = 15,
                    Text = AppResources.titleOtherReferenceNumbers,
                    FontSize = 17,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black
                };
                ReferenceGrid.Children.Add(lblReferences, 0, 2, 0, 1);

                arrowImage = new Image
                {
                    Source = isExpanded ? "up_arrow" : "chevron_down",
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Margin = new Thickness(0, 0, 15, 0)
                };
                ReferenceGrid.Children.Add(arrowImage, 0, 2, 0, 1);

                // One recognizer is attached to all three header views, so a tap anywhere on the
                // header toggles the state.
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) =>
                {
                    isExpanded = !isExpanded;
                    ShowHideOtherReferences(isExpanded);
                };

                boxView.GestureRecognizers.Add(tap);
                lblReferences.GestureRecognizers.Add(tap);
                arrowImage.GestureRecognizers.Add(tap);

                // In each row, col 0 places the description label and col 1 places the value
                // label; both labels are built on every pass, but only the one for the current
                // column is added.
                for (int row = 0; row < referenceList.Count; row++)
                {
                    for (int col = 0; col < 2; col++)
                    {
                        if (row >= referenceList.Count)
                            // If no more Keys, Break Here
                            break;
                        var reference = referenceList[row];
                        var lblRefKey = new Label
                        {
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            Margin = new Thickness(15, 15, 15, 0),
                            Text = reference.REFERENCE_CODE_DESCRIPTION,
                            FontSize = 14,
                            FontAttributes = FontAttributes.Bold,
                            TextColor = Color.Black
                        };

                        var lblRefValue = new Label
                        {
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            Margin = new Thickness(15, 15, 15, 0),
                            Text = reference.REFERENCE_VALUE,
                            FontSize = 14,
                            TextColor = Color.Black
                        };
                        if (col == 0)
                        {
                            // The +1 offset skips the header row, so reference 0 lands in grid row
                            // 1.
                            ReferenceGrid.Children.Add(lblRefKey, col, row + 1);
                        }
                        else
                        {
                            ReferenceGrid.Children.Add(lblRefValue, col, row + 1);
                        }
                    }
                }
                // Sets every reference row to height 0, leaving only the header visible on first
                // display.
                ShowHideOtherReferences(false); //Collapse on Initial

            }
        }

        /// <summary>
        /// Only rows 1..Count are resized and the header row is never hidden. This requires
        /// referenceList, arrowImage and Count + 1 row definitions, which exist only after a
        /// non-empty BuildReferenceGrid.
        /// </summary>
        void ShowHideOtherReferences(Boolean show)
        {
            arrowImage.Source = show ? "up_arrow" : "chevron_down";

            for (int row = 0; row < referenceList.Count; row++)
            {
                var targetRow = ReferenceGrid.RowDefinitions.ElementAt(row + 1);
                if (targetRow == null) break;

                if (show)
                {
                    targetRow.Height = GridLength.Auto;
                }
                else
                {
                    targetRow.Height = 0;

                }
            }
        }

        private void BuildToolbar()
        {
            // On platforms other than iOS and Android, the existing toolbar items are left
            // unchanged, but the back button is still enabled.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    BuildIosToolbar();
                    break;

                case Device.Android:
                    BuildAndToolbar();
                    break;
            }

            NavigationPage.SetHasBackButton(this, true);
        }

        private void BuildAndToolbar()
        {
            // Clearing first stops a repeated "Send" message from adding duplicate items.
            ToolbarItems.Clear();

            foreach (var toobarTool in _lstTools)
            {
                // Secondary order places each tool in the overflow menu; its Name is the only link
                // back to the tool when clicked.
                var toolbarItem = new ToolbarItem
                {
                    Text = toobarTool.Name,
                    Order = ToolbarItemOrder.Secondary
                };
                toolbarItem.Clicked += OnMenuOptionSelected;
                ToolbarItems.Add(toolbarItem);
            }
        }

        private void OnMenuOptionSelected(object sender, EventArgs e)
        {
            var toolbar = sender as ToolbarItem;

            if (toolbar == null) return;

            // The tool is matched by display text, so with duplicate names the first one wins;
            // First throws InvalidOperationException if no tool has that name.
            ToolItems action = _lstTools.First(x => x.Name == toolbar.Text);
            _actionMenu[action.Id].Invoke(ViewModel);
        }
        private void BuildIosToolbar()
        {
            ToolbarItems.Clear();

            // iOS gets a single primary button that opens an action sheet instead of one item per
            // tool.
            ToolbarItem toolbarItem = new ToolbarItem
            {
                Text =AppResources.btnOption,
                Command = new Command(ShowOptionsMenu),
                Order = ToolbarItemOrder.Primary
            };

            ToolbarItems.Add(toolbarItem);
        }
        private async void ShowOptionsMenu()
        {
            var lista = new List<string>();
            foreach (var toolbarTool in _lstTools)
            {
                lista.Add(toolbarTool.Name);
            }
            // Cancel or dismissal returns "Cancel" or null, which normally matches no tool and so
            // runs nothing.
            var chosenmenu = await DisplayActionSheet(null, "Cancel", null, lista.ToArray());
            // The loop does not stop at the first match, so every tool sharing the chosen name has
            // its action invoked.
            foreach (var item in _lstTools)
            {
                if (chosenmenu == item.Name)
                    _actionMenu[item.Id].Invoke(ViewModel);
            }
        }

        /// <summary>
        /// Each tab has its own toggle flag: the first tap scrolls and sets it, the next tap only
        /// clears it, and a third tap scrolls again. Unrecognized names do nothing, and a null name
        /// throws at the first Equals call.
        /// </summary>
        private async void ScrollToTop(string tabName)
        {
            StackLayout reqStackLayout = new StackLayout();
            // Every call waits 500 ms before checking the tab name or scrolling.
            await Task.Delay(500);
            if (tabName.Equals("Events"))
            {
                if (!isEventsTapped)
                {
                    reqStackLayout = EventsTab;
                    isEventsTapped = true;
                    await MoveScroll.ScrollToAsync(reqStackLayout, ScrollToPosition.Start, true);
                }
                else
                {
                    isEventsTapped = false;
                }
            }
            else if (tabName.Equals("Equipment"))
            {
                if (!isEquipmentTapped)
                {
                    reqStackLayout = EquipmentTab;
                    isEquipmentTapped = true;
                    await MoveScroll.ScrollToAsync(reqStackLayout, ScrollToPosition.Start, true);
                }
                else
                {
                    isEquipmentTapped = false;
                }
            }
            else if (tabName.Equals("Purchase Orders"))
            {
                if (!isOrdersTapped)
                {
                    reqStackLayout = PurchaseOrdersTab;
                    isOrdersTapped = true;
                    await MoveScroll.ScrollToAsync(reqStackLayout, ScrollToPosition.Start, true);
                }
                else
                {
                    isOrdersTapped = false;
                }
            }
            else if (tabName.Equals("General"))
            {
                if (!isGeneralTapped)
                {
                    reqStackLayout = GeneralTab;
                    isGeneralTapped = true;
                    await MoveScroll.ScrollToAsync(reqStackLayout, ScrollToPosition.Start, true);
                }
                else
                {
                    isGeneralTapped = false;
                }
            }
            else if (tabName.Equals("Notes"))
            {
                if (!isNotesTapped)
                {
                    reqStackLayout = NotesTab;
                    isNotesTapped = true;
                    await MoveScroll.ScrollToAsync(reqStackLayout, ScrollToPosition.Start, true);
                }
                else
                {
                    isNotesTapped = false;
                }
            }
            else if (tabName.Equals("DocumentStatus"))
            {
                if (!isDocumentStatusTapped)
                {
                    reqStackLayout = DocumentStatusTab;
                    isDocumentStatusTapped = true;
                    await MoveScroll.ScrollToAsync(reqStackLayout, ScrollToPosition.Start, true);
                }
                else
                {
                    isDocumentStatusTapped = false;
                }
            }
        }
        /// <summary>
        /// These are per-tab scroll toggles for ScrollToTop; ResetEntryTracker does not clear them,
        /// so they persist across disappear and appear.
        /// </summary>
        bool isEventsTapped, isEquipmentTapped, isOrdersTapped, isGeneralTapped, isNotesTapped, isDocumentStatusTapped;
    }
}
