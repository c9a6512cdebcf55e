/*
 * Sends the driver's position to a web service on a timer for as long as the loop started by Start
 * runs. Each tick builds a SendDriverGeoLocationTask, adds the ongoing move's identifiers if there
 * is one, and sends it only when the position is nonzero and differs from the last one sent for
 * the same move number. The in-process flag, the last-sent values and the token source are static,
 * so every instance shares them. Stop cancels the loop, and a later Start builds a new token
 * source.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TELDEVIA.Xamarin.Forms.Logging.Abstract;
using TELDEVIA.Xamarin.Forms.Persistence.Storage;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Geofence.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.GeoLocation;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Move;
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Common.Helpers;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Infrastructure;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Services
{
	public class GeolocationPinService : IGeolocationPin
	{
		#region Constructor
		readonly IWebServiceCallingInfomationProvider _webServiceCallingInfomationProvider;
		readonly ILogger _logger;
		readonly IReadMove _readMove;
		readonly IPersistentStorageManager _storageManager;
		public GeolocationPinService(
			IWebServiceCallingInfomationProvider webServiceCallingInfomationProvider,
			ILogger logger,
			IReadMove readMove,
			IPersistentStorageManager storageManager)
		{
			_readMove = readMove;
			_webServiceCallingInfomationProvider = webServiceCallingInfomationProvider;
			_logger = logger;
			_storageManager = storageManager;
		}
		#endregion

		#region Variable Geolocation
		/// <summary>
		/// Set while a tick is running and cleared on each early return, after the send, by Stop
		/// and by the loop's finally block; it is static, so one guard covers all instances.
		/// </summary>
		public static bool inProcessGeolocationPin = false;

		/// <summary>
		/// The last position and move number sent. A tick whose position and move number all match
		/// these is dropped; a nonzero first fix never matches the starting 0, 0.
		/// </summary>
		static double lastGeoPinLatitude = 0;
		static double lastGeoPinLongitude = 0;
		static string lastOngoingPro = "1";

		#endregion
		static CancellationTokenSource _cancellationTokenSource;

		/// <summary>
		/// The loop calls this without awaiting it (async void), so a slow send can still be
		/// running when the next tick fires; the static flag makes that tick return at once.
		/// </summary>
		async void GeolocationPinTask()
		{
			_logger?.LogInfo("***GeolocationPinTask***");
			if (inProcessGeolocationPin) return;
			inProcessGeolocationPin = true;

            BEMoveDetail OnGoingTemp = _readMove.GetOnGoingMove();
			var sendTask = new SendDriverGeoLocationTask();
			_webServiceCallingInfomationProvider.FillTaskDefinition<SendDriverGeoLocationTask>(ref sendTask);
			sendTask.ActivityCode = "SDGL";

			// With no ongoing move the number is "", so ending a move sends the same position once
			// more under the empty number.
			if (OnGoingTemp != null)
			{
				sendTask.ProNumber = OnGoingTemp.ExternalMoveId;
				sendTask.CustomerOrderNo = OnGoingTemp.CustomerOrderNo;
				sendTask.CustomerOrderId = OnGoingTemp.CustomerOrderId;
				sendTask.IsCustomerOnBoardedInConnect = OnGoingTemp.IsCustomerOnBoardedInConnect;
			}
			else
				sendTask.ProNumber = "";

			// This reads as (both zero) or (same latitude, longitude and number), because && binds
			// tighter than ||. Example: last sent (25.7, -100.3) with "A", now (25.7, -100.3) with
			// "A", so the tick is skipped; the same point with "" is sent.
			if (sendTask.Latitude == 0 && sendTask.Longitude == 0 ||
				(sendTask.Latitude == GeolocationPinService.lastGeoPinLatitude &&
													sendTask.Longitude == GeolocationPinService.lastGeoPinLongitude &&
													string.Equals(GeolocationPinService.lastOngoingPro, sendTask.ProNumber)
				))
			{
				inProcessGeolocationPin = false;
				return;
			}

			// The values are recorded before the call, so a send that fails still counts, and an
			// unchanged position is not retried.
			lastGeoPinLatitude = sendTask.Latitude;
			lastGeoPinLongitude = sendTask.Longitude;
			lastOngoingPro = sendTask.ProNumber;

			var result = await TaskManager.Current.TryExecuteOnline<BEResult>(sendTask);
			if (SessionHelper.SessionExpiryValidator(result))
			{
				Logger.Current.LogInfo($"SessionExpired: GeolocationPinTask: ");
				LoginHelper.isSessionExpiredInBackground = true;
			}
			inProcessGeolocationPin = false;

		}

		public void Start()
		{
			try
			{
				if (_cancellationTokenSource == null)
				{
					_cancellationTokenSource = new CancellationTokenSource();
				}
				var token = _cancellationTokenSource.Token;

				int currentLocationFrecuency = 0;
				// The interval in minutes is read once per Start. A missing or non-numeric value
				// gives 5 minutes, so a new setting only applies after Stop and Start.
				if (!int.TryParse(this._storageManager.ReadSensitiveValue<string>("SendCurrentLocation"), out currentLocationFrecuency))
				{
					currentLocationFrecuency = 5;
				}

				Task.Run(async () =>
				{
					try
					{
						while (!token.IsCancellationRequested)
						{
							token.ThrowIfCancellationRequested();
							GeolocationPinTask();
							// Stop cancels the token and ends this delay early with a
							// TaskCanceledException, which is logged by the first catch.
							await Task.Delay(TimeSpan.FromMinutes(currentLocationFrecuency), token);
						}
					}
					catch (TaskCanceledException onCancel)
					{
						_logger.LogInfo(string.Format("Geolocation was cancelled:{0}", onCancel));
					}
					catch (Exception ex)
					{
						_logger.LogInfo(ex.ToString());
					}
					finally
					{
						inProcessGeolocationPin = false;
					}
				}, _cancellationTokenSource.Token);
			}
			catch (Exception ex)
			{
				_logger.LogInfo(ex.ToString());
			}
		}

		public void Stop()
		{
			// Cancel wakes the delay, and setting the field to null makes the next Start create a
			// fresh source instead of reusing a cancelled one.
			if (_cancellationTokenSource != null)
			{
				_cancellationTokenSource.Cancel();
				_cancellationTokenSource.Dispose();
				_cancellationTokenSource = null;
			}

			inProcessGeolocationPin = false;
		}
	}
}
