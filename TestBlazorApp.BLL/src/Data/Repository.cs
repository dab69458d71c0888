/*
 * Wraps one caller-supplied DbContext for one entity type: every member goes through
 * _context.Set<T>(), and Insert, Update and both Deletes only change the context's tracking until
 * Save writes all pending changes in one SaveChanges call.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace TestBlazorApp.Data
{
    /// <summary>
    /// Entity Framework Core repository over the caller's DbContext.
    /// </summary>
    public class Repository<T> : IRepository<T>
        where T : class
    {
        private readonly DbContext _context;
        public Repository(DbContext context)
        {
            _context = context;
        }

        public IEnumerable<T> GetAll()
        {
            return _context.Set<T>();
        }

        public IQueryable<T> GetQueryable()
        {
            return _context.Set<T>();
        }

        public T Get(object key)
        {
            // Find returns an entity already tracked by this context without a query, else queries
            // by primary key, giving null when no row matches.
            return _context.Set<T>().Find(key);
        }

        public void Insert(T entity)
        {
            _context.Set<T>().Add(entity);
        }

        public void Update(T entity)
        {
            _context.Set<T>().Update(entity);
        }

        public void Delete(T entity)
        {
            _context.Set<T>().Remove(entity);
        }

        public void Delete(object key)
        {
            _context.Set<T>().Remove(Get(key));
        }

        public void Save()
        {
            _context.SaveChanges();
        }
    }
}
