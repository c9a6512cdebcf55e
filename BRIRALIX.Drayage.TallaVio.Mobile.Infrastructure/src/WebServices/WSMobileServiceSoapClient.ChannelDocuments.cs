/*
 * Channel-side halves of asynchronous SOAP operations for WSMobileServiceSoapClient. Each Begin
 * method copies its parameters, in declared order, into an object array and passes it with the
 * operation name to ChannelBase.BeginInvoke, which starts the call and later invokes the callback
 * with asyncState. The matching End method takes the IAsyncResult from that Begin, passes the same
 * operation name and an empty argument array to EndInvoke, and casts the returned object to the
 * operation's result type. The name string is what pairs a Begin with its End, so both must match
 * exactly, and the array slot order must follow the operation's parameter order.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices {
    using System;
    
    
    public partial class WSMobileServiceSoapClient : System.ServiceModel.ClientBase<WSMobileServiceSoap>, WSMobileServiceSoap {
        private partial class WSMobileServiceSoapClientChannel : System.ServiceModel.ClientBase<WSMobileServiceSoap>.ChannelBase<WSMobileServiceSoap>, WSMobileServiceSoap {
            /// <summary>
            /// The empty array means the operation returns no out or ref values, so the whole reply
            /// is the single object EndInvoke yields. It is cast here to BEResult; a reply of
            /// another type makes the cast throw InvalidCastException.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndSendDeviationAlertEmail(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("SendDeviationAlertEmail", _args, result)));
            }
            
            /// <summary>
            /// Two slots: pDifferenceTime at 0, boxed as an int, then pTypeTime at 1. The channel
            /// maps slots to the operation's parameters by position.
            /// </summary>
            public System.IAsyncResult BeginVerifyDriverTimeOut(int pDifferenceTime, string pTypeTime, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = pDifferenceTime;
                _args[1] = pTypeTime;
                return base.BeginInvoke("VerifyDriverTimeOut", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Must receive the IAsyncResult returned by BeginVerifyDriverTimeOut, because
            /// EndInvoke matches it against the same operation name.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndVerifyDriverTimeOut(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("VerifyDriverTimeOut", _args, result)));
            }
            
            /// <summary>
            /// Eight slots in signature order, from username at 0 to externalMoveId at 7. Latitude
            /// and longitude are boxed doubles. Swapping two string slots would still compile but
            /// would send each value under the wrong parameter.
            /// </summary>
            public System.IAsyncResult BeginRetrieveIndividualMoveAndLogIt(string username, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, string externalMoveId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[8];
                _args[0] = username;
                _args[1] = latitude;
                _args[2] = longitude;
                _args[3] = pDate;
                _args[4] = Timezone;
                _args[5] = vAccuracy;
                _args[6] = vProvider;
                _args[7] = externalMoveId;
                return base.BeginInvoke("RetrieveIndividualMoveAndLogIt", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the reply to the RetrieveIndividualMoveAndLogIt call started by the Begin
            /// method above, cast to BEResult.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndRetrieveIndividualMoveAndLogIt(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("RetrieveIndividualMoveAndLogIt", _args, result)));
            }
            
            /// <summary>
            /// Four string slots: externalMoveId, shipmentId, loadType, containerNo. The array
            /// length has to equal the number of parameters the operation expects.
            /// </summary>
            public System.IAsyncResult BeginGetRailBillConfirmation(string externalMoveId, string shipmentId, string loadType, string containerNo, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = externalMoveId;
                _args[1] = shipmentId;
                _args[2] = loadType;
                _args[3] = containerNo;
                return base.BeginInvoke("GetRailBillConfirmation", _args, callback, asyncState);
            }
            
            /// <summary>
            /// The cast target here is BEWayBill, not BEResult, so callers get waybill data
            /// directly from this End call.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEWayBill EndGetRailBillConfirmation(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEWayBill)(base.EndInvoke("GetRailBillConfirmation", _args, result)));
            }
            
            /// <summary>
            /// waybillDate sits at slot 2 as a boxed DateTime between the strings WayBill and
            /// Reference. Its serialization, including time zone handling, is left to the channel.
            /// </summary>
            public System.IAsyncResult BeginAutoImportRailBillInformation(string WorkOrder, string WayBill, System.DateTime waybillDate, string Reference, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = WorkOrder;
                _args[1] = WayBill;
                _args[2] = waybillDate;
                _args[3] = Reference;
                return base.BeginInvoke("AutoImportRailBillInformation", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Cast to BEResult; this End method is paired with BeginAutoImportRailBillInformation
            /// through the shared operation name.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndAutoImportRailBillInformation(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("AutoImportRailBillInformation", _args, result)));
            }
            
            /// <summary>
            /// Eight slots: four strings, then latitude and longitude as boxed doubles at 4 and 5,
            /// then vAccuracy and vProvider. These are the same position fields that
            /// RetrieveIndividualMoveAndLogIt sends.
            /// </summary>
            public System.IAsyncResult BeginSendMergedPDFToCM(string username, string docType, string moveId, string source, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[8];
                _args[0] = username;
                _args[1] = docType;
                _args[2] = moveId;
                _args[3] = source;
                _args[4] = latitude;
                _args[5] = longitude;
                _args[6] = vAccuracy;
                _args[7] = vProvider;
                return base.BeginInvoke("SendMergedPDFToCM", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Completes SendMergedPDFToCM and casts its single reply object to BEResult.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndSendMergedPDFToCM(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("SendMergedPDFToCM", _args, result)));
            }
            
            /// <summary>
            /// Eleven slots, the widest array in this class. The document content travels as the
            /// string contentString at 4, next to pageNumber and fileFormat, and the position
            /// fields come last. Adding a parameter means enlarging the array as well, or the new
            /// assignment throws IndexOutOfRangeException.
            /// </summary>
            public System.IAsyncResult BeginSendDigitalizedDocument(string username, string password, string externalMoveId, string docType, string contentString, string pageNumber, string fileFormat, double latitude, double longitude, string vAccuracy, string vProvider, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[11];
                _args[0] = username;
                _args[1] = password;
                _args[2] = externalMoveId;
                _args[3] = docType;
                _args[4] = contentString;
                _args[5] = pageNumber;
                _args[6] = fileFormat;
                _args[7] = latitude;
                _args[8] = longitude;
                _args[9] = vAccuracy;
                _args[10] = vProvider;
                return base.BeginInvoke("SendDigitalizedDocument", _args, callback, asyncState);
            }
            
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndSendDigitalizedDocument(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("SendDigitalizedDocument", _args, result)));
            }
            
            /// <summary>
            /// A single request object carries the data in slot 0, unlike SendDigitalizedDocument's
            /// eleven separate parameters.
            /// </summary>
            public System.IAsyncResult BeginSendDigitalizedDocumentForIos(BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDigitalizedDocumentForIosRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return base.BeginInvoke("SendDigitalizedDocumentForIos", _args, callback, asyncState);
            }
            
            /// <summary>
            /// The reply type is SendDigitalizedDocumentForIosResponse rather than BEResult, so it
            /// mirrors the request-object shape of the Begin method.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDigitalizedDocumentForIosResponse EndSendDigitalizedDocumentForIos(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.SendDigitalizedDocumentForIosResponse)(base.EndInvoke("SendDigitalizedDocumentForIos", _args, result)));
            }
            
            /// <summary>
            /// One slot holding moveId. The reply comes back as the same BEDocumentTypeList type
            /// that GetDocumentTypes uses.
            /// </summary>
            public System.IAsyncResult BeginGetRequiredDocuments(string moveId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = moveId;
                return base.BeginInvoke("GetRequiredDocuments", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the required-document list for the move passed to BeginGetRequiredDocuments.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocumentTypeList EndGetRequiredDocuments(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocumentTypeList)(base.EndInvoke("GetRequiredDocuments", _args, result)));
            }
            
            /// <summary>
            /// One slot holding loadId; the matching End method casts the reply to LoadData.
            /// </summary>
            public System.IAsyncResult BeginGetLoadData(string loadId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = loadId;
                return base.BeginInvoke("GetLoadData", _args, callback, asyncState);
            }
            
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.LoadData EndGetLoadData(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.LoadData)(base.EndInvoke("GetLoadData", _args, result)));
            }
            
            /// <summary>
            /// Two slots, driver then shipment. BeginGetBillOfLading_From_UIHS004 below takes only
            /// the shipment, and both return BEBillOfLading.
            /// </summary>
            public System.IAsyncResult BeginGetBillOfLading(string driver, string shipment, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = driver;
                _args[1] = shipment;
                return base.BeginInvoke("GetBillOfLading", _args, callback, asyncState);
            }
            
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEBillOfLading EndGetBillOfLading(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEBillOfLading)(base.EndInvoke("GetBillOfLading", _args, result)));
            }
            
            /// <summary>
            /// One slot holding shipment, under its own operation name, so it is paired only with
            /// EndGetBillOfLading_From_UIHS004.
            /// </summary>
            public System.IAsyncResult BeginGetBillOfLading_From_UIHS004(string shipment, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = shipment;
                return base.BeginInvoke("GetBillOfLading_From_UIHS004", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Same BEBillOfLading cast as EndGetBillOfLading, so both variants hand callers one
            /// result type.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEBillOfLading EndGetBillOfLading_From_UIHS004(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEBillOfLading)(base.EndInvoke("GetBillOfLading_From_UIHS004", _args, result)));
            }
            
            /// <summary>
            /// Three string slots in order: Contract, documentType, documentKey.
            /// </summary>
            public System.IAsyncResult BeginIndexDocument(string Contract, string documentType, string documentKey, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = Contract;
                _args[1] = documentType;
                _args[2] = documentKey;
                return base.BeginInvoke("IndexDocument", _args, callback, asyncState);
            }
            
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult EndIndexDocument(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEResult)(base.EndInvoke("IndexDocument", _args, result)));
            }
            
            /// <summary>
            /// The operation takes no parameters, but an empty array is still passed rather than
            /// null.
            /// </summary>
            public System.IAsyncResult BeginGetDocumentTypes(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                return base.BeginInvoke("GetDocumentTypes", _args, callback, asyncState);
            }
            
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocumentTypeList EndGetDocumentTypes(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocumentTypeList)(base.EndInvoke("GetDocumentTypes", _args, result)));
            }
            
            /// <summary>
            /// One slot holding contentKey; the reply is cast to BEDocument in
            /// EndGetDocumentFromCM.
            /// </summary>
            public System.IAsyncResult BeginGetDocumentFromCM(string contentKey, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = contentKey;
                return base.BeginInvoke("GetDocumentFromCM", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends the GetDocumentFromCM call; an IAsyncResult started by a different operation
            /// will not match this name.
            /// </summary>
            public BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocument EndGetDocumentFromCM(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((BRIRALIX.Drayage.TallaVio.Mobile.Entity.BEDocument)(base.EndInvoke("GetDocumentFromCM", _args, result)));
            }
        }
    }
}
