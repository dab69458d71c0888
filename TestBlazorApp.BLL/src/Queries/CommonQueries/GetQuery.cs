/*
 * Looks up one entity by key. The query keeps an untyped key through KeyValueQuery, and its
 * handler passes that key to the repository's Get and returns whatever comes back.
 */
using TestBlazorApp.Data;

namespace TestBlazorApp.BLL.Queries.CommonQueries
{
    public class GetQuery<TResult>
        : KeyValueQuery<object>
        , IQuery<TResult>
    {
        public GetQuery(object key)
            :base(key)
        {
        }
    }
    public  class GetQueryHandler<TResult>
        : IQueryHandler<GetQuery<TResult>, TResult>
        where TResult: class
    {
        private readonly IRepository<TResult> _repo;
        public GetQueryHandler(IRepository<TResult> repo)
        {
            _repo = repo;
        }
        public TResult Handle(GetQuery<TResult> query)
        {
            return _repo.Get(query.Key);
        }
    }
}
