using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
    public interface IWebServiceCallingInfomationProvider
    {
        /// <summary>
        /// The task is passed by ref, so the implementation may replace the caller's instance as
        /// well as fill it.
        /// </summary>
        void FillTaskDefinition<T>(ref T task) where T : TaskDefinition;

        /// <summary>
        /// Fills the given instance, without replacing it.
        /// </summary>
        void FillTaskDefinition<T>(T task) where T : TaskDefinition;
    }
}
