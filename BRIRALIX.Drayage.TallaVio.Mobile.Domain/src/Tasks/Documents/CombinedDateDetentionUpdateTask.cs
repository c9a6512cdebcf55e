/*
 * Turns a CombinedDateDetentionUpdate payload into one CombinedDateDetentionUpdateRequest and
 * passes it to the imaging client's consolidated dwell summary call. The payload's location and
 * time values are written twice: onto the outer request and into the customer detention signature
 * part, with names changing on the way (Accuracy to VAccuracy, LocationProvider to VProvider,
 * FormattedDate to DateTime, Timezone to TimeZone). The arrive and depart orders are copied field
 * by field into new BEOrder objects, each with its own DwellTimeCalc when the source has one. The
 * injected client is the task's only state, so every Execute call builds its request from nothing.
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
    /// Sends arrive, customer detention signature and depart as one dwell summary request.
    /// </summary>
    public class CombinedDateDetentionUpdateTask: BackgroundTask<CombinedDateDetentionUpdate, BEResult>
    {
        /// <summary>
        /// Used by Execute, which makes one consolidated call per run; the task keeps no other
        /// per-run state.
        /// </summary>
        private readonly IImagingClient _client;

        /// <summary>
        /// The client is stored as given with no check, so a null client shows up only when Execute
        /// reaches the final call, after the request has been built.
        /// </summary>
        public CombinedDateDetentionUpdateTask(IImagingClient client)
        {
            // Assigned once here and read-only afterwards, so one task instance always talks to
            // the same client.
            _client = client;
        }

        /// <summary>
        /// Reports TaskType.CombinedDateDetentionUpdate, whereas the retail task reports
        /// CombinedDateBOLESignature and takes a CombinedDateBillOfLadingESignature payload, so the
        /// two map different task kinds to different request shapes.
        /// </summary>
        public override TaskType Type => TaskType.CombinedDateDetentionUpdate;

        /// <summary>
        /// The method is not async, so all copying happens synchronously before the client is
        /// called. For example, with no ArriveUpdateDto and a DepartUpdateDto whose DwellTime is
        /// null, the request carries ArriveUpdateDto null and a new DepartUpdateDto whose DwellTime
        /// is null. New BEOrder and DwellTimeCalc objects are created, but their field values are
        /// assigned as they are.
        /// </summary>
        public override Task<BEResult> Execute(CombinedDateDetentionUpdate data)
        {
            // As in the retail variant, only the signature part is built without a null check, so
            // DetentionSignatureDto must be set. This variant also copies LateReasonDescription on
            // both orders.
            var combinedUpdate = new CombinedDateDetentionUpdateRequest()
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
                    LateReasonDescription = data.ArriveUpdateDto.LateReasonDescription,
                    ExternalMoveId = data.ArriveUpdateDto.ExternalMoveId,
                    DwellTime = data.ArriveUpdateDto.DwellTime == null ? null : new DwellTimeCalc()
                    {
                        LocationKey = data.ArriveUpdateDto.DwellTime.LocationKey,
                        DwellTime = data.ArriveUpdateDto.DwellTime.DwellTime,
                    }
                },
                DetentionSignatureDto = new CustomerDetentionESignatureRequest
                {
                    ExternalMoveId = data.DetentionSignatureDto.ExternalMoveId,
                    ESignature = data.DetentionSignatureDto.ESignature,
                    FacilityCode = data.DetentionSignatureDto.FacilityCode,
                    SigneeFullName = data.DetentionSignatureDto.SigneeFullName,
                    CustomerNotes = data.DetentionSignatureDto.CustomerNotes,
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
                    LateReasonDescription = data.DepartUpdateDto.LateReasonDescription,
                    ExternalMoveId = data.DepartUpdateDto.ExternalMoveId,
                    DwellTime = data.DepartUpdateDto.DwellTime == null ? null : new DwellTimeCalc()
                    {
                        LocationKey = data.DepartUpdateDto.DwellTime.LocationKey,
                        DwellTime = data.DepartUpdateDto.DwellTime.DwellTime,
                    }
                }
            };

            // Failures from the client are not caught here and reach the caller.
            return _client.CreateDwellSummaryConsolidatedAsync(combinedUpdate);
        }
    }
}
