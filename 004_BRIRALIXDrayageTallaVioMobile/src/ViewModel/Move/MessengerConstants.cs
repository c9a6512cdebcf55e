namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    /// <summary>
    /// MessagingCenter message names.
    /// </summary>
    public static class MessengerConstants
    {
        public const string ClearRouteMessage = "ClearRouteMessage";
    }
}
