using System;
using System.Collections.Concurrent;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks
{
    /// <summary>
    /// Typed base for tasks; subclasses implement the typed Execute, to which the base Execute taking
    /// TaskDefinition hands the task on.
    /// </summary>
    public abstract class BackgroundTask<T, TR> : OperationTask where T : TaskDefinition where TR : BEResult
    {
        public override TaskType Type { get; protected set; }

        public abstract Task<TR> Execute(T data);

        public override async Task<BEResult> Execute(TaskDefinition param)
        {
            return await Execute((T)param);
        }
    }  
}
