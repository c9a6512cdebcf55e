namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Converter
{
    /// <summary>
    /// TaskDefinition.StatusCode; a task nobody has run yet has 0, Pending.
    /// </summary>
    public enum TaskStatus
    {
        Pending = 0,
        Executing,
        Completed,
        Failed
    }
}
