namespace BRIRALIX.Drayage.TallaVio.Mobile.Message
{
    /// <summary>
    /// A single notification kind that asks for move actions to be refreshed.
    /// </summary>
    public enum NotificationStatus
    {
        RefreshMoveAction
    }
}
