/*
 * Turns a CombinedDateBillOfLadingESignature payload into one CombinedBOLESignatureRequest and
 * hands it to the imaging client's consolidated retail bill of lading e-signature call. The
 * payload's location and time values go both onto the outer request and into the
 * RetailBOLESignatureRequest part, renamed on the way (Accuracy to VAccuracy, LocationProvider to
 * VProvider, FormattedDate to DateTime, Timezone to TimeZone). The signature part adds
 * OriginBillOfLadingContentManagerId to the detention fields. The arrive and depart orders are
 * copied into new BEOrder objects without LateReasonDescription, unlike in the date detention
 * task. Type reports TaskType.CombinedDateBOLESignature.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    /// <summary>
    /// Implements a task that sends the combined arrive, bill of lading e-signature and depart update.
    /// </summary>
    public class CombinedRetailDetentionUpdateTask: BackgroundTask<CombinedDateBillOfLadingESignature, BEResult>
    {
        /// <summary>
        /// Used by Execute, which makes exactly one call per run,
        /// CreateRetailBOLESignConsolidatedAsync, and returns its task. Because the client is the
        /// only state the task keeps, repeated Execute calls on one instance do not affect each
        /// other: each builds a new request from its own payload. For example, a payload with
        /// ArriveUpdateDto set and DwellTime null, and DepartUpdateDto null, yields a request whose
        /// arrive order has DwellTime null and whose depart order is null, while the signature part
        /// is filled in as usual.
        /// </summary>
        private readonly IImagingClient _client;

        /// <summary>
        /// Constructor for <see cref="CombinedRetailDetentionUpdateTask"/>
        /// </summary>
        /// <param name="client">Client to use.</param>
        public CombinedRetailDetentionUpdateTask(IImagingClient client)
        {
            // The constructor stores the client without checking it, so a null client fails only
            // when Execute reaches the final call, after the whole request has already been built.
            // The field is read-only, so the instance keeps this client for its whole lifetime.
            _client = client;
        }

        /// <summary>
        /// Type of task this implementor handles.
        /// </summary>
        public override TaskType Type => TaskType.CombinedDateBOLESignature;

        /// <summary>
        /// Executes the task.
        /// </summary>
        /// <param name="data">Data parameter.</param>
        /// <returns>Returns a task.</returns>
        public override Task<BEResult> Execute(CombinedDateBillOfLadingESignature data)
        {
            // The arrive and depart parts are each optional and become null in the request when
            // absent, but the detention signature part is always built, so a null
            // DetentionSignatureDto throws a NullReferenceException here before any request is
            // sent.
            var combinedBolRequest = new CombinedBOLESignatureRequest()
            {
                Latitude = data.Latitude,
                Longitude = data.Longitude,
                VAccuracy = data.Accuracy,
                VProvider = data.LocationProvider,
                DateTime = data.FormattedDate,
                TimeZone = data.Timezone,
                ArriveUpdateDto = data.ArriveUpdateDto == null ? null : new BEOrder
                {
                    MoveId = data.ArriveUpdateDto.MoveId,
                    OriginDestinationIndicator = data.ArriveUpdateDto.OriginDestinationIndicator,
                    ArriveDepartIndicator = data.ArriveUpdateDto.ArriveDepartIndicator,
                    ActivityDate = data.ArriveUpdateDto.ActivityDate,
                    ActivityTime = data.ArriveUpdateDto.ActivityTime,
                    ActivityTimeZone = data.ArriveUpdateDto.ActivityTimeZone,
                    Signature = data.ArriveUpdateDto.Signature,
                    LateReasonCode = data.ArriveUpdateDto.LateReasonCode,
                    CustomerSignerName = data.ArriveUpdateDto.CustomerSignerName,
                    ExternalMoveId = data.ArriveUpdateDto.ExternalMoveId,
                    DwellTime = data.ArriveUpdateDto.DwellTime == null ? null : new DwellTimeCalc
                    {
                        LocationKey = data.ArriveUpdateDto.DwellTime.LocationKey,
                        DwellTime = data.ArriveUpdateDto.DwellTime.DwellTime,
                    }
                },
                DetentionSignatureDto = new RetailBOLESignatureRequest
                {
                    ExternalMoveId = data.DetentionSignatureDto.ExternalMoveId,
                    ESignature = data.DetentionSignatureDto.ESignature,
                    FacilityCode = data.DetentionSignatureDto.FacilityCode,
                    SigneeFullName = data.DetentionSignatureDto.SigneeFullName,
                    CustomerNotes = data.DetentionSignatureDto.CustomerNotes,
                    OriginBillOfLadingContentManagerId =
                        data.DetentionSignatureDto.OriginBillOfLadingContentManagerId,
                    SendEmail = data.DetentionSignatureDto.SendEmail,
                    CustomerCode = data.DetentionSignatureDto.CustomerCode,
                    EquipmentScacCode = data.DetentionSignatureDto.EquipmentScacCode,
                    EquipmentNo = data.DetentionSignatureDto.EquipmentNo,
                    ChassisNo = data.DetentionSignatureDto.ChassisNo,
                    ArriveTime = data.DetentionSignatureDto.ArriveTime,
                    DepartTime = data.DetentionSignatureDto.DepartTime,
                    RefusedToSign = data.DetentionSignatureDto.RefusedToSign,
                    RefusalReason = data.DetentionSignatureDto.RefusalReason,
                    Latitude = data.Latitude,
                    Longitude = data.Longitude,
                    VAccuracy = data.Accuracy,
                    VProvider = data.LocationProvider,
                    DateTime = data.FormattedDate,
                    TimeZone = data.Timezone
                },
                DepartUpdateDto = data.DepartUpdateDto == null ? null : new BEOrder
                {
                    MoveId = data.DepartUpdateDto.MoveId,
                    OriginDestinationIndicator = data.DepartUpdateDto.OriginDestinationIndicator,
                    ArriveDepartIndicator = data.DepartUpdateDto.ArriveDepartIndicator,
                    ActivityDate = data.DepartUpdateDto.ActivityDate,
                    ActivityTime = data.DepartUpdateDto.ActivityTime,
                    ActivityTimeZone = data.DepartUpdateDto.ActivityTimeZone,
                    Signature = data.DepartUpdateDto.Signature,
                    LateReasonCode = data.DepartUpdateDto.LateReasonCode,
                    CustomerSignerName = data.DepartUpdateDto.CustomerSignerName,
                    ExternalMoveId = data.DepartUpdateDto.ExternalMoveId,
                    DwellTime = data.DepartUpdateDto.DwellTime == null ? null : new DwellTimeCalc
                    {
                        LocationKey = data.DepartUpdateDto.DwellTime.LocationKey,
                        DwellTime = data.DepartUpdateDto.DwellTime.DwellTime,
                    }
                }
            };

            // The task returns the client's task directly, so any failure from the call reaches
            // the caller of Execute unchanged.
            return _client.CreateRetailBOLESignConsolidatedAsync(combinedBolRequest);
        }
    }
}
