// Part of the back-end stand-in (see Program.cs): what the moves, KeyStone, waybill, shipment
// tracking, push-notification and route (Obsalia) operations do to the moves held in memory, and
// what is kept of what the app sends.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Newtonsoft.Json;

using BRIRALIX.Drayage.TallaVio.Mobile.Common;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

namespace TallaVio.Server
{
    /// <summary>
    /// A POST as it came in: the driver, the operation (Service/Operation), the request and the
    /// answer's result.
    /// </summary>
    public class Received
    {
        public Received(string driver, string operation, object request, BEResult answer)
        {
            Driver = driver;
            Operation = operation;
            Request = request;
            Result = answer?.Result ?? 0;
            Message = answer?.ResultMessage;
        }

        public string Driver { get; }
        public string Operation { get; }
        public DateTime Time { get; } = DateTime.UtcNow;
        public object Request { get; }
        public int Result { get; }
        public string Message { get; }
    }

    /// <summary>
    /// An arrival or departure at a move's origin or destination: the app's BEOrder or
    /// BEArrivalDeparture copied by name, the position it was sent from, how it was sent (Source:
    /// Manual, Auto, PortDetentionManual, PortDetentionAuto, or the signature it came with) and its
    /// time read from ActivityDate and ActivityTime.
    /// </summary>
    public class SentEvent
    {
        public int MoveId { get; set; }
        public string ExternalMoveId { get; set; }
        public string OriginDestinationIndicator { get; set; }
        public string ArriveDepartIndicator { get; set; }
        public string ActivityDate { get; set; }
        public string ActivityTime { get; set; }
        public string ActivityTimeZone { get; set; }
        public string LateReasonCode { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public string Source { get; set; }
        public DateTime Time { get; set; }

        public static SentEvent Of(object order, double? latitude, double? longitude)
        {
            var moveEvent = Store.Copy<SentEvent>(order);
            if (moveEvent != null)
            {
                moveEvent.Latitude = latitude;
                moveEvent.Longitude = longitude;
            }
            return moveEvent;
        }
    }

    /// <summary>
    /// A route (Obsalia) between two facilities, with its points.
    /// </summary>
    public class ObsaliaRoute
    {
        public string OriginId { get; set; }
        public string DestinationId { get; set; }
        public BERoute Detail { get; set; }
        public BERouteDetails[] Points { get; set; }
    }

    public partial class Store
    {
        private static readonly string[] Closed = { BEMoveDetail.STATUS_COMPLETED, BEMoveDetail.STATUS_FINISHED, BEMoveDetail.STATUS_REJECTED };

        public List<Received> Received { get; } = new List<Received>();

        public List<SentEvent> Events { get; } = new List<SentEvent>();

        /// <summary>The last position each driver sent, by user name.</summary>
        public Dictionary<string, SavePositionRequest> Positions { get; } = new Dictionary<string, SavePositionRequest>();

        /// <summary>The device tokens subscribed to push notifications, by user name.</summary>
        public Dictionary<string, HashSet<string>> Subscriptions { get; } = new Dictionary<string, HashSet<string>>();

        internal static T Copy<T>(object from)
        {
            return from == null ? default(T) : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(from));
        }

        private static BEResult Ok()
        {
            return new BEResult { Result = 0 };
        }

        public BEResult Verify(Driver driver)
        {
            return new BEResult { ViewRates = driver.ViewRates, ManualAcceptReject = driver.ManualAcceptReject, IsDriverScanner = driver.IsDriverScanner, IsROUser = driver.IsROUser };
        }

        /// <summary>
        /// The driver's move by its external id, or by its move id when no external id is given;
        /// an unknown one is refused as the service does (MOVE_DOSENT_EXIST).
        /// </summary>
        public Move FindMove(Driver driver, string externalMoveId, int? moveId = null)
        {
            return Seed.Moves.FirstOrDefault(m => m.Driver == driver.UserName && (string.IsNullOrEmpty(externalMoveId)
                       ? m.Detail.MoveId == moveId
                       : string.Equals(m.Detail.ExternalMoveId, externalMoveId, StringComparison.OrdinalIgnoreCase)))
                   ?? throw new Refusal(12, "Move " + (string.IsNullOrEmpty(externalMoveId) ? moveId.ToString() : externalMoveId) + " does not exist.");
        }

        public BEMoveDetail Find(Driver driver, string externalMoveId, int? moveId = null)
        {
            return Served(FindMove(driver, externalMoveId, moveId).Detail);
        }

        /// <summary>
        /// A move as served: the app starts a move only when the ResultMessage of its detail
        /// equals the one it downloaded.
        /// </summary>
        private static BEMoveDetail Served(BEMoveDetail move)
        {
            move.ResultMessage = move.ResultMessage ?? "OK";
            return move;
        }

        private BEMoveDetail Open(Driver driver, string externalMoveId, int? moveId = null)
        {
            var move = Find(driver, externalMoveId, moveId);
            if (Closed.Contains(move.MoveStatus))
                throw new Refusal(102, "Move " + move.ExternalMoveId + " is closed (status " + move.MoveStatus + ").");
            return move;
        }

        private static void Started(BEMoveDetail move)
        {
            if (move.MoveStatus != BEMoveDetail.STATUS_STARTED)
                throw new Refusal(1, "TRKCode:2 Move " + move.ExternalMoveId + " has not been started.");
        }

        public BEResult StartMove(Driver driver, StartMoveRequest request)
        {
            var move = Open(driver, request.ExternalMoveId);
            if (move.MoveStatus == BEMoveDetail.STATUS_PLANNED)
                throw new Refusal(102, "Move " + move.ExternalMoveId + " is planned: accept it before starting it.");
            foreach (var other in Seed.Moves.Where(m => m.Driver == driver.UserName))
                other.Detail.CurrentMove = false;
            move.MoveStatus = BEMoveDetail.STATUS_STARTED;
            move.CurrentMove = true;
            return Ok();
        }

        public BEResult StopMove(Driver driver, StopMoveRequest request)
        {
            var move = Open(driver, request.ExternalMoveId, request.MoveId);
            Started(move);
            move.MoveStatus = BEMoveDetail.STATUS_STOPPED;
            move.CurrentMove = false;
            return Ok();
        }

        public BEResult FinishMove(Driver driver, FinishMoveRequest request)
        {
            var move = Open(driver, request.PExternalMoveId, request.PMoveId);
            Started(move);
            move.MoveStatus = BEMoveDetail.STATUS_COMPLETED;
            move.CurrentMove = false;
            return Ok();
        }

        /// <summary>
        /// Operation 1 accepts the listed planned moves (they become assigned), 2 declines them
        /// (they leave the driver's plan); the other operations only report the list.
        /// </summary>
        public BEResult AcceptReject(Driver driver, AcceptRejectRequest request)
        {
            var moves = (request.BEAcceptReject ?? new List<BEAcceptReject>()).Select(item =>
                string.IsNullOrEmpty(item.UnitNumber) || string.Equals(item.UnitNumber, driver.UserName, StringComparison.OrdinalIgnoreCase)
                    ? Find(driver, null, item.MoveId)
                    : throw new Refusal(2, "Unit " + item.UnitNumber + " is not driver " + driver.UserName + ".")).ToList();
            foreach (var move in moves.Where(m => m.MoveStatus == BEMoveDetail.STATUS_PLANNED))
            {
                if (request.Operation == 1)
                    move.MoveStatus = BEMoveDetail.STATUS_ASSIGNED;
                else if (request.Operation == 2)
                    move.MoveStatus = BEMoveDetail.STATUS_REJECTED;
            }
            return Ok();
        }

        /// <summary>
        /// The move an event is for, once the event's indicators and time are read; the event is
        /// not kept yet.
        /// </summary>
        private BEMoveDetail Check(Driver driver, string source, SentEvent moveEvent)
        {
            if (moveEvent == null)
                throw new Refusal(102, "No event was sent.");
            var move = Open(driver, moveEvent.ExternalMoveId, moveEvent.MoveId);
            if (!new[] { "O", "D" }.Contains(moveEvent.OriginDestinationIndicator) || !new[] { "A", "D" }.Contains(moveEvent.ArriveDepartIndicator))
                throw new Refusal(102, "Unknown event " + moveEvent.OriginDestinationIndicator + moveEvent.ArriveDepartIndicator + ".");
            if (!DateTime.TryParseExact(moveEvent.ActivityDate + moveEvent.ActivityTime, "yyyyMMddHH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var time))
                throw new Refusal(102, "Unreadable activity date and time " + moveEvent.ActivityDate + " " + moveEvent.ActivityTime + ".");
            moveEvent.Source = source;
            moveEvent.Time = time;
            return move;
        }

        /// <summary>
        /// An arrival or departure: refused out of order (an arrival after the departure from the
        /// same place, a departure before the arrival); otherwise its time goes on the move, whose
        /// time for it is then no longer requested.
        /// </summary>
        public BEResult Event(Driver driver, string source, SentEvent moveEvent)
        {
            var move = Check(driver, source, moveEvent);
            var origin = moveEvent.OriginDestinationIndicator == "O";
            var arrival = moveEvent.ArriveDepartIndicator == "A";
            var place = (origin ? "origin" : "destination") + " of move " + move.ExternalMoveId;
            if (arrival && !string.IsNullOrEmpty(origin ? move.OriginDepartureDate : move.DestinationDepartureDate))
                throw new Refusal(1, "TRKCode:4 The departure from the " + place + " has already been sent.");
            if (!arrival && string.IsNullOrEmpty(origin ? move.OriginArrivalDate : move.DestinationArrivalDate))
                throw new Refusal(1, "TRKCode:6 The arrival at the " + place + " has not been sent.");

            var time = moveEvent.Time.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
            if (origin && arrival)
            {
                move.OriginArrivalDate = time;
                move.OriginArrivalTimeRequested = false;
            }
            else if (origin)
            {
                move.OriginDepartureDate = time;
                move.OriginDepartTimeRequested = false;
            }
            else if (arrival)
            {
                move.DestinationArrivalDate = time;
                move.DestinationArrivalTimeRequested = false;
            }
            else
            {
                move.DestinationDepartureDate = time;
                move.DestinationEndTimeRequested = false;
            }
            Events.Add(moveEvent);
            return Ok();
        }

        /// <summary>
        /// A port-detention arrival, taken only where the move's data says the place has port
        /// detention.
        /// </summary>
        public BEResult PortDetention(Driver driver, string source, SentEvent moveEvent)
        {
            var move = Check(driver, source, moveEvent);
            var origin = moveEvent.OriginDestinationIndicator == "O";
            if ((origin ? move.PortDetentionFlagOrigin : move.PortDetentionFlagDestination) != true)
                throw new Refusal(1, "There is no port detention at " + (origin ? move.OriginName : move.DestinationName) + ".");
            if (moveEvent.ArriveDepartIndicator != "A")
                throw new Refusal(102, "Port detention takes an arrival only.");
            Events.Add(moveEvent);
            return Ok();
        }

        private static bool IsContainer(string number)
        {
            return number != null && number.Length == 11 && number.Take(4).All(char.IsLetter) && number.Skip(4).All(char.IsDigit)
                   && CodeUtils.CalculateCheckDigit(number.Substring(0, 10)) == number[10] - '0';
        }

        /// <summary>
        /// A container number with its check digit (eleven characters) must be a valid ISO 6346
        /// number, as the app checks it.
        /// </summary>
        private static string CheckedContainer(string number)
        {
            number = (number ?? string.Empty).Trim().ToUpperInvariant();
            if (number.Length == 11 && !IsContainer(number))
                throw new Refusal(102, "Container " + number + " has a wrong check digit.");
            return number;
        }

        private static void Set(string value, Action<string> set)
        {
            if (!string.IsNullOrEmpty(value))
                set(value);
        }

        /// <summary>
        /// Rail billing and equipment updates: what was sent goes on the move, and a loaded move
        /// gets its waybill (rail bill confirmation) number.
        /// </summary>
        public BEResult RailBilling(Driver driver, BEAdditionalInformation information)
        {
            if (information == null)
                throw new Refusal(102, "No rail billing was sent.");
            var move = Open(driver, information.ExternalMoveId, information.MoveId);
            var container = CheckedContainer(string.IsNullOrEmpty(information.ContainerNumber)
                ? information.UnitPrefix + information.UnitNumber + information.CheckDigit
                : information.ContainerNumber);
            if (container.Length >= 10)
            {
                move.UnitPrefix = container.Substring(0, 4);
                move.UnitNumber = container.Substring(4, 6);
                move.CheckDigit = container.Substring(10);
            }
            var chassis = string.IsNullOrEmpty(information.ChassisNumberComplete)
                ? information.ChassisPrefix + information.ChassisNumber
                : information.ChassisNumberComplete.Trim().ToUpperInvariant();
            if (chassis.Length > 4)
            {
                var prefix = char.IsLetter(chassis[3]) ? 4 : 3;
                move.ChassisPrefix = chassis.Substring(0, prefix);
                move.ChassisNumber = chassis.Substring(prefix);
            }
            Set(information.Container_Size, v => move.Container_Size = v);
            Set(information.Container_Type, v => move.Container_Type = v);
            Set(information.Chassis_Size, v => move.Chassis_Size = v);
            Set(information.Chassis_Type, v => move.Chassis_Type = v);
            Set(information.SealNumbers, v => move.SealNumbers = v);
            Set(information.BolNumber, v => move.BillOfLadingNumber1 = v);
            Set(information.CommodityCode, v => move.CommodityCode = v);
            Set(information.CommodityDescription, v => move.CommodityDescription = v);
            Set(information.PieceTypeCode, v => move.PieceTypeCode = v);
            Set(information.PieceCountUnits, v => move.PieceCountUnits = v);
            Set(information.ShipmentValue, v => move.ShipmentValue = v);
            Set(information.ShipmentValueCurrency, v => move.ShipmentValueCurrency = v);
            Set(information.ParkingLocation, v => move.ParkingLocation = v);
            Set(information.Container_Temp, v => move.Container_Temp = v);
            Set(information.Container_Temp_Unit, v => move.Container_Temp_Unit = v);
            if (information.PieceCount > 0)
                move.PieceCount = information.PieceCount.ToString(CultureInfo.InvariantCulture);
            if (information.Weight > 0)
                move.Weight = information.Weight;
            move.ContainerDamaged = information.Container_Damaged ?? move.ContainerDamaged;
            move.ChassisDamaged = information.Chassis_Damaged ?? move.ChassisDamaged;
            if ((move.LoadType == "L" || move.LoadType == "LD") && string.IsNullOrEmpty(move.RailBillConf))
                move.RailBillConf = "WB" + move.MoveId.ToString(CultureInfo.InvariantCulture);
            return Ok();
        }

        private static string ContainerOf(BEMoveDetail move)
        {
            return (move.UnitPrefix + move.UnitNumber + move.CheckDigit).ToUpperInvariant();
        }

        /// <summary>
        /// A container is known when the seed's free equipment, a move or a peel pile names it; one
        /// on another driver's open move is answered with a warning (3) the driver may overrule.
        /// </summary>
        public BEResult ValidateEquipment(Driver driver, ValidateEquipmentForEmptySourcingRequest request)
        {
            var number = (request.EquipmentNo ?? string.Empty).Trim().ToUpperInvariant();
            if (!IsContainer(number))
                throw new Refusal(2, number + " is not a valid container number.");
            var known = Seed.Equipment.Concat(Seed.Moves.Select(m => ContainerOf(m.Detail))).Concat(Seed.PeelPiles.SelectMany(p => p.Equipment.Select(e => e.EquipmentNo)));
            if (!known.Contains(number, StringComparer.OrdinalIgnoreCase))
                throw new Refusal(2, "Equipment " + number + " is not in the equipment list.");
            var other = Seed.Moves.FirstOrDefault(m => m.Driver != driver.UserName && !Closed.Contains(m.Detail.MoveStatus) && ContainerOf(m.Detail) == number);
            if (other != null)
                throw new Refusal(3, "Equipment " + number + " is on work order " + other.Detail.ExternalMoveId + ". Enter it again to use it.");
            return Ok();
        }

        public BEResult EmptyContainer(Driver driver, EmptyContainerRequest request)
        {
            if (request == null)
                throw new Refusal(102, "No empty container was sent.");
            var move = Open(driver, request.ExternalMoveId, request.MoveId);
            CheckedContainer(request.EmptyContainerPrefix + request.EmptyContainerNumber + request.EmptyContainerCheckDigit);
            move.EmptyContainerPrefix = request.EmptyContainerPrefix;
            move.EmptyContainerNumber = request.EmptyContainerNumber;
            move.EmptyContainerCheckDigit = request.EmptyContainerCheckDigit;
            return Ok();
        }

        public BEPayoutResult Payout(Driver driver, string externalMoveId)
        {
            Find(driver, externalMoveId);
            if (!driver.ViewRates)
                throw new Refusal(1, "Driver " + driver.UserName + " may not view rates.");
            return new BEPayoutResult { PayoutList = driver.Rates.ToArray() };
        }

        /// <summary>
        /// For the operations that only report something about a move (peel-pile check, print
        /// request, route deviation): the move must be the driver's; Received keeps the report.
        /// </summary>
        public BEResult Acknowledge(Driver driver, string externalMoveId)
        {
            Find(driver, externalMoveId);
            return Ok();
        }

        public BEWayBill Waybill(Driver driver, string externalMoveId)
        {
            var move = Find(driver, externalMoveId);
            return new BEWayBill
            {
                RailBillConf = move.RailBillConf,
                ResultMessage = string.IsNullOrEmpty(move.RailBillConf) ? "No rail bill confirmation for move " + move.ExternalMoveId + " yet." : null
            };
        }

        public BEResult SavePosition(Driver driver, SavePositionRequest request)
        {
            if (request.Latitude == null || request.Longitude == null)
                throw new Refusal(102, "No position was sent.");
            Positions[driver.UserName] = request;
            return Ok();
        }

        public BEResult Subscribe(Driver driver, string token, bool subscribe)
        {
            if (string.IsNullOrEmpty(token))
                throw new Refusal(102, "No device token was sent.");
            if (!Subscriptions.TryGetValue(driver.UserName, out var tokens))
                Subscriptions[driver.UserName] = tokens = new HashSet<string>();
            if (subscribe)
                tokens.Add(token);
            else
                tokens.Remove(token);
            return Ok();
        }

        private ObsaliaRoute FindRoute(string routeId)
        {
            return Seed.Routes.FirstOrDefault(r => r.Detail.RouteId.ToString(CultureInfo.InvariantCulture) == routeId)
                   ?? throw new Refusal(1, "Route " + routeId + " does not exist.");
        }

        public BEObsalia Routes(string originId, string destinationId)
        {
            return new BEObsalia
            {
                RouteList = Seed.Routes.Where(r => r.OriginId == originId && r.DestinationId == destinationId).Select(r => r.Detail).ToArray(),
                RouteDetailsList = new BERouteDetails[0]
            };
        }

        public BEObsalia RoutePoints(string routeId)
        {
            return new BEObsalia { RouteList = new BERoute[0], RouteDetailsList = FindRoute(routeId).Points };
        }

        public BEResult SetRoute(Driver driver, SetRouteRequest request)
        {
            var move = Open(driver, request.ProNumber);
            var route = FindRoute(request.RouteId);
            if (route.OriginId != move.OriginId || route.DestinationId != move.DestinationId)
                throw new Refusal(1, "Route " + request.RouteId + " does not go from " + move.OriginName + " to " + move.DestinationName + ".");
            move.IsRouteMoveSelected = true;
            move.IdRouteMoveSelected = route.Detail.RouteId;
            move.RouteMoveName = route.Detail.Name;
            move.RouteMoveDescription = route.Detail.Description;
            move.RouteMoveDirectionsSummary = route.Detail.DirectionsSummary;
            return Ok();
        }
    }
}
