/*
 * Task definition for driver login, adding the device IMEI, app version and OS; its TaskType is a
 * settable override, not a fixed value as in the other definitions.
 */
using System;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.Login
{
    public class LoginTask : TaskDefinition
    {
        public string Imei { get; set; }
        public string Version { get; set; }
        public string DeviceOs { get; set; }
        public override TaskType TaskType { get; protected set; }
    }
}
