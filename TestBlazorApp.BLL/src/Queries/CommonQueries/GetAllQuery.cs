/*
 * Requests every entity of a type. The query carries no data, so one shared instance comes from
 * SingletonQuery. Its handler calls ToList on the repository's GetAll, so the caller gets a List
 * filled at that point.
 */
using System.Collections.Generic;
using System.Linq;
using TestBlazorApp.Data;

namespace TestBlazorApp.BLL.Queries.CommonQueries
{
    public class GetAllQuery<T>
        : SingletonQuery<GetAllQuery<T>>
        , IQuery<List<T>>
    {

    }
    public class GetAllQueryHandler<TResult>
        : IQueryHandler<GetAllQuery<TResult>, List<TResult>>
        where TResult: class
    {
        private readonly IRepository<TResult> _repo;
        public  GetAllQueryHandler(IRepository<TResult> repo)
        {
            _repo = repo;
        }
        public List<TResult> Handle(GetAllQuery<TResult> query)
        {
            return _repo.GetAll().ToList();
        }
    }
}
