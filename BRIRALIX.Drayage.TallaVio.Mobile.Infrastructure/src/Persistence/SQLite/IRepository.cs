/*
 * Async CRUD contract for class types with a public parameterless constructor, as the new()
 * constraint requires. Queries take expression trees rather than delegates, so a provider can
 * inspect the predicate. Each single or batch write returns an int.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Persistence.SQLite
{
    public interface IRepository<T> where T : class, new()
    {
        Task<List<T>> GetAllAsync();
        Task<T> GetAsync(Expression<Func<T, bool>> predExpr);
        Task<List<T>> FindAllAsync(Expression<Func<T, bool>> predExpr);
        Task<int> InsertAsync(T entity);
        Task<int> InsertAllAsync(IEnumerable<T> entities);
        Task<int> UpdateAsync(T entity);
        Task<int> UpdateAllAsync(IEnumerable<T> entities);
        Task<int> DeleteAsync(T entity);
        Task<int> DelteAllAsync(IEnumerable<T> entities);

    }
}
