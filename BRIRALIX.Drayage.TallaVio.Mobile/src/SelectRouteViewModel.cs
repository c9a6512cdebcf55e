/*
 * Lets the user choose a route for the move held in DetailGeneral, which must be assigned before
 * the page is pushed. On push it requests the routes between the move's origin and destination and
 * marks those whose details are already stored locally. Tapping a route opens a summary page. On
 * acceptance it registers the choice with the service, writes it into the move, and then either
 * downloads and stores the route details or reuses the stored copy when its last-update value
 * still matches. Then it runs a selection callback and removes its own page. While the summary
 * page is open, ActionRouteSelectionADAuto is parked in ActionRouteTemp so that OnDisappearing
 * does not fire it, and it is restored on accept or deny.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Util;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Obsalia;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Obsalia;

namespace BRIRALIX.Drayage.TallaVio.Mobile
{
    public sealed class SelectRouteViewModel : CustomViewModelBase
    {
        private readonly INavigator _navigator;
        private readonly IWebServiceCallingInfomationProvider _webServiceCallingInfomationProvider;
        private readonly IRouteDetailsRepository _routeDetailsRepository;
        private readonly IReadMove _readMove;
        /// <summary>
        /// Move whose external id, origin and destination feed every service request here; on
        /// acceptance the chosen route is written into it and persisted.
        /// </summary>
        private BEMoveDetail _detailGeneral;
        /// <summary>
        /// Route tapped most recently, kept so RouteItemAccepted and GetListDetailsRoutes can use
        /// it after the summary page calls back.
        /// </summary>
        private BERoute beRouteItem;
        private BERouteObsalia beRouteObsalia;
        /// <summary>
        /// Callback run once a route is set; when it is non-null, it is chosen over
        /// ActionRouteSelectionADAuto.
        /// </summary>
        public Action ActionRouteSelection { get; set; }
        /// <summary>
        /// Also invoked from OnDisappearing whenever non-null, so each path that runs it
        /// deliberately clears or parks it first.
        /// </summary>
        public Action ActionRouteSelectionADAuto { get; set; }

        /// <summary>
        /// Holds ActionRouteSelectionADAuto while the summary page is shown and hands it back on
        /// accept or deny.
        /// </summary>
        public Action ActionRouteTemp { get; set; }

        /// <summary>
        /// Its TaskCompletionSource is completed with true when this page disappears for any reason
        /// other than opening the summary, which releases whatever awaits that task.
        /// </summary>
        public PopupLock _popupLock { get; set; }
        /// <summary>
        /// True between pushing the summary page and this page reappearing, so that disappearance
        /// caused by the push does not release the popup lock.
        /// </summary>
        private bool _summaryPushed;
        public SelectRouteViewModel(INavigator navigator, IWebServiceCallingInfomationProvider webServiceCallingInfomationProvider, IRouteDetailsRepository routeDetailsRepository, IReadMove readMove)
        {
            _navigator = navigator;
            _webServiceCallingInfomationProvider = webServiceCallingInfomationProvider;
            _routeDetailsRepository = routeDetailsRepository;
            _readMove = readMove;
        }

        public override void OnPushed()
        {
            // This screen marks itself as not valid for GeofenceTallaVio while it is shown.
            GeofenceTallaVio.isValidScreen = false;
            // The refresh command reruns the same fetch as the initial load.
            GetRouteListCommand = CreateCommand(() => { GetListRoute(); });
            // Not awaited, because GetListRoute is async void: OnPushed continues as soon as the
            // first await inside it yields.
            GetListRoute();
            base.OnPushed();
        }

        public override void OnAppearing()
        {
            // Reset on return from the summary page, so a later real exit releases the popup lock
            // again.
            _summaryPushed = false;
            base.OnAppearing();
        }

        public override void OnDisappearing()
        {
            // This runs on every disappearance, including the push of the summary page, which is
            // why GetRouteItemCommand moves the callback aside beforehand.
            if (ActionRouteSelectionADAuto != null)
            {
                ActionRouteSelectionADAuto();
            }
            if (_popupLock != null && !_summaryPushed)
            {
                // TrySetResult does not throw if the task was already completed by an earlier
                // disappearance.
                _popupLock.TaskCompletionSource.TrySetResult(true);
            }
        }

        #region Properties

        public BEMoveDetail DetailGeneral
        {
            get { return _detailGeneral; }
            set { SetProperty(ref _detailGeneral, value); }
        }

        private IList<BERoute> _beRouteList;

        public IList<BERoute> BERouteList
        {
            get { return _beRouteList; }
            set { SetProperty(ref _beRouteList, value); }
        }

        #endregion Properties

        #region FuncAsync

        private async void GetListRoute()
        {
            if (DetailGeneral == null)
            {
                await ShowOkAlert(AppResources.titleInfo, AppResources.lblObjectError);
            }
            else
            {
                using (StartLoading(AppResources.act_route_move_title_downloading))
                {
                    var task = new ObsaliaTask();
                    // Shared request fields are filled first; the move-specific fields below are
                    // set afterwards.
                    _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);
                    task.ExternalMoveId = DetailGeneral.ExternalMoveId;
                    task.OriginId = DetailGeneral.OriginId;
                    task.DestinationId = DetailGeneral.DestinationId;
                    // Listing is not tied to one route, so the route id is sent empty.
                    task.RouteId = string.Empty;
                    task.VSendEmail = 0;
                    task.obsaliaWS = ObsaliaWS.ObsaliaWSType.LST_ROUTE_EXT;
                    var result = await TaskManager.Current.ExecuteTaskAsync<BEObsalia>(task);
                    // Only a null response or Result 99 counts as failure here; any other code
                    // goes on to read the route list.
                    if (result == null || result.Result == 99)
                    {
                        if (result != null)
                        {
                            // When the failure is a session expiry, the auto-login path runs
                            // instead of the connection alert.
                            if (SessionHelper.SessionExpiryValidator(result))

                            {
                                Logger.Current.LogInfo("AutoLogin from GetListRoute");
                                HandleSessionExpiry(true);
                                return;
                            }
                        }
                        await ShowOkAlert(AppResources.dialog_connection_title, AppResources.dialog_connection_message);
                    }
                    else
                    {
                        if (result.RouteList == null || result.RouteList.Length == 0)
                        {
                            await ShowOkAlert(AppResources.titleInfo, AppResources.route_list_empty);
                        }
                        else
                        {
                            // Copying and then clearing gives an empty, growable list of the same
                            // route type, which the loop refills.
                            var beRouteListTemp = result.RouteList.ToList();
                            beRouteListTemp.Clear();
                            foreach (var x in result.RouteList.ToList())
                            {
                                // Stored details are keyed by the route id as a string, so route
                                // 42 is marked downloaded when key "42" exists.
                                if (_routeDetailsRepository.FindByKey(x.RouteId.ToString()) != null)
                                {
                                    x.Downloaded = AppResources.lblDownloaded;
                                }
                                beRouteListTemp.Add(x);
                            }
                            // The bound property is replaced once, after every route has been
                            // checked.
                            BERouteList = beRouteListTemp;
                        }
                    }
                }
            }
        }

        #endregion FuncAsync

        #region Commands

        public ICommand GetRouteListCommand { get; private set; }

        /// <summary>
        /// The getter builds a new command on each read, and each one captures the current page
        /// instance.
        /// </summary>
        public ICommand GetRouteItemCommand
        {
            get
            {
                return CreateCommand<BERoute>(beRoute =>
                {
                    if (ActionRouteSelectionADAuto != null)
                    {
                        // Parked so the OnDisappearing triggered by the summary push finds it null
                        // and does not run it.
                        ActionRouteTemp = ActionRouteSelectionADAuto;
                        ActionRouteSelectionADAuto = null;
                    }
                    beRouteItem = beRoute;
                    // Set before the push so OnDisappearing skips releasing the popup lock.
                    _summaryPushed = true;
                    _navigator.PushAsync<SummaryRouteViewModel>(x =>
                    {
                        x.BERouteItem = beRoute;
                        // The summary page reports the user's decision through these two
                        // callbacks.
                        x.RouteDeniedAction = this.RouteItemDenied;
                        x.RouteAcceptedAction = this.RouteItemAccepted;
                    });
                });
            }
        }

        private async void RouteItemAccepted()
        {
            // Restores the callback parked when the summary page was opened.
            if (ActionRouteTemp != null)
            {
                ActionRouteSelectionADAuto = ActionRouteTemp;
                ActionRouteTemp = null;
            }
            // Stays true, so details are downloaded, unless a stored copy with a matching
            // last-update value is found below.
            var showMapsDetails = true;
            if (beRouteItem == null)
            {
                await ShowOkAlert(AppResources.titleInfo, AppResources.lblObjectError);
            }
            else
            {
                using (StartLoading(AppResources.act_route_move_title_setting))
                {
                    var task = new ObsaliaTask();
                    _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);
                    task.ExternalMoveId = DetailGeneral.ExternalMoveId;
                    task.OriginId = DetailGeneral.OriginId;
                    task.DestinationId = DetailGeneral.DestinationId;
                    task.RouteId = beRouteItem.RouteId.ToString();
                    task.VSendEmail = 0;
                    task.obsaliaWS = ObsaliaWS.ObsaliaWSType.SEL_ROUTE_EXT;
                    var result = await TaskManager.Current.ExecuteTaskAsync<BEObsalia>(task);
                    // Stricter than the listing check: any non-zero Result is treated as failure
                    // for the selection call.
                    if (result == null || result.Result != 0)
                    {
                        if (result != null)
                        {
                            if (SessionHelper.SessionExpiryValidator(result))

                            {
                                Logger.Current.LogInfo("AutoLogin from RouteItemAccepted");
                                HandleSessionExpiry(true);
                                return;
                            }
                        }
                        await ShowOkAlert(AppResources.dialog_connection_title, AppResources.dialog_connection_message);
                        // Leaves the move unchanged and the page open after a failed selection.
                        return;
                    }
                    else
                    {
                        if (beRouteItem != null)
                        {
                            // Validando con cual actualizarle las rutas
                            var beRouteDetailsInnerModel = _routeDetailsRepository.FindAll(x => x.id.Equals(beRouteItem.RouteId.ToString()));
                            if (beRouteDetailsInnerModel != null)
                            {
                                if (beRouteDetailsInnerModel.Count() > 0)
                                {
                                    var beRouteObsaliaTemp = beRouteDetailsInnerModel.First();//Entre los Details selecte el Primero
                                    if (beRouteObsaliaTemp != null)
                                    {
                                        // If the stored copy's last update differs from the
                                        // route's, the copy is deleted so fresh details are
                                        // downloaded; if it matches, the stored details are reused
                                        // and no download is made.
                                        if (!beRouteObsaliaTemp.RouteLastUpdate.Equals(beRouteItem.LastUpdateRoutePoint))
                                        {
                                            _routeDetailsRepository.Delete(beRouteObsaliaTemp.id, true);
                                        }
                                        else
                                        {
                                            showMapsDetails = false;
                                        }
                                    }
                                }
                            }
                            // The selection is written into the move and persisted before any
                            // details are fetched.
                            DetailGeneral.IdRouteMoveSelected = beRouteItem.RouteId;
                            DetailGeneral.LastUpdateRoutePoint = beRouteItem.LastUpdateRoutePoint.ToString();// guardar string en base de datos
                            DetailGeneral.IsRouteMoveSelected = true;
                            DetailGeneral.RouteMoveName = beRouteItem.Name;
                            DetailGeneral.RouteMoveDescription = beRouteItem.Description;
                            DetailGeneral.RouteMoveDirectionsSummary = beRouteItem.DirectionsSummary;
                            DetailGeneral.RouteMoveName = beRouteItem.Name;
                            _readMove.UpdateMove(DetailGeneral);
                        }
                    }
                }
                // beRouteItem is known to be non-null here, because the null case took the alert
                // branch.
                if (showMapsDetails)
                {
                    // Not awaited: this method's loading scope has already closed, and
                    // GetListDetailsRoutes opens its own and finishes the selection flow itself.
                    GetListDetailsRoutes(beRouteItem.RouteId);
                }
                else
                {
                    // ActionRouteSelection takes precedence; the ADAuto callback runs only when it
                    // is absent.
                    if (ActionRouteSelection != null)
                    {
                        ActionRouteSelection();
                    }
                    else if (ActionRouteSelectionADAuto != null)
                    {
                        ActionRouteSelectionADAuto();
                        // Cleared so that OnDisappearing does not run it again as the page goes.
                        ActionRouteSelectionADAuto = null;
                    }
                    // Pops this page once the callback has run and the stored details are reused.
                    _navigator.RemoveLastPageFromStack();
                }
            }
        }

        /// <summary>
        /// Denying only restores the parked callback; the page stays open so another route can be
        /// picked.
        /// </summary>
        private async void RouteItemDenied()
        {
            if (ActionRouteTemp != null)
            {
                ActionRouteSelectionADAuto = ActionRouteTemp;
                ActionRouteTemp = null;
            }
        }

        private async void GetListDetailsRoutes(int routeId)
        {
            if (DetailGeneral == null)
            {
                await ShowOkAlert(AppResources.titleInfo, AppResources.lblObjectError);
            }
            else
            {
                using (StartLoading(AppResources.act_route_move_title_calculating))
                {
                    var task = new ObsaliaTask();
                    _webServiceCallingInfomationProvider.FillTaskDefinition(ref task);
                    task.ExternalMoveId = DetailGeneral.ExternalMoveId;
                    task.OriginId = DetailGeneral.OriginId;
                    task.DestinationId = DetailGeneral.DestinationId;
                    task.RouteId = routeId.ToString();
                    task.VSendEmail = 0;
                    // Requests the point-by-point details of the accepted route.
                    task.obsaliaWS = ObsaliaWS.ObsaliaWSType.DEA_ROUTE_EXT;

                    var result = await TaskManager.Current.ExecuteTaskAsync<BEObsalia>(task);
                    // As with listing, only a null response or Result 99 is treated as failure.
                    if (result == null || result.Result == 99)
                    {
                        if (result != null)
                        {
                            if (SessionHelper.SessionExpiryValidator(result))

                            {
                                Logger.Current.LogInfo("AutoLogin from GetListDetailsRoutes");
                                HandleSessionExpiry(true);
                                return;
                            }
                        }
                        await ShowOkAlert(AppResources.dialog_connection_title, AppResources.dialog_connection_message);
                    }
                    else
                    {
                        if (result.RouteDetailsList == null || result.RouteDetailsList.Length == 0)
                        {
                            await ShowOkAlert(AppResources.error, AppResources.error_route_list_details);
                        }
                        else
                        {
                            var detailssRouteList = new List<BERouteDetails>();

                            foreach (var x in result.RouteDetailsList)
                            {
                                // Each detail is tagged long or short from its distance before it
                                // is stored.
                                x.GroupType = GetGroupType(x.Distance);
                                detailssRouteList.Add(x);
                            }
                            // The record stores RouteLastUpdate so the next acceptance of this
                            // route can compare it and skip the download.
                            beRouteObsalia = new BERouteObsalia()
                            {
                                id = DetailGeneral.IdRouteMoveSelected.ToString(),
                                Pro = DetailGeneral.ExternalMoveId,
                                RouteName = DetailGeneral.RouteMoveName,
                                RouteDescription = DetailGeneral.RouteMoveDirectionsSummary,
                                RouteLastUpdate = beRouteItem.LastUpdateRoutePoint,
                                BeRouteDetailsList = detailssRouteList.ToArray()
                            };
                            // Saved under the selected route id, so GetListRoute will mark this
                            // route as downloaded from now on.
                            _routeDetailsRepository.Add(beRouteObsalia, true);
                            if (ActionRouteSelection != null)
                            {
                                ActionRouteSelection();
                            }
                            else if (ActionRouteSelectionADAuto != null)
                            {
                                ActionRouteSelectionADAuto();
                                // Cleared so that OnDisappearing does not run it again as the page goes.
                                ActionRouteSelectionADAuto = null;
                            }
                            // After the callback, this page removes itself just as in the reuse
                            // path.
                            _navigator.RemoveLastPageFromStack();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The threshold is strictly greater than 5: a distance of 5 gives SHORT_GROUP, while 5.01
        /// gives LONG_GROUP.
        /// </summary>
        private int GetGroupType(decimal Distance)
        {
            if (Distance > 5)
            {
                return BERouteObsalia.LONG_GROUP;
            }
            else
            {
                return BERouteObsalia.SHORT_GROUP;
            }
        }
    }

    #endregion Commands
}
