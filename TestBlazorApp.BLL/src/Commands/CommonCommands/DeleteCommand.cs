/*
 * Carries either an entity or a key to delete. Its handler deletes through the repository by
 * whichever one is present, then saves and returns the shared Ok result.
 */
using TestBlazorApp.Data;

namespace TestBlazorApp.BLL.Commands.CommonCommands
{
    public class DeleteCommand<T>
    {
        public T Entity { get; }
        public object ID { get; }

        public DeleteCommand(T entity)
        {
            Entity = entity;
        }

        public DeleteCommand(object id)
        { 
            ID = id;
        }
    }

    public class DeleteCommandHandler<T>
        : ICommandHandler<DeleteCommand<T>>
        where T : class
    {
        private readonly IRepository<T> _repo;
        public DeleteCommandHandler(IRepository<T> repo)
        {
            _repo = repo;
        }
        public CommandResult Handle(DeleteCommand<T> command)
        {
            // The entity takes priority. A command built from a key leaves Entity null, because
            // the handler requires T to be a reference type, so that command falls through to the
            // delete-by-key path.
            if (command.Entity != null)
            {
                _repo.Delete(command.Entity);
            }
            else
            {
                _repo.Delete(command.ID);
            }
            _repo.Save();

            return CommandResult.Ok;
        }
    }
}
