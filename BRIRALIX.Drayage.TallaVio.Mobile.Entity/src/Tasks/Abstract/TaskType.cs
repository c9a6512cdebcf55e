namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract
{
    /// <summary>
    /// Kind of tasks
    /// </summary>
    public enum TaskType : byte
    {
        /// <summary>
        /// Login task
        /// </summary>
        Login = 0,

        /// <summary>
        /// Send Document task
        /// </summary>
        SendDocument = 1,

        /// <summary>
        /// Send signature task
        /// </summary>
        SendSignature = 2,

        /// <summary>
        /// Get orders moves task
        /// </summary>
        OderMovesQuery = 3,

        /// <summary>
        /// Obsalia Task
        /// </summary>
        Obsalia = 4,

        /// <summary>
        /// Gets required documents task
        /// </summary>
        GetRequiredDocumentsTask = 5,

        /// <summary>
        /// Send a A/D Date Time for The Order.
        /// </summary>
        SendADDateTimeOrder = 6,

        /// <summary>
        /// Gets BTT move
        /// </summary>
        BTTMove = 7,

        /// <summary>
        /// Start detail of order/move task
        /// </summary>
        StartDetail = 8,

        /// <summary>
        /// Stop detail of order/move task
        /// </summary>
        StopDetail = 9,

        /// <summary>
        /// Finish detail of order/move task
        /// </summary>
        FinishDetail = 10,

        /// <summary>
        /// Gets document type list
        /// </summary>
        GetDocumentTypeList = 11,

        /// <summary>
        /// Gets the Assign Chassis And Container
        /// </summary>
        AssignChasisAndContainer = 12,

        /// <summary>
        /// Sends PDF document
        /// </summary>
        SendPDFDocument = 13,

        /// <summary>
        /// Gets payout rates
        /// </summary>
        GetPayoutRates = 14,

        /// <summary>
        /// Confirms rail billing
        /// </summary>
        ConfirmRailBilling = 15,

        /// <summary>
        /// Send rail billing
        /// </summary>
        SendRailBilling = 16,

        /// <summary>
        /// Get move detail
        /// </summary>
        GetMoveDetail = 17,

        /// <summary>
        /// Send driver geolocation
        /// </summary>
        SendDriverGeoLocation = 18,

        /// <summary>
        /// Gets PieceType and Commodities
        /// </summary>
        GetPieceTypeAndCommodities = 19,

        /// <summary>
        /// Send update status order
        /// </summary>
        SendUpdateStatusOrder = 20,

        /// <summary>
        /// Sends Arrivals and Dapartures
        /// </summary>
        SendArrivalDeparture = 21,

        /// <summary>
        /// Stops move task
        /// </summary>
        StopMove = 22,

        /// <summary>
        /// Uploads Empty containers
        /// </summary>
        EmptyContainer = 23,

        /// <summary>
        /// Sends Accept-Reject
        /// </summary>
        AcceptReject = 24,

        /// <summary>
        /// Updates port detention manual
        /// </summary>
        UpdatePortDetentionManual = 25,

        /// <summary>
        /// Updates port detention auto
        /// </summary>
        UpdatePortDetentionAuto = 26,

        /// <summary>
        /// Master Data Downloader
        /// </summary>
        MasterDataDownloader = 27,

        /// <summary>
        /// Get Email Address List
        /// </summary>
        GetEmailAddressList = 28,

        /// <summary>
        /// Add Email Address
        /// </summary>
        AddEmailAddress = 29,

        /// <summary>
        /// Delete Email Address
        /// </summary>
        DeleteEmailAddress = 30,

        /// <summary>
        /// Subscribe To PushNotification
        /// </summary>
        SubscribePushNotification = 31,

        /// <summary>
        /// UnSubscribe To PushNotification
        /// </summary>
        UnSubscribePushNotification = 32,

        /// <summary>
        /// Combined Date-BillOfLading-ESignature
        /// </summary>
        CombinedDateBillOfLadingESignature = 33,

        /// <summary>
        /// Gets the document from the CM
        /// </summary>
        GetDocumentFromCM = 34,

        /// <summary>
        /// Sends the Detention Signature
        /// </summary>
        SendDetentionSignature = 35,

        /// <summary>
        /// Combined Date and Detention
        /// </summary>
        CombinedDateDetentionUpdate = 36,

        /// <summary>
        /// Gets the Work Order Documents
        /// </summary>
        GetWorkOrderDocument = 37,

        /// <summary>
        /// Gets The delivery receipt
        /// </summary>
        GetDeliveryReceipt = 38,

        /// <summary>
        /// Gets the document as Pdf
        /// </summary>
        GetDocumentAsPdf = 39,

        /// <summary>
        /// Gets the Peel Piles documentss
        /// </summary>
        GetPeelPile = 40,

        /// <summary>
        /// Sends the check call
        /// </summary>
        KeyStone = 41,

        /// <summary>
        /// Gets the Keystone Peel Pile documentss
        /// </summary>
        KeyStonePeelPile = 42,

        /// <summary>
        /// Equipment Validation
        /// </summary>
        EquipmentValidation = 43,

        /// <summary>
        /// Records the driver's GPS ping
        /// </summary>
        GeoPingRecord = 44,

        /// <summary>
        /// Restarts a paused move
        /// </summary>
        RestartMove = 45,

        /// <summary>
        /// Pauses a move
        /// </summary>
        PauseMove = 46,

        /// <summary>
        /// Track command
        /// </summary>
        TrackCommand = 47,

        /// <summary>
        /// Starts, stops or finishes a move
        /// </summary>
        ChangeMoveTask = 48,

        // Older names of the tasks above
        AcceptRejectTask = AcceptReject,
        AssignChasisAndContainerTask = AssignChasisAndContainer,
        CombinedDateBOLESignature = CombinedDateBillOfLadingESignature,
        DocumentTypeList = GetDocumentTypeList,
        EmptyContainerTask = EmptyContainer,
        GetEmailAddress = GetEmailAddressList,
        GetMoveDetails = GetMoveDetail,
        MasterDataDownload = MasterDataDownloader,
        ObsaliaTask = Obsalia,
        OrderMove = OderMovesQuery,
        OrderPayout = GetPayoutRates,
        PeelPileTask = GetPeelPile,
        RequiredDocument = GetRequiredDocumentsTask,
        SaveDriverLocation = SendDriverGeoLocation,
        SaveFileToCM = SendDetentionSignature,
        SendAdDateTimeOrderTask = SendADDateTimeOrder,
        SendArrivalDepartureTask = SendArrivalDeparture,
        SendRailBillingTask = SendRailBilling,
        SendToKeyStonePrint = KeyStone,
        StopMoveTask = StopMove,
        UpdatePortDetentionArrivalAutoTask = UpdatePortDetentionAuto,
        UpdatePortDetentionArrivalManualTask = UpdatePortDetentionManual,
        UpdateStateOrderTask = SendUpdateStatusOrder
    }
}
