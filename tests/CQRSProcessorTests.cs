/*
 * Tests CQRSProcessor end to end through the real container setup against an in-memory SQLite
 * database. xUnit builds a new class instance for each test, so the constructor gives every test a
 * fresh empty database and Dispose drops it; the Create helper stores an item and returns it with
 * its generated Id, and the tests then read back through new contexts.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using SimpleInjector;
using SimpleInjector.Diagnostics;
using System;
using System.Linq;
using TestBlazorApp.BLL.Commands.CommonCommands;
using TestBlazorApp.BLL.Queries.CommonQueries;
using TestBlazorApp.UI.Utility;
using Xunit;

namespace TestBlazorApp.Tests
{
    public class Item
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class ItemContext : DbContext
    {
        public ItemContext(DbContextOptions options)
            : base(options)
        {
        }
        public DbSet<Item> Items { get; set; }
    }

    /// <summary>
    /// Has one property marked [Dependency] and one not, so the last test can see which one the
    /// container fills.
    /// </summary>
    public class Consumer
    {
        [Dependency]
        public CQRSProcessor Processor { get; set; }
        public CQRSProcessor Unmarked { get; set; }
    }

    /// <summary>
    /// Each test joins the parts as a caller does: ContainerConfig.Configure, then its own DbContext,
    /// here on an in-memory SQLite database that lives as long as the open connection.
    /// </summary>
    public class CQRSProcessorTests : IDisposable
    {
        /// <summary>
        /// Held open for the whole test: an in-memory SQLite database exists only while its
        /// connection stays open, and every context uses this same connection.
        /// </summary>
        private readonly SqliteConnection _connection;
        private readonly Container _container;
        private readonly CQRSProcessor _processor;
        public CQRSProcessorTests()
        {
            _connection = new SqliteConnection("DataSource=:memory:");
            // Opened here so EF Core does not open and close it itself, which would drop the
            // database between operations.
            _connection.Open();
            var options = new DbContextOptionsBuilder().UseSqlite(_connection).Options;
            // This context only creates the schema; disposing it leaves the caller's connection
            // open.
            using (var context = new ItemContext(options))
            {
                context.Database.EnsureCreated();
            }

            _container = new Container();
            ContainerConfig.Configure(_container);
            // A new context per repository, so that every read goes to the database; the test disposes
            // the connection, and with it the database.
            var registration = Lifestyle.Transient.CreateRegistration<DbContext>(() => new ItemContext(options), _container);
            registration.SuppressDiagnosticWarning(DiagnosticType.DisposableTransientComponent, "short-lived test contexts");
            _container.AddRegistration<DbContext>(registration);
            // Registered before the first GetInstance, after which the container is locked.
            _container.Register<Consumer>();
            // CQRSProcessor is a singleton, so this is the same instance Consumer receives.
            _processor = _container.GetInstance<CQRSProcessor>();
        }

        public void Dispose()
        {
            _container.Dispose();
            _connection.Dispose();
        }

        private Item Create(string name)
        {
            var item = new Item { Name = name };
            // The CommandResult is read as a bool that follows Success, as CommandResultTests
            // checks.
            Assert.True(_processor.Create(item));
            return item;
        }

        [Fact]
        public void AllListsEveryRecord()
        {
            Create("a");
            Create("b");

            // Sorted because a query without ordering guarantees no row order.
            Assert.Equal(new[] { "a", "b" }, _processor.All<Item>().Select(i => i.Name).OrderBy(n => n));
        }

        [Fact]
        public void GetFindsByKeyAndGivesNullForAMissingKey()
        {
            var item = Create("a");

            Assert.Equal("a", _processor.Get<Item>(item.Id).Name);
            // With one row, item.Id + 1 is a key no row has, so Get gives null.
            Assert.Null(_processor.Get<Item>(item.Id + 1));
        }

        [Fact]
        public void CreatePersists()
        {
            var item = Create("a");

            Assert.NotEqual(0, item.Id);
            Assert.Equal("a", Assert.Single(_processor.All<Item>()).Name);
        }

        [Fact]
        public void UpdatePersists()
        {
            var item = Create("a");
            item.Name = "b";

            // item was stored through an earlier context, so this repository's new context
            // attaches it rather than finding it tracked.
            Assert.True(_processor.Update(item));
            // Read through yet another context, so the value comes from the database.
            Assert.Equal("b", _processor.Get<Item>(item.Id).Name);
        }

        [Fact]
        public void DeleteByEntityRemovesIt()
        {
            var item = Create("a");
            Create("b");

            Assert.True(_processor.Delete(item));
            Assert.Equal("b", Assert.Single(_processor.All<Item>()).Name);
        }

        [Fact]
        public void DeleteByKeyRemovesIt()
        {
            var item = Create("a");
            Create("b");

            Assert.True(_processor.Delete<Item>(item.Id));
            Assert.Equal("b", Assert.Single(_processor.All<Item>()).Name);
        }

        [Fact]
        public void QueryDispatchesToTheQuerysHandler()
        {
            var item = Create("a");

            Assert.Equal("a", _processor.Query(new GetQuery<Item>(item.Id)).Name);
        }

        [Fact]
        public void CommandDispatchesToTheCommandsHandler()
        {
            Assert.True(_processor.Command(new CreateCommand<Item>(new Item { Name = "a" })));
            Assert.Equal("a", Assert.Single(_processor.All<Item>()).Name);
        }

        [Fact]
        public void GetQueryableTakesAFilter()
        {
            Create("a");
            Create("b");

            Assert.Equal("b", _processor.GetQueryable<Item>().Where(i => i.Name == "b").Single().Name);
        }

        [Fact]
        public void OnlyDependencyPropertiesAreInjected()
        {
            var consumer = _container.GetInstance<Consumer>();

            Assert.Same(_processor, consumer.Processor);
            // Left null because the property has no [Dependency] mark.
            Assert.Null(consumer.Unmarked);
        }
    }
}
