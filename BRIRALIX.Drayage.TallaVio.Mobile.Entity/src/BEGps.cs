using System;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Entity
{
	/// <summary>
	/// <para> BUSINESS ENTITY FOR A GPS POINT </para>
	/// <para> version 1.0.0</para>
	/// </summary>
	public class BEGps
	{
		public string NameGps
		{
			// Always returns the shared constant, so every fix reports the same name.
			get
			{
				return Constant.ViewConstants.GPS_NAME;
			}
			// Assignments are dropped so serializers and bindings can still write the property
			// without error.
			set
			{
			}
		}

		public double LatitudeGps
		{
			get;
			set;
		}

		public double LongitudeGps
		{
			get;
			set;
		}

		public double AccGps
		{
			get;
			set;
		}

		public string ProviderGps
		{
			get;
			set;
		}

		public double SpeedGps
		{
			get;
			set;
		}

		public DateTimeOffset TimeStamp
		{
			get;
			set;
		}
	}
}
