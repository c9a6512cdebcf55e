/*
 * Stores TaskMoveDetail records under the name TaskMoveDetail, keyed by Id, implementing no
 * repository interface.
 */
using System;
using TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.NoSQL
{
    /// <summary>
    /// With no interface, callers depend on this concrete class.
    /// </summary>
    public class TaskMoveDetailRepository : Repository<TaskMoveDetail, string>
    {
        public TaskMoveDetailRepository(IPlatformFactory platformFactory) : base(platformFactory)
        {
        }

        protected override Func<TaskMoveDetail, string> KeyPredicate => m => m.Id;

        public override string Name => "TaskMoveDetail";
    }
}
