/*
 * Contract for a handler of one query type, which the constraint ties to that query's result type.
 */
namespace TestBlazorApp.BLL.Queries
{
    public interface IQueryHandler<TQuery, TResult>
        where TQuery : IQuery<TResult>
    {
        TResult Handle(TQuery query);
    }
}
