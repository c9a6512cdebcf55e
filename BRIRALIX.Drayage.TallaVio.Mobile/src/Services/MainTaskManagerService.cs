/*
 * Starts and stops five injected background services as one unit. Each service's Start or Stop is
 * called in the same fixed order. The geofence service also has its GPS listening started and
 * stopped as a separate step.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Geofence.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.MainService;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ObsaliaTrucking;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WayBill;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Services
{
	public class MainTaskManagerService : IMainTaskManagerService
	{
		#region Constructor
		readonly IObsaliaTruckingService _obsaliaTruckingService;
		readonly IGeolocationPin _geolocationPin;
		readonly IWayBill _wayBill;
		readonly IGeofence _geofence;
		readonly ITaskManagerService _taskManagerService;
		public MainTaskManagerService(
			IObsaliaTruckingService obsaliaTruckingService,
			IGeolocationPin geolocationPin,
			IWayBill wayBill,
			IGeofence geofence,
			ITaskManagerService taskManagerService)
		{
			_obsaliaTruckingService = obsaliaTruckingService;
			_geolocationPin = geolocationPin;
			_wayBill = wayBill;
			_geofence = geofence;
			_taskManagerService = taskManagerService;
		}
		#endregion

		/// <summary>
		/// Starts the background services in this order; Stop mirrors the same order.
		/// </summary>
		public void StartMainTaskManagerService()
		{
			// Nothing here tracks whether the services are already running, so a second call calls
			// every Start again.
			_wayBill.Start();
			_obsaliaTruckingService.Start();
			_geolocationPin.Start();
			_geofence.Start();
			// GPS listening starts after the geofence job, and is stopped after it too.
			_geofence.StartListeningGps();
		    _taskManagerService.Start();

		}
		/// <summary>
		/// Stop does not check that Start ran first; each service's Stop is called regardless, in
		/// the start order.
		/// </summary>
		public void StopMainTaskManagerService()
		{
			_wayBill.Stop();
			_obsaliaTruckingService.Stop();
			_geolocationPin.Stop();
			_geofence.Stop();
			_geofence.StopListeningGps();
			_taskManagerService.Stop();

		}
	}
}
