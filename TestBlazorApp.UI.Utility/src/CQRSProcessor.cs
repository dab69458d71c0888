/*
 * Gives callers one entry point for reads and writes. The generic CRUD helpers build a closed
 * handler interface type from the entity type at run time. They resolve that type from the
 * SimpleInjector container and call Handle on it through dynamic dispatch. Query and Command pass
 * caller-built messages to processors that share the same container. GetQueryable skips handlers
 * and returns the registered repository's IQueryable. Every lookup needs a matching handler or
 * repository registered in the container given to the constructor.
 */
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;
using System.Linq;
using TestBlazorApp.BLL.Commands;
using TestBlazorApp.BLL.Commands.CommonCommands;
using TestBlazorApp.BLL.Queries;
using TestBlazorApp.BLL.Queries.CommonQueries;
using TestBlazorApp.Data;

namespace TestBlazorApp.UI.Utility
{
    public class CQRSProcessor
    {
        private readonly SimpleInjector.Container _container;
        private readonly IQueryProcessor _queryProcessor;
        private readonly ICommandProcessor _commandProcessor;
        public CQRSProcessor(SimpleInjector.Container container)
        {
            _container = container;
            _queryProcessor = new QueryProcessor(_container);
            _commandProcessor = new CommandProcessor(_container);
        }

        public List<T> All<T>()
        {
            var queryType = typeof(GetAllQuery<T>);
            // For T = Customer this closes to IQueryHandler<GetAllQuery<Customer>,
            // List<Customer>>, so the registered handler must declare exactly List<T> as its
            // result type.
            var handlerType = typeof(IQueryHandler<,>).MakeGenericType(queryType, typeof(List<T>));

            // The handler is typed dynamic because its type is only known at run time. Handle is
            // bound on the resolved object, so a mismatched signature fails when called rather
            // than at compile time.
            dynamic handler = _container.GetInstance(handlerType);
            // One shared SingletonQuery instance is passed instead of building a new query on each
            // call.
            return handler.Handle(SingletonQuery<GetAllQuery<T>>.Instance);
        }

        public T Get<T>(object key)
        {
            var queryType = typeof(GetQuery<T>);
            var handlerType = typeof(IQueryHandler<,>).MakeGenericType(queryType, typeof(T));

            dynamic handler = _container.GetInstance(handlerType);
            return handler.Handle(new GetQuery<T>(key));
        }

        public CommandResult Update<T>(T entity) where T : class
        {
            var commandType = typeof(UpdateCommand<>).MakeGenericType(typeof(T));
            var handlerType = typeof(ICommandHandler<>).MakeGenericType(commandType);

            dynamic handler = _container.GetInstance(handlerType);
            return handler.Handle(new UpdateCommand<T>(entity));
        }
        public CommandResult Create<T>(T entity) where T : class
        {
            var commandType = typeof(CreateCommand<>).MakeGenericType(typeof(T));
            var handlerType = typeof(ICommandHandler<>).MakeGenericType(commandType);

            dynamic handler = _container.GetInstance(handlerType);
            return handler.Handle(new CreateCommand<T>(entity));
        }
        public CommandResult Delete<T>(T entity) where T : class
        {
            var commandType = typeof(DeleteCommand<>).MakeGenericType(typeof(T));
            var handlerType = typeof(ICommandHandler<>).MakeGenericType(commandType);

            dynamic handler = _container.GetInstance(handlerType);
            return handler.Handle(new DeleteCommand<T>(entity));
        }
        /// <summary>
        /// Resolves the same command and handler types as the entity overload. Only the
        /// DeleteCommand constructor argument differs, so one handler registration serves deletes
        /// by key and by entity.
        /// </summary>
        public CommandResult Delete<T>(object key) where T : class
        {
            var commandType = typeof(DeleteCommand<>).MakeGenericType(typeof(T));
            var handlerType = typeof(ICommandHandler<>).MakeGenericType(commandType);

            dynamic handler = _container.GetInstance(handlerType);
            return handler.Handle(new DeleteCommand<T>(key));
        }

        public TResult Query<TResult>(IQuery<TResult> query)
        {
            return _queryProcessor.Handle(query);
        }
        public CommandResult Command<TCommand>(TCommand command)
        {
            return _commandProcessor.Handle(command);
        }

        public IQueryable<T> GetQueryable<T>() where T : class
        {
            IRepository<T> repo = _container.GetService<IRepository<T>>();
            return repo.GetQueryable();
        }
    }
}
