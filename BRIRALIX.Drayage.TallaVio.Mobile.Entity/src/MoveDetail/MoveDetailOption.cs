namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.MoveDetail
{
    /// <summary>
    /// Sets options to be used in the PopUp MoveDetail
    /// </summary>
    public class MoveDetailOption
    {
        // Pop Up Const
        public const string START_MOVE = "StartMove";

        /// <summary>
        /// Each value is the key that selects a pop-up option. Some differ from the constant name,
        /// such as REFRESH_MOVE being "RefreshCommand", so match on the value.
        /// </summary>
        public const string STOP_MOVE = "StopMove";

        public const string AD_CONFIRMATION = "ADConfirmation";

        public const string SEND_ADDITIONAL_INFORMATION = "SendAddtionalInformation";

        public const string RATES = "Rates";

        public const string ENTER_RAIL_BILLING = "EnterRailBilling";

        public const string CONFIRM_RAIL_BILLING = "ConfirmRailBilling";

        public const string CHASSIS_CONTAINER = "ChassisContainer";

        public const string EMPTY_CONTAINER = "EmptyContainer";

        public const string ROUTE_DETAILS = "RouteDetails";

        public const string ROUTE_SELECTION = "RouteSelection";

        public const string SEND_DOCUMENT = "SendDocument";

        public const string VIEW_EVENTS = "ViewEvents";

        public const string REFRESH_HISTORY = "RefreshHistory";

        public const string DELETE_HISTORY = "DeleteHistory";

        public const string SEND_SIGNATURE = "SendSignature";

        public const string DVIR_INFORMATION = "DvirInformation";

        public const string REQUIRED_DOCUMENTS = "RequiredDocuments";

        public const string FINISH_MOVE = "FinishMove";

        /// <summary>
        /// The value is "RefreshCommand", not "RefreshMove".
        /// </summary>
        public const string REFRESH_MOVE = "RefreshCommand";

        /// <summary>
        /// The value carries the "Command" suffix.
        /// </summary>
        public const string SYNC_NOW = "SyncNowCommand";

        /// <summary>
        /// The value carries the "Command" suffix.
        /// </summary>
        public const string SEND_LOG = "SendLogCommand";

        public const string PORT_DETENTION = "PortDetention";

        public const string SEARCH_HISTORY = "SearchHistory";

        /// <summary>
        /// The value is "RetailESignature", which matches the isRetailESignature flag rather than
        /// the constant name.
        /// </summary>
        public const string RETAIL_SIGNATURE = "RetailESignature";

        /// <summary>
        /// PRINT_DOC and FINISH_MOVE have no matching is-flag in this class.
        /// </summary>
        public const string PRINT_DOC = "PrintDoc";

        /// <summary>
        /// Gets or sets a value indicating whether to start move
        /// </summary>
        public bool isStartMove { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to stop move
        /// </summary>
        public bool isStopMove { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to finish move
        /// </summary>
        public bool isFinishMove { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to confirm
        /// </summary>
        public bool isConfirmation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to send additional information
        /// </summary>
        public bool isSendAdditionalInformation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to get rates
        /// </summary>
        public bool isRates { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to enter rail billing
        /// </summary>
        public bool isRailBilling { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to confirm rail billing
        /// </summary>
        public bool isConfirmRailBilling { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to see route details
        /// </summary>
        public bool isRouteDetails { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to select a route
        /// </summary>
        public bool isRouteSelection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to send a document
        /// </summary>
        public bool isSendDocument { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to view events
        /// </summary>
        public bool isViewEvents { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to refresh history
        /// </summary>
        public bool isRefreshHistory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to delete history
        /// </summary>
        public bool isDeleteHistory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to send signature
        /// </summary>
        public bool isSendSignature { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to DVIR information
        /// </summary>
        public bool isDvirInformation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to required documents
        /// </summary>
        public bool isRequiredDocuments { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to refresh move
        /// </summary>
        public bool isRefreshMove { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to sync now
        /// </summary>
        public bool isSyncNow { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to send log
        /// </summary>
        public bool isSendLog { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to port detention
        /// </summary>
        public bool isPortDetention { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to permit retail movement
        /// </summary>
        public bool isRetailESignature { get; set; }
    }
}
