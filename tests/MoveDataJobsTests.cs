using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using BRIRALIX.Drayage.TallaVio.Mobile.Droid.Infrastructure;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.PersistentStorage;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Dialog;
using BRIRALIX.Drayage.TallaVio.Mobile.Pages.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Dialog;
using BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move;
using Microsoft.Extensions.DependencyInjection;
using TallaVio.Server;
using Xunit;
using static TallaVio.Tests.AppSession;

namespace TallaVio.Tests
{
    /// <summary>
    /// From the program's start, logged in as the first driver, WO-700001 started
    /// from the assigned moves list, its data sent from its detail screen. Each test has a server
    /// and a device of its own, as the move changes on both; the truck stands at the move's
    /// origin.
    /// </summary>
    public class MoveDataJobsTests : IAsyncLifetime
    {
        private const string MoveId = "WO-700001";

        private readonly ServerFixture _server = new ServerFixture();

        public async Task InitializeAsync()
        {
            await _server.InitializeAsync();
            TestDevice.UseNewDataFolder();
            var move = _server.Move(MoveId);
            File.WriteAllText(TestDevice.PositionFile, FormattableString.Invariant($"{move.OriginLatitude},{move.OriginLongitude}"));
        }

        public Task DisposeAsync() => _server.DisposeAsync();

        /// <summary>
        /// The requests of this operation (Service/Operation) the server has taken.
        /// </summary>
        private List<T> Sent<T>(string operation)
        {
            lock (_server.Store())
                return _server.Store().Received.Where(r => r.Operation == operation && r.Result == 0).Select(r => (T)r.Request).ToList();
        }

        private int IndexOf(string operation)
        {
            lock (_server.Store())
                return _server.Store().Received.FindIndex(r => r.Operation == operation);
        }

        private static void WaitForShown(AppSession session, string alert)
        {
            WaitUntilOnMain(() => session.Shown.Contains(alert), $"the alert \"{alert}\"; alerts: {string.Join(" | ", session.Shown)}");
        }

        /// <summary>
        /// Logs in, opens the assigned moves and taps Start on the move's row, confirms, and waits
        /// for its detail screen showing it started.
        /// </summary>
        private static MoveDetailViewModel StartMove(AppSession session)
        {
            session.LogIn();
            Run(session.ViewModel<MainMenuViewModel>().GoToAssignedMovesCommand);
            session.WaitFor<AssignedMoves>();
            session.TapInRow<BEMoveDetail>(m => m.ExternalMoveId == MoveId, "btnStartMove");
            session.WaitFor<MoveDetails>();
            var detail = session.ViewModel<MoveDetailViewModel>();
            WaitUntilOnMain(() => detail.DetailGeneral?.MoveStatus == BEMoveDetail.STATUS_STARTED && !detail.IsLoading, MoveId + " started");
            return detail;
        }

        /// <summary>
        /// The arrival or departure the move waits for, confirmed from the detail screen a minute
        /// after the last one, as the app asks.
        /// </summary>
        private static void Confirm(MoveDetailViewModel detail)
        {
            new PersistentStorageManager().AddValue("ShareSaveDateHour", DateTime.UtcNow.AddMinutes(-1.5));
            Run(detail.ADConfirmation);
        }

        /// <summary>
        /// Back on the assigned moves, refreshes them from the server and opens the move's detail
        /// again.
        /// </summary>
        private static MoveDetailViewModel RefreshedDetail(AppSession session)
        {
            AppSession.OnMain(() => session.App.MainPage.Navigation.PopAsync());
            session.WaitFor<AssignedMoves>();
            var assigned = session.ViewModel<AssignedMovesViewModel>();
            Run(assigned.RefreshCommand);
            WaitForShown(session, $"{AppResources.titleInfo}: {AppResources.dataUpdatedMessage}");
            Run(assigned.SetCurrentMove, AppSession.OnMain(() => assigned.AssignedMoves.Single(m => m.ExternalMoveId == MoveId)));
            session.WaitFor<MoveDetails>();
            var detail = session.ViewModel<MoveDetailViewModel>();
            WaitUntilOnMain(() => detail.DetailGeneral != null && !detail.IsLoading, "the detail");
            return detail;
        }

        /// <summary>
        /// On a retail 53' move under the PST program the container typed on the
        /// additional-information screen is first checked with the service; commodity and piece
        /// type come from the master data; a weight out of range is refused with the screen's
        /// message; an RO driver's rail billing is kept until the origin departure, which sends it.
        /// </summary>
        [Fact]
        public void RailBillingWithASealAndWeightReachesTheServer()
        {
            var move = _server.Move(MoveId);
            move.IsRetailMove = move.EqpValidationFlag = true;
            move.Container_Size = "53";
            move.Container_Type = "DV";
            move.EquipmentPricingProgram = "PST";
            move.UnitPrefix = move.UnitNumber = move.CheckDigit = null;
            _server.Seed.Equipment.Add("BRXZ5001232");
            using (var session = AppSession.Start(_server))
            {
                var detail = StartMove(session);
                session.ChooseFromMenu(AppResources.menu_enter_rail_billing);
                session.WaitFor<SendAdditionalInformation>();
                var info = session.ViewModel<SendAdditionalInformationViewModel>();
                WaitUntilOnMain(() => info.Weight == "38200", "the move's additional information");
                Assert.Equal(new[] { "99", "CTN", "PLT", "DRM", "UN" }, AppSession.OnMain(() => info.LstPickerPieceType.Select(p => p.Code).ToArray()));

                Run(info.OnFocusCommoditySearch);
                session.Enter("TxtCommoditySearch", "Paper");
                Run(info.ItemTapCommand, AppSession.OnMain(() => info.CommodityList.Single()));
                session.Enter("TxtContainer", "BRXZ5001232");
                Run(info.ContainerNumberUnFocusCommand);
                WaitUntilOnMain(() => info.IsEquipmentValidationSuccess, "the equipment validation");
                session.Enter("TxtSealNumber", "SL900001");
                session.Enter("TxtWeight", "3000000000");
                session.Tap("BtnSendAdditionalInformation");
                WaitForShown(session, $"{AppResources.error}: {AppResources.weight_value_overflow}");

                session.Enter("TxtWeight", "40100");
                session.Tap("BtnSendAdditionalInformation");
                session.WaitFor<MoveDetails>();
                Assert.Empty(Sent<SendRailBillingRequest>("Moves/SendRailBilling"));

                Confirm(detail);
                WaitUntilOnMain(() => detail.DetailGeneral.CurrentState() == BEMoveDetail.ORIGIN_DEPARTURE, "the origin arrival");
                Confirm(detail);
                WaitUntilOnMain(() => Sent<SendRailBillingRequest>("Moves/SendRailBilling").Any(), "the rail billing");

                var sent = Sent<SendRailBillingRequest>("Moves/SendRailBilling").Single().BeAdditionalInformation;
                Assert.Equal(("BRXZ5001232", "SL900001", 40100, "PAP", "CTN"), (sent.ContainerNumber, sent.SealNumbers, sent.Weight, sent.CommodityCode, sent.PieceTypeCode));
                Assert.True(IndexOf("Moves/EquipmentValidation") >= 0 && IndexOf("Moves/EquipmentValidation") < IndexOf("Moves/SendRailBilling"));
                Assert.Equal(("SL900001", 40100), (move.SealNumbers, move.Weight));

                detail = RefreshedDetail(session);
                Assert.Equal(("SL900001", "40100", "BRXZ5001232"), AppSession.OnMain(() => (detail.SealNumber, detail.Weight, detail.DetailGeneral.GetContainerNumber())));
            }
        }

        /// <summary>
        /// A move planned without equipment asks for it at the origin departure, in the
        /// equipment-update popup: a container whose check digit is wrong is refused by the code's
        /// check; one on the terminal's stored peel-pile list passes the peel-pile check (reported
        /// to KeyStone) and is assigned with the chassis before the departure is sent.
        /// </summary>
        [Fact]
        public void AContainerWithAWrongCheckDigitIsRefusedAndARightOneIsAssigned()
        {
            var move = _server.Move(MoveId);
            move.UnitPrefix = move.UnitNumber = move.CheckDigit = move.ChassisPrefix = move.ChassisNumber = null;
            using (var session = AppSession.Start(_server))
            {
                var detail = StartMove(session);
                Confirm(detail);
                WaitUntilOnMain(() => detail.DetailGeneral.CurrentState() == BEMoveDetail.ORIGIN_DEPARTURE, "the origin arrival");
                Confirm(detail);
                session.WaitFor<EquipmentUpdatePopup>();
                var popup = session.ViewModel<EquipmentUpdatePopupViewModel>();

                session.Enter("TxtEmptyContainer", "TGHU4821931");
                session.Enter("TxtChassisAI", "BRXZ100234");
                Run(popup.EquipmentUpdateOkCommand);
                WaitUntilOnMain(() => popup.IsError, "the popup's error");
                Assert.Equal(AppResources.container_check_digit, popup.ErrorMessage);

                session.Enter("TxtEmptyContainer", "TGHU4821932");
                Run(popup.ContainerNumberUnFocusCommand);
                WaitUntilOnMain(() => popup.IsSelected && Sent<SendToKeyStonePeelPileRequest>("KeyStone/SendToKeyStonePeelPile").Any(), "the peel-pile check");
                Assert.Equal("Validation Successful", Sent<SendToKeyStonePeelPileRequest>("KeyStone/SendToKeyStonePeelPile").Single().EventName);
                Run(popup.EquipmentUpdateOkCommand);
                session.WaitFor<MoveDetails>();
                WaitUntilOnMain(() => detail.DetailGeneral.CurrentState() == BEMoveDetail.DESTINATION_ARRIVAL, "the origin departure");

                var sent = Sent<SendRailBillingRequest>("Moves/SendRailBilling").Single().BeAdditionalInformation;
                Assert.Equal(("TGHU4821932", "BRXZ100234"), (sent.ContainerNumber, sent.ChassisNumberComplete));
                Assert.Equal(("TGHU", "482193", "2", "BRXZ", "100234"), (move.UnitPrefix, move.UnitNumber, move.CheckDigit, move.ChassisPrefix, move.ChassisNumber));
                Assert.Equal(("TGHU4821932", "BRXZ100234"), AppSession.OnMain(() => (detail.DetailGeneral.GetContainerNumber(), detail.DetailGeneral.GetChassisNumber())));
            }
        }

        /// <summary>
        /// On the move screen of a move planned without equipment, a container typed in the
        /// Equipment section is checked (a wrong check digit is refused) and kept; its buttons
        /// open the equipment popup and the chassis and container assignment screen.
        /// </summary>
        [Fact]
        public void TheMoveScreensEquipmentControlsWork()
        {
            var move = _server.Move(MoveId);
            move.UnitPrefix = move.UnitNumber = move.CheckDigit = move.ChassisPrefix = move.ChassisNumber = null;
            move.CheckPeelPile = false;
            using (var session = AppSession.Start(_server))
            {
                var detail = StartMove(session);
                session.Tap("btnAddEquipment");
                session.WaitFor<EquipmentUpdatePopup>();
                // Closed once it has loaded, so that its auto-close timer is stopped with it
                var popup = session.ViewModel<EquipmentUpdatePopupViewModel>();
                WaitUntilOnMain(() => popup.Title != null, "the popup to load");
                AppSession.OnMain(() => Rg.Plugins.Popup.Services.PopupNavigation.PopAsync());
                session.WaitFor<MoveDetails>();

                session.Tap("btnChassisContainer");
                session.WaitFor<AssignChasisAndCointainer>();
                AppSession.OnMain(() => session.App.MainPage.Navigation.PopAsync());
                session.WaitFor<MoveDetails>();

                session.EnterAndLeave("ContainerEntry", "TGHU4821931");
                WaitForShown(session, $"{AppResources.error}: {AppResources.container_check_digit}");
                session.EnterAndLeave("ContainerEntry", "TGHU4821932");
                WaitUntilOnMain(() => detail.DetailGeneral.LocalContainerNumber == "TGHU4821932", "the container kept");
            }
        }

        /// <summary>
        /// The empty container reported from its screen is recorded on the move.
        /// </summary>
        [Fact]
        public void AnEmptyContainerReportIsRecorded()
        {
            using (var session = AppSession.Start(_server))
            {
                var detail = StartMove(session);
                session.Tap("btnEmptyContainer");
                session.WaitFor<EmptyContainerView>();
                session.Enter("TxtEmptyContainer", "CSQU3054383");
                session.Tap("EmptyContainerSaveButton");
                WaitForShown(session, $"{AppResources.titleInfo}: {AppResources.emptyContainerConfirmation}");
                session.WaitFor<MoveDetails>();

                var sent = Sent<SendEmptyContainer>("Moves/SendEmptyContainer").Single().BeEmptyContainerRequest;
                Assert.Equal(("CSQU", "305438", "3"), (sent.EmptyContainerPrefix, sent.EmptyContainerNumber, sent.EmptyContainerCheckDigit));
                Assert.Equal(("CSQU", "305438", "3"), (_server.Move(MoveId).EmptyContainerPrefix, _server.Move(MoveId).EmptyContainerNumber, _server.Move(MoveId).EmptyContainerCheckDigit));
                WaitUntilOnMain(() => detail.DetailGeneral.GetEmptyContainerNumber() == "CSQU3054383", "the empty container on the move");
            }
        }
    }
}
