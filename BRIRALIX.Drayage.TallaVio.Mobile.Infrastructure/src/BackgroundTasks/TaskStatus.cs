/*
 * Three task outcomes numbered 1 to 3, so the default 0 names none.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks
{
    public enum TaskStatus
    {
        Correct = 1,
        Incorrect,
        Pendent

    }
}
