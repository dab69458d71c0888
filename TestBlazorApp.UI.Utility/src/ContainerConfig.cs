using SimpleInjector;
using TestBlazorApp.BLL.Commands;
using TestBlazorApp.BLL.Commands.CommonCommands;
using TestBlazorApp.BLL.Queries;
using TestBlazorApp.BLL.Queries.CommonQueries;
using TestBlazorApp.Data;

namespace TestBlazorApp.UI.Utility
{
    /// <summary>
    /// Registers the common handlers, the repository and CQRSProcessor. The caller then registers its
    /// own DbContext, and its own query and command handlers if it has any.
    /// </summary>
    public static class ContainerConfig
    {
        public static void Configure(Container container)
        {
            container.Options.PropertySelectionBehavior = new DependencyAttributePropertySelectionBehavior();

            container.Register(typeof(IQueryHandler<,>), typeof(GetAllQueryHandler<>));
            container.Register(typeof(IQueryHandler<,>), typeof(GetQueryHandler<>));
            container.Register(typeof(ICommandHandler<>), typeof(CreateCommandHandler<>));
            container.Register(typeof(ICommandHandler<>), typeof(UpdateCommandHandler<>));
            container.Register(typeof(ICommandHandler<>), typeof(DeleteCommandHandler<>));
            container.Register(typeof(IRepository<>), typeof(Repository<>));
            container.Register<CQRSProcessor>(Lifestyle.Singleton);
        }
    }
}
