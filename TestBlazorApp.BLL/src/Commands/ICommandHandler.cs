/*
 * Contract for a handler that runs one command type and reports a CommandResult.
 */
namespace TestBlazorApp.BLL.Commands
{
    public interface ICommandHandler<TCommand>
    {
        CommandResult Handle(TCommand command);
    }
}
