/*
 * Dispatches a command to the container's ICommandHandler<TCommand> and returns that handler's
 * CommandResult.
 */
using TestBlazorApp.BLL.Commands;

namespace TestBlazorApp.UI.Utility
{
    public interface ICommandProcessor
    {
        CommandResult Handle<TCommand>(TCommand command);
    }

    public class CommandProcessor : ICommandProcessor
    {
        private readonly SimpleInjector.Container _container;
        public CommandProcessor(SimpleInjector.Container container)
        {
            _container = container;
        }

        public CommandResult Handle<TCommand>(TCommand command)
        {
            // Lookup uses the compile-time TCommand, so a command passed as a base type reaches
            // that base type's handler.
            var handler = _container.GetInstance<ICommandHandler<TCommand>>();
            return handler.Handle(command);
        }
    }
}
