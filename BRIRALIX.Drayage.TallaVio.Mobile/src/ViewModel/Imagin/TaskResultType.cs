namespace BRIRALIX.Drayage.TallaVio.Mobile.ViewModel.Imagin
{
    /// <summary>
    /// BEResult.Result codes of a signature send.
    /// </summary>
    public static class TaskResultType
    {
        public const int Success = 0;
        public const int Failure = 1;
        public const int Invalid = 2;
        public const int BusinessFailure = 3;
        // The code TaskManager answers with when it queued the task.
        public const int SystemFailure = 99;
    }
}
