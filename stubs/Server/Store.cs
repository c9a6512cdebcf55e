// Part of the back-end stand-in (see Program.cs): the seed data, held in memory, and the tokens
// issued to the drivers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Newtonsoft.Json;

using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace TallaVio.Server
{
    /// <summary>
    /// seed.json: the app's identity client, the drivers (each with the parameters of their plan
    /// and their payout rates), the moves (each with its driver and required documents), the master
    /// data, the imaging service's document types and documents, the facilities' e-mail addresses,
    /// the free equipment and the routes.
    /// </summary>
    public class Seed
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public int TokenLifetimeSeconds { get; set; } = 3600;
        public List<Driver> Drivers { get; set; } = new List<Driver>();
        public List<Move> Moves { get; set; } = new List<Move>();
        public BEPieceTypeCommodities PieceTypeAndCommodities { get; set; }
        public BEEquipmentSizeTypesList EquipmentSizeTypes { get; set; }
        public List<PeelPile> PeelPiles { get; set; } = new List<PeelPile>();
        public List<string> DocumentTypes { get; set; } = new List<string>();
        public List<string> RoDocumentTypes { get; set; } = new List<string>();
        public List<CmDocument> Documents { get; set; } = new List<CmDocument>();
        public Dictionary<string, List<string>> FacilityEmails { get; set; } = new Dictionary<string, List<string>>();
        public List<string> Equipment { get; set; } = new List<string>();
        public List<ObsaliaRoute> Routes { get; set; } = new List<ObsaliaRoute>();
    }

    public class Driver
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool ViewRates { get; set; }
        public bool ManualAcceptReject { get; set; }
        public bool IsDriverScanner { get; set; }
        public bool IsROUser { get; set; }
        /// <summary>The plan's parameters; its MoveList is filled from the open Moves on each request.</summary>
        public BEPlan Plan { get; set; }
        public List<BEPayout> Rates { get; set; } = new List<BEPayout>();
    }

    public class Move
    {
        public string Driver { get; set; }
        public string[] RequiredDocuments { get; set; }
        public BEMoveDetail Detail { get; set; }
    }

    public class PeelPile
    {
        public string TerminalId { get; set; }
        public string SalesCustomerId { get; set; }
        public List<BEPeelPile> Equipment { get; set; }
    }

    public partial class Store
    {
        private readonly ConcurrentDictionary<string, (Driver Driver, DateTime Expiration)> _tokens = new ConcurrentDictionary<string, (Driver, DateTime)>();
        private readonly ConcurrentDictionary<string, Driver> _refreshTokens = new ConcurrentDictionary<string, Driver>();

        public Seed Seed { get; }

        public Store(string seedFile)
        {
            Seed = JsonConvert.DeserializeObject<Seed>(File.ReadAllText(seedFile));
        }

        public bool IsClient(string clientId, string secret)
        {
            return clientId == Seed.ClientId && secret == Seed.ClientSecret;
        }

        public Driver FindDriver(string userName, string password)
        {
            return Seed.Drivers.FirstOrDefault(d => string.Equals(d.UserName, userName, StringComparison.OrdinalIgnoreCase) && d.Password == password);
        }

        /// <summary>
        /// The OAuth2 token answer: access_token, token_type, expires_in (seconds), refresh_token.
        /// </summary>
        public object IssueToken(Driver driver)
        {
            var token = Guid.NewGuid().ToString("N");
            var refreshToken = Guid.NewGuid().ToString("N");
            _tokens[token] = (driver, DateTime.UtcNow.AddSeconds(Seed.TokenLifetimeSeconds));
            _refreshTokens[refreshToken] = driver;
            return new { access_token = token, token_type = "Bearer", expires_in = Seed.TokenLifetimeSeconds, refresh_token = refreshToken };
        }

        /// <summary>
        /// A refresh token is used once: it is exchanged for a new pair.
        /// </summary>
        public object RefreshToken(string refreshToken)
        {
            return refreshToken != null && _refreshTokens.TryRemove(refreshToken, out var driver) ? IssueToken(driver) : null;
        }

        public Driver DriverOfToken(string token)
        {
            return _tokens.TryGetValue(token, out var issued) && issued.Expiration > DateTime.UtcNow ? issued.Driver : null;
        }

        public IEnumerable<BEMoveDetail> MovesOf(Driver driver)
        {
            return Seed.Moves.Where(m => m.Driver == driver.UserName).Select(m => Served(m.Detail));
        }

        public BEPlan Plan(Driver driver)
        {
            var plan = JsonConvert.DeserializeObject<BEPlan>(JsonConvert.SerializeObject(driver.Plan ?? new BEPlan()));
            plan.Result = 0;
            plan.UserName = plan.UserName ?? driver.UserName;
            plan.InternalCustomers = plan.InternalCustomers ?? new string[0];
            plan.MoveList = MovesOf(driver).Where(m => !Closed.Contains(m.MoveStatus)).ToArray();
            return plan;
        }

        /// <summary>
        /// The asking driver's moves among the ids given: ProNumber is the move's external id and
        /// UnitNumber the driver, as the app compares them.
        /// </summary>
        public List<BEProDetailsStatus> MoveStatus(Driver driver, List<string> externalMoveIds)
        {
            return MovesOf(driver).Where(m => externalMoveIds.Contains(m.ExternalMoveId, StringComparer.OrdinalIgnoreCase)).Select(m => new BEProDetailsStatus
            {
                MovedId = m.MoveId,
                ProNumber = m.ExternalMoveId,
                UnitNumber = driver.UserName,
                ArrivePickup = m.OriginArrivalDate,
                ActualPickup = m.OriginArrivalDate,
                DepartPickup = m.OriginDepartureDate,
                ArriveDelivery = m.DestinationArrivalDate,
                ActualDelivery = m.DestinationArrivalDate,
                DepartDelivery = m.DestinationDepartureDate,
                CurrentMove = m.CurrentMove,
                MoveStatus = m.MoveStatus
            }).ToList();
        }

        public BEPeelPileList PeelPile(string terminalId, string salesCustomerId)
        {
            var pile = Seed.PeelPiles.FirstOrDefault(p => p.TerminalId == terminalId && p.SalesCustomerId == salesCustomerId);
            return new BEPeelPileList { Result = 0, PeelPileList = pile?.Equipment ?? new List<BEPeelPile>() };
        }
    }
}
