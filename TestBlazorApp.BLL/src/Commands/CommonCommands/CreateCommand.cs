/*
 * Wraps an entity to add, and its handler inserts it through the injected repository and then
 * calls Save. Nothing is caught, so a repository exception reaches the caller instead of becoming
 * an Error result.
 */
using TestBlazorApp.Data;

namespace TestBlazorApp.BLL.Commands.CommonCommands
{
    public class CreateCommand<T>
    {
        public CreateCommand(T entity)
        {
            Entity = entity;
        }
        public T Entity { get; }
    }

    public class CreateCommandHandler<T>
        : ICommandHandler<CreateCommand<T>>
        where T: class
    {
        private readonly IRepository<T> _repo;
        public CreateCommandHandler(IRepository<T> repo)
        {
            _repo = repo;
        }
        public CommandResult Handle(CreateCommand<T> command)
        {
            _repo.Insert(command.Entity);
            _repo.Save();
            return CommandResult.Ok;
        }
    }
}
