/*
 * Marker repository type for TaskDefinition records, which unlike the others are keyed by Guid.
 */
using System;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL.Abstract
{
    public interface ITasksRepository : IRepository<TaskDefinition, Guid>
    {
    }
}
