namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants
{
    public class ObsaliaWS   {

        public enum ObsaliaWSType  {
            GetListRoutes = 0,
            SetRoute = 1,
            GetListDetails = 2,
            ReceiveDeviationDriver = 3,
        };
    }
}
