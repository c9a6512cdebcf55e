/*
 * Contracts for the mobile back-end calls. IWSMobileServiceClient lists one asynchronous method
 * per remote operation, and IWebServices wraps a single move-plan refresh. Most client calls carry
 * the driver's user name and password with latitude, longitude, and location accuracy and provider
 * strings, and many add a date and time zone as strings. Results come back as entity types, mostly
 * BEResult, while route calls return BEObsalia and some lookups return plain strings.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices
{
    public interface IWSMobileServiceClient
    {
        /// <summary>
        /// Dates, time zones, accuracy and provider are passed as strings while coordinates are
        /// doubles, so callers must format these values before the call.
        /// </summary>
        Task<BEResult> VerifyTheDriversAuthenticationAsync(string username, string password, string IMEI, string dateTime, string timeZone, double latitude, double longitude, string version, string vAccuracy, string vProvider);
        /// <summary>
        /// Returns the plan as a BEPlan, the same type that IWebServices.RefreshMoves yields.
        /// </summary>
        Task<BEPlan> RetrieveTheOrdersInformationAsync(string username, string password, double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider);
        /// <summary>
        /// Takes the external move id, the same kind of string key that IReadMove.GetMoveById
        /// takes.
        /// </summary>
        Task<BEMoveDetail> GetMoveDetailAsync(string username, string password, double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider, string externalMoveId);
        /// <summary>
        /// Arrival-departure and status updates send the BEArrivalDeparture and BEOrder records
        /// that IReadMove's dwell-time methods build.
        /// </summary>
        Task<BEResult> SendTheArrivalDepartureAsync(string username, string password, BEArrivalDeparture beArrivalDeparture, double latitude, double longitude, string vAccuracy, string vProvider);
        Task<BEResult> SaveTheCurrentLatitudeLongitudeAsync(string username, string password, double latitude, double longitude, string dateTime, string gmt, string vAccuracy, string vProvider, string proNumber);
        Task<BEResult> SendTheUpdatedStatusForAnOrderAsync(string username, string password, BEOrder beOrder, double latitude, double longitude, string vAccuracy, string vProvider);
        /// <summary>
        /// Rail billing and additional information both send a BEAdditionalInformation, the type
        /// that ISendRailBillingRepository stores.
        /// </summary>
        Task<BEResult> SendRailBillingAsync(string username, string password, BEAdditionalInformation beAdditionalInformation, double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider);
        Task<BEResult> SendAdditionalInformationForAnOrderAsync(string username, string password, BEAdditionalInformation beAdditionalInformation, double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider);
        Task<BEPayoutResult> GetPayoutAsync(string username, string password, string externalMoveId, double latitude, double longitude, string pDate, string timezone, string vAccuracy, string vProvider);
        /// <summary>
        /// Start takes the external id alone, while stop and finish also take an int move id.
        /// </summary>
        Task<BEResult> StartMoveAsync(string pExternalMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider);
        Task<BEResult> StopMoveAsync(string pExternalMoveId, int pMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider);
        Task<BEResult> FinishMoveAsync(string pExternalMoveId, int pMoveId, string pFecha, string Timezone, string username, string password, double latitude, double longitude, string vAccuracy, string vProvider);
        /// <summary>
        /// These two take a DateTime rather than a date string, and no driver credentials or
        /// location.
        /// </summary>
        Task<BEResult> FacilityDataMigrationProcessAsync(System.DateTime pFecha, int pCodigoInicio);
        Task<BEResult> GetFacilitiesAsync(System.DateTime pFecha);
        Task<BEPieceTypeCommodities> GetPieceTypeAndCommoditiesAsync();
        /// <summary>
        /// These location lookups return plain strings, not entity objects.
        /// </summary>
        Task<string> GetLocationDriverAsync(string driver);
        Task<string> GetAddressLocationAsync(double pLatitude, double pLongitude);
        Task<string> GetDistanceLocationAsync(string driver, double pLatitude, double pLongitude);
        /// <summary>
        /// Route calls return BEObsalia. ReceiveDeviationDriverAsync adds an int vSendEmail, and
        /// SendDeviationAlertEmailAsync takes no time zone and returns BEResult.
        /// </summary>
        Task<BEObsalia> GetListRoutesAsync(string username, string password, double latitude, double longitude, string pOriginID, string pDestinationID, string vAccuracy, string vProvider);
        Task<BEObsalia> GetListDetailsRoutesAsync(string username, string password, double latitude, double longitude, string routeId);
        Task<BEObsalia> SetRouteAsync(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pDate, string Timezone, string vAccuracy, string vProvider);
        Task<BEObsalia> ReceiveDeviationDriverAsync(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pFechaActual, string timeZone, string vAccuracy, string vProvider, int vSendEmail);
        Task<BEResult> SendDeviationAlertEmailAsync(string username, string password, double latitude, double longitude, string proNumber, string routeId, string pFechaActual, string vAccuracy, string vProvider);
        /// <summary>
        /// Takes an int and a type string, and no credentials or location.
        /// </summary>
        Task<BEResult> VerifyDriverTimeOutAsync(int pDifferenceTime, string pTypeTime);
        Task<BEResult> RetrieveIndividualMoveAndLogItAsync(string username, double latitude, double longitude, string pDate, string Timezone, string vAccuracy, string vProvider, string externalMoveId);
        Task<BEResult> SendMergedPDFToCMAsync(string username, string docType, string moveId, string source, double latitude, double longitude, string vAccuracy, string vProvider);
        /// <summary>
        /// The two document uploads differ only in content: a string here and a byte array in the
        /// iOS variant. Page number and file format are strings in both.
        /// </summary>
        Task<BEResult> SendDigitalizedDocumentAsync(string username, string password, string externalMoveId, string docType, string contentString, string pageNumber, string fileFormat, double latitude, double longitude, string vAccuracy, string vProvider);
        Task<BEResult> SendDigitalizedDocumentForIosAsync(string username, string password, string externalMoveId, string docType, byte[] content, string pageNumber, string fileFormat, double latitude, double longitude, string vAccuracy, string vProvider);
        /// <summary>
        /// Every document lookup from here down takes its ids or keys as strings and needs no
        /// credentials or location.
        /// </summary>
        Task<BEDocumentTypeList> GetRequiredDocumentsAsync(string moveId);
        Task<LoadData> GetLoadDataAsync(string loadId);
        Task<BEBillOfLading> GetBillOfLadingAsync(string driver, string shipment);
        Task<BEBillOfLading> GetBillOfLadingFromUIHS004Async(string shipment);
        Task<BEResult> IndexDocumentAsync(string contract, string documentType, string documentKey);
        Task<BEDocumentTypeList> GetDocumentTypesAsync();
        Task<BEDocument> GetDocumentFromCMAsync(string contentKey);
    }

    /// <summary>
    /// One parameterless refresh of the move plan, whose BEPlan result matches that of
    /// RetrieveTheOrdersInformationAsync.
    /// </summary>
    public interface IWebServices
    {
        Task<BEPlan> RefreshMoves();
    }
}
