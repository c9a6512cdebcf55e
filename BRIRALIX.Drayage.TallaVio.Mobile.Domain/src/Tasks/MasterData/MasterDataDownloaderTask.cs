/*
 * Marks a master-data download task. Its type starts as MasterDataDownload, and only this class or
 * subclasses can reassign it.
 */
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Tasks.MasterData
{
    public class MasterDataDownloaderTask : TaskDefinition
    {
        public override TaskType TaskType { get; protected set; } = TaskType.MasterDataDownload;
    }
}
