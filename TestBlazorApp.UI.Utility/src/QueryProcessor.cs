/*
 * Dispatches a query to the container's IQueryHandler for the query's concrete class and its
 * TResult, returning the handler's result.
 */
using TestBlazorApp.BLL.Queries;

namespace TestBlazorApp.UI.Utility
{
    public interface IQueryProcessor
    {
        TResult Handle<TResult>(IQuery<TResult> query);
    }

    public class QueryProcessor : IQueryProcessor
    {
        private readonly SimpleInjector.Container _container;
        public QueryProcessor(SimpleInjector.Container container)
        {
            _container = container;
        }

        public TResult Handle<TResult>(IQuery<TResult> query)
        {
            // The handler is looked up by the query's runtime type, not by IQuery<TResult>.
            var handlerType = typeof(IQueryHandler<,>).MakeGenericType(query.GetType(), typeof(TResult));

            // The handler's closed type is known only at run time, so dynamic binding resolves
            // Handle with the query's concrete type as argument.
            dynamic handler = _container.GetInstance(handlerType);
            return handler.Handle((dynamic)query);
        }
    }
}
