/*
 * Background runner that turns a captured signature into a CaptureCustomerESignatureRequest and
 * sends it through the imaging client. It merges the SendSignature fields with the base
 * definition's move id, location, formatted time and time zone. No field is checked or changed
 * except for renaming, and the service's task is returned unawaited.
 */
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Requests;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Documents
{
    public class SendSignatureTask : BackgroundTask<SendSignature, BEResult>
    {
        private readonly IImagingClient _client;

        public SendSignatureTask(IImagingClient client)
        {
            _client = client;
        }

        public override TaskType Type => TaskType.SendSignature;

        public override Task<BEResult> Execute(SendSignature data)
        {
            // The signature bytes go to ESignature, Accuracy and LocationProvider become VAccuracy
            // and VProvider, and the base FormattedDate and Timezone fill DateTime and TimeZone.
            // Every other field keeps its name, so a new field on SendSignature must also be added
            // here or the service never receives it.
            var request =  new CaptureCustomerESignatureRequest { ExternalMoveId = data.ExternalMoveId,
                ESignature =  data.Content,
                FacilityCode = data.FacilityCode,
                SigneeFullName = data.SigneeFullName,
                CustomerNotes = data.CustomerNotes,
                SendEmail = data.SendEmail,
                Latitude = data.Latitude,
                Longitude = data.Longitude,
                VAccuracy = data.Accuracy,
                VProvider = data.LocationProvider,
                DateTime = data.FormattedDate,
                TimeZone = data.Timezone,
                CustomerCode = data.CustomerCode,
                EquipmentScacCode = data.EquipmentScacCode,
                EquipmentNo = data.EquipmentNo,
                ChassisNo = data.ChassisNo
            };
            // Any failure of the capture call shows up where the returned task is awaited.
            return _client.CaptureCustomerESignatureAsync(request);
        }
    }
}
