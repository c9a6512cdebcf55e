/*
 * Turns the four event times of a move detail into display strings for the page, adding a pending
 * label on a second line when that event's status is pending. DetailGeneral must be set before the
 * view model is pushed, because OnPushed first sets a static flag on GeofenceTallaVio and then
 * builds every string from DetailGeneral, which throws if it is null. All properties store through
 * the base class's SetProperty.
 */
using System;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.ViewModels;
using BRIRALIX.Drayage.TallaVio.Mobile.Navigation;
using BRIRALIX.Drayage.TallaVio.Mobile.Resources.Strings;
using BRIRALIX.Drayage.TallaVio.Mobile.Services;

namespace BRIRALIX.Drayage.TallaVio.Mobile
{
    public class MoveEventsViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Source for the four display strings; they are built from it only when LoadComponent
        /// runs, not when it is assigned.
        /// </summary>
        private BEMoveDetail _detailGeneral;
        private string _timeArrivalOrig;
        private string _timeDepartureOrig;
        private string _timeArrivalDest;
        private string _timeDepartureDest;
        /// <summary>
        /// Stores the navigator in the field inherited from the base class; the detail is supplied
        /// later through DetailGeneral.
        /// </summary>
        public MoveEventsViewModel(INavigator navigator)
        {
            _navigator = navigator;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
        }

        public override void OnPushed()
        {
            GeofenceTallaVio.isValidScreen = true;
            LoadComponent();
            base.OnPushed();
        }

        /// <summary>
        /// Each of the four blocks applies the same rule to one event: a null or empty source time
        /// gives an empty string, otherwise the time is copied and, if its status equals PENDING as
        /// an int, a newline and the pending label are appended. For example, a TimeArrivalOrig of
        /// "08:30" with StatusEventOA pending becomes "08:30", a line break, then the lblPending
        /// text.
        /// </summary>
        public void LoadComponent() {

            if (!string.IsNullOrEmpty(DetailGeneral.TimeArrivalOrig))
            {
                TimeArrivalOrig = string.Empty;
                if (DetailGeneral.StatusEventOA == (int)(EnumCommon.EventsResult.PENDING))
                {
                    TimeArrivalOrig = DetailGeneral.TimeArrivalOrig + Environment.NewLine + AppResources.lblPending;
                }
                else
                {
                    TimeArrivalOrig = DetailGeneral.TimeArrivalOrig;
                }
            }
            else
            {
                TimeArrivalOrig = string.Empty;
            }

            // Origin departure is checked against StatusEventOD.
            if (!string.IsNullOrEmpty(DetailGeneral.TimeDepartureOrig))
            {
                TimeDepartureOrig = string.Empty;

                if (DetailGeneral.StatusEventOD == (int)(EnumCommon.EventsResult.PENDING))
                {
                    TimeDepartureOrig = DetailGeneral.TimeDepartureOrig + Environment.NewLine + AppResources.lblPending;
                }
                else
                {
                    TimeDepartureOrig = DetailGeneral.TimeDepartureOrig;
                }
            }
            else
            {
                TimeDepartureOrig = string.Empty;
            }

            // Destination arrival is checked against StatusEventDA.
            if (!string.IsNullOrEmpty(DetailGeneral.TimeArrivalDest))
            {
                TimeArrivalDest = string.Empty;
                if (DetailGeneral.StatusEventDA == (int)(EnumCommon.EventsResult.PENDING))
                {
                    TimeArrivalDest = DetailGeneral.TimeArrivalDest + Environment.NewLine + AppResources.lblPending;
                }
                else
                {
                    TimeArrivalDest = DetailGeneral.TimeArrivalDest;
                }
            }
            else
            {
                TimeArrivalDest = string.Empty;
            }

            // Destination departure is checked against StatusEventDD.
            if (!string.IsNullOrEmpty(DetailGeneral.TimeDepartureDest))
            {
                TimeDepartureDest = string.Empty;
                if (DetailGeneral.StatusEventDD == (int)(EnumCommon.EventsResult.PENDING))
                {
                    TimeDepartureDest = DetailGeneral.TimeDepartureDest + Environment.NewLine + AppResources.lblPending;
                }
                else
                {
                    TimeDepartureDest = DetailGeneral.TimeDepartureDest;
                }
            }
            else
            {
                TimeDepartureDest = string.Empty;
            }
        }

        /// <summary>
        /// Assigning a new detail does not rebuild the time strings; call LoadComponent afterwards
        /// to refresh them.
        /// </summary>
        public BEMoveDetail DetailGeneral
        {
            get { return _detailGeneral; }
            set { SetProperty(ref _detailGeneral, value); }
        }

        public string TimeArrivalOrig
        {
            get { return _timeArrivalOrig; }
            set { SetProperty(ref _timeArrivalOrig, value); }
        }

        public string TimeDepartureOrig
        {
            get { return _timeDepartureOrig; }
            set { SetProperty(ref _timeDepartureOrig, value); }
        }

        public string TimeArrivalDest
        {
            get { return _timeArrivalDest; }
            set { SetProperty(ref _timeArrivalDest, value); }
        }

        public string TimeDepartureDest
        {
            get { return _timeDepartureDest; }
            set { SetProperty(ref _timeDepartureDest, value); }
        }

    }
}
