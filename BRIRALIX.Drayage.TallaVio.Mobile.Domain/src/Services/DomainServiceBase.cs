using System;
using System.Threading.Tasks;
using BRIRALIX.Drayage.TallaVio.Mobile.Entity;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Domain.Services
{
    public abstract class DomainServiceBase
    {
        /// <summary>
        /// Helper to execute service operation and catch exceptions
        /// </summary>
        protected virtual async Task<T> ExecuteServiceOperation<T>(Func<Task<T>> funcDelegate)
            where T : BEResult
        {
            try
            {
                // Exceptions are caught only around the delegate, including those raised after
                // awaiting it.
                var response = await funcDelegate.Invoke();

                return response;
            }
            catch (Exception)
            {
                // Any exception becomes a result code of 99, returned as an instance of T so that
                // callers always get an error result.
                var errorResult = (T) Activator.CreateInstance(typeof(T), true);
                errorResult.Result = 99;
                return errorResult;
            }
        }
    }
}
