namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices
{
    using System;
    using System.ServiceModel;
    using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://BRIRALIX.Drayage.MobileService/", ConfigurationName = "WSMobileServiceSoap")]
    public interface WSMobileServiceSoap
    {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/VerifyTheDriversAuthentication", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginVerifyTheDriversAuthentication(string username, string password, string IMEI, string dateTime, string timeZone, double latitude, double longitude, string version, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState);
        
        BEResult EndVerifyTheDriversAuthentication(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/RetrieveTheOrdersInformation", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginRetrieveTheOrdersInformation(string username, string password, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState);
        
        BEPlan EndRetrieveTheOrdersInformation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/GetMoveDetail", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginGetMoveDetail(string username, string password, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, string ExternalMoveId, System.AsyncCallback callback, object asyncState);
        
        BEMoveDetail EndGetMoveDetail(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/SendTheArrivalDeparture", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginSendTheArrivalDeparture(string username, string password, BEArrivalDeparture beArrivalDeparture, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState);
        
        BEResult EndSendTheArrivalDeparture(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/SaveTheCurrentLatitudeLongitude", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginSaveTheCurrentLatitudeLongitude(string username, string password, double latitude, double longitude, string dateTime, string GMT, string vAccuracy, string vProvider, string proNumber, System.AsyncCallback callback, object asyncState);
        
        BEResult EndSaveTheCurrentLatitudeLongitude(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/SendTheUpdatedStatusForAnOrder", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginSendTheUpdatedStatusForAnOrder(string username, string password, BEOrder beOrder, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState);
        
        BEResult EndSendTheUpdatedStatusForAnOrder(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/SendRailBilling", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginSendRailBilling(string username, string password, BEAdditionalInformation beAdditionalInformation, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState);
        
        BEResult EndSendRailBilling(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/SendAdditionalInformationForAnOrder", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginSendAdditionalInformationForAnOrder(string username, string password, BEAdditionalInformation beAdditionalInformation, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState);
        
        BEResult EndSendAdditionalInformationForAnOrder(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/GetPayout", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginGetPayout(string username, string password, string ExternalMoveId, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState);
        
        BEPayoutResult EndGetPayout(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/StartMove", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginStartMove(string pExternalMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState);
        
        BEResult EndStartMove(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/StopMove", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginStopMove(string pExternalMoveId, int pMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState);
        
        BEResult EndStopMove(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/FinishMove", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginFinishMove(string pExternalMoveId, int pMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState);
        
        BEResult EndFinishMove(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/FacilityDataMigrationProcess", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginFacilityDataMigrationProcess(System.DateTime pFecha, int pCodigoInicio, System.AsyncCallback callback, object asyncState);
        
        BEResult EndFacilityDataMigrationProcess(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/GetFacilities", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginGetFacilities(System.DateTime pFecha, System.AsyncCallback callback, object asyncState);
        
        BEResult EndGetFacilities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/GetPieceTypeAndCommodities", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginGetPieceTypeAndCommodities(System.AsyncCallback callback, object asyncState);
        
        BEPieceTypeCommodities EndGetPieceTypeAndCommodities(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/GetLocationDriver", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginGetLocationDriver(string Driver, System.AsyncCallback callback, object asyncState);
        
        string EndGetLocationDriver(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/GetAddressLocation", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginGetAddressLocation(double pLatitude, double pLongitude, System.AsyncCallback callback, object asyncState);
        
        string EndGetAddressLocation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/GetDistanceLocation", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginGetDistanceLocation(string Driver, double pLatitude, double pLongitude, System.AsyncCallback callback, object asyncState);
        
        string EndGetDistanceLocation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/GetListRoutes", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginGetListRoutes(string username, string password, double latitude, double longitude, string pOriginID, string pDestinationID, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState);
        
        BEObsalia EndGetListRoutes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/GetListDetailsRoutes", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginGetListDetailsRoutes(string username, string password, double latitude, double longitude, string routeId, System.AsyncCallback callback, object asyncState);
        
        BEObsalia EndGetListDetailsRoutes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/SetRoute", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginSetRoute(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pDate, string Timezone, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState);
        
        BEResult EndSetRoute(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/ReceiveDeviationDriver", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginReceiveDeviationDriver(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pFechaActual, string timeZone, string vAccuracy, string vProvider, int vSendEmail, System.AsyncCallback callback, object asyncState);
        
        BEResult EndReceiveDeviationDriver(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/SendDeviationAlertEmail", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginSendDeviationAlertEmail(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pFechaActual, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState);
        
        BEResult EndSendDeviationAlertEmail(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/VerifyDriverTimeOut", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginVerifyDriverTimeOut(int pDifferenceTime, string pTypeTime, System.AsyncCallback callback, object asyncState);
        
        BEResult EndVerifyDriverTimeOut(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/RetrieveIndividualMoveAndLogIt", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginRetrieveIndividualMoveAndLogIt(string username, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, string externalMoveId, System.AsyncCallback callback, object asyncState);
        
        BEResult EndRetrieveIndividualMoveAndLogIt(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/GetRailBillConfirmation", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginGetRailBillConfirmation(string externalMoveId, string shipmentId, string loadType, string containerNo, System.AsyncCallback callback, object asyncState);
        
        BEWayBill EndGetRailBillConfirmation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/AutoImportRailBillInformation", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginAutoImportRailBillInformation(string WorkOrder, string WayBill, System.DateTime waybillDate, string Reference, System.AsyncCallback callback, object asyncState);
        
        BEResult EndAutoImportRailBillInformation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/SendMergedPDFToCM", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginSendMergedPDFToCM(string username, string docType, string moveId, string source, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState);
        
        BEResult EndSendMergedPDFToCM(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/SendDigitalizedDocument", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginSendDigitalizedDocument(string username, string password, string externalMoveId, string docType, string contentString, string pageNumber, string fileFormat, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState);
        
        BEResult EndSendDigitalizedDocument(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/SendDigitalizedDocumentForIos", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginSendDigitalizedDocumentForIos(SendDigitalizedDocumentForIosRequest request, System.AsyncCallback callback, object asyncState);
        
        SendDigitalizedDocumentForIosResponse EndSendDigitalizedDocumentForIos(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/GetRequiredDocuments", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginGetRequiredDocuments(string moveId, System.AsyncCallback callback, object asyncState);
        
        BEDocumentTypeList EndGetRequiredDocuments(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/GetLoadData", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginGetLoadData(string loadId, System.AsyncCallback callback, object asyncState);
        
        LoadData EndGetLoadData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/GetBillOfLading", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginGetBillOfLading(string driver, string shipment, System.AsyncCallback callback, object asyncState);
        
        BEBillOfLading EndGetBillOfLading(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/GetBillOfLading_From_UIHS004", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginGetBillOfLading_From_UIHS004(string shipment, System.AsyncCallback callback, object asyncState);
        
        BEBillOfLading EndGetBillOfLading_From_UIHS004(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/IndexDocument", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginIndexDocument(string Contract, string documentType, string documentKey, System.AsyncCallback callback, object asyncState);
        
        BEResult EndIndexDocument(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/GetDocumentTypes", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginGetDocumentTypes(System.AsyncCallback callback, object asyncState);
        
        BEDocumentTypeList EndGetDocumentTypes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://BRIRALIX.Drayage.MobileService/GetDocumentFromCM", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MetaData))]
        IAsyncResult BeginGetDocumentFromCM(string contentKey, System.AsyncCallback callback, object asyncState);
        
        BEDocument EndGetDocumentFromCM(System.IAsyncResult result);
    }
}
