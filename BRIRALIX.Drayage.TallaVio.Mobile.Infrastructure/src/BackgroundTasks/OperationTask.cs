/*
 * Base task record that holds an identity, registration and execution times and a completion flag.
 * Callers run it through Execute with a TaskDefinition, which throws unless a subclass overrides
 * it.
 */
using System;
using System.Collections.Concurrent;
using BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity.Tasks.Abstract;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.BackgroundTasks
{
    public class OperationTask
    {
        public Guid Id { get; set; }

        public DateTime RegisterDate { get; set; }
        
        public DateTime ExecutionDate { get; set; }

        public bool Completed { get; set; }

        /// <summary>
        /// The setter is protected, so only subclasses set the task type.
        /// </summary>
        public virtual TaskType Type { get; protected set; }
        
        public virtual Task<BEResult> Execute(TaskDefinition param)
        {
            throw new NotImplementedException("You must override this");
        }
    }
}
