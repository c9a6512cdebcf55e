using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Services
{
    /// <summary>
    /// Reports whether the device currently has a network connection, as seen by
    /// Plugin.Connectivity.
    /// </summary>
    public class GeneralService : IGeneralService
    {
        /// <summary>
        /// Determines whether this instance is connectivity.
        /// </summary>
        public bool IsConnectivity() =>
            Plugin.Connectivity.CrossConnectivity.Current.IsConnected;
    }
}
