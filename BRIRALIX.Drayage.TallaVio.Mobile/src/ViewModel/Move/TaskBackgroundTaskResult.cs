namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Move
{
    /// <summary>
    /// BEResult.Result codes of CustomViewModelBase.StartTheMove.
    /// </summary>
    public static class TaskBackgroundTaskResult
    {
        public const int StartMoveDenied = 1;
        // The move's detail could not be had from the server.
        public const int ErrorDownloading = 12;
    }
}
