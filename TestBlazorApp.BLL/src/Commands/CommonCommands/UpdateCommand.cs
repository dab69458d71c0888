/*
 * Wraps an entity whose changes should be stored, and its handler passes it to the repository's
 * Update and then Save. Repository exceptions are not caught, so the handler either fails or
 * returns the shared Ok result.
 */
using TestBlazorApp.Data;

namespace TestBlazorApp.BLL.Commands.CommonCommands
{
    public class UpdateCommand<T>
        where T : class
    {
        public T Entity { get; }

        public UpdateCommand(T entity)
        {
            Entity = entity;
        }
    }

    public class UpdateCommandHandler<T>
        : ICommandHandler<UpdateCommand<T>>
        where T : class
    {
        private readonly IRepository<T> _repo;
        public UpdateCommandHandler(IRepository<T> repo)
        {
            _repo = repo;
        }
        public CommandResult Handle(UpdateCommand<T> command)
        {
            _repo.Update(command.Entity);
            _repo.Save();

            return CommandResult.Ok;
        }
    }
}
