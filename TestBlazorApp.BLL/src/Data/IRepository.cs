using System.Collections.Generic;
using System.Linq;

namespace TestBlazorApp.Data
{
    /// <summary>
    /// Insert, Update and Delete only stage a change; Save persists them.
    /// </summary>
    public interface IRepository<T>
        where T : class
    {
        IEnumerable<T> GetAll();
        IQueryable<T> GetQueryable();
        T Get(object key);
        void Insert(T entity);
        void Update(T entity);
        void Delete(T entity);
        void Delete(object key);
        void Save();
    }
}
