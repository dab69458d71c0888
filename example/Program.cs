/*
 * Runs a console walk-through against a SQLite file database: it recreates the schema, configures
 * the container, adds LibraryContext as the DbContext, resolves CQRSProcessor through a page's
 * [Dependency] property, then creates, reads, updates, queries, filters and deletes books,
 * printing each result.
 */
using Microsoft.EntityFrameworkCore;
using SimpleInjector;
using SimpleInjector.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using TestBlazorApp.BLL.Commands.CommonCommands;
using TestBlazorApp.BLL.Queries.CommonQueries;
using TestBlazorApp.UI.Utility;

namespace TestBlazorApp.Example
{
    public class Book
    {
        public int Id { get; set; }
        public string Title { get; set; }
    }

    public class LibraryContext : DbContext
    {
        public LibraryContext(DbContextOptions options)
            : base(options)
        {
        }
        public DbSet<Book> Books { get; set; }
    }

    public class BookPage
    {
        /// <summary>
        /// Injected because ContainerConfig selects only properties marked [Dependency].
        /// </summary>
        [Dependency]
        public CQRSProcessor Processor { get; set; }
    }

    public static class Program
    {
        public static void Main()
        {
            var options = new DbContextOptionsBuilder().UseSqlite("Data Source=example.db").Options;
            using (var context = new LibraryContext(options))
            {
                // Deleting then creating makes each run start with an empty Books table; this
                // context only builds the schema.
                context.Database.EnsureDeleted();
                context.Database.EnsureCreated();
            }

            var container = new Container();
            ContainerConfig.Configure(container);
            // Transient, so each repository gets its own LibraryContext; registered as DbContext
            // because Repository<T> takes that type.
            var registration = Lifestyle.Transient.CreateRegistration<DbContext>(() => new LibraryContext(options), container);
            registration.SuppressDiagnosticWarning(DiagnosticType.DisposableTransientComponent, "short-lived example contexts");
            container.AddRegistration<DbContext>(registration);
            container.Register<BookPage>();
            // Every registration must come before this first resolve, as the container locks then.
            var processor = container.GetInstance<BookPage>().Processor;

            var first = new Book { Title = "Dune" };
            var second = new Book { Title = "Emma" };
            // After each Create the book carries its database-generated Id, which the later lines
            // use.
            Console.WriteLine("Create: " + processor.Create(first).Success + ", " + processor.Create(second).Success);
            Console.WriteLine("All: " + Titles(processor.All<Book>()));
            Console.WriteLine("Get " + first.Id + ": " + processor.Get<Book>(first.Id).Title);
            first.Title = "Dune Messiah";
            Console.WriteLine("Update: " + processor.Update(first).Success + ", now " + processor.Get<Book>(first.Id).Title);
            Console.WriteLine("Query GetQuery " + second.Id + ": " + processor.Query(new GetQuery<Book>(second.Id)).Title);
            Console.WriteLine("Command CreateCommand: " + processor.Command(new CreateCommand<Book>(new Book { Title = "Ulysses" })).Success);
            // Where composes onto the IQueryable, so EF Core runs the filter in the database.
            Console.WriteLine("GetQueryable, titles with 'e': " + Titles(processor.GetQueryable<Book>().Where(b => b.Title.Contains("e"))));
            Console.WriteLine("Delete by entity: " + processor.Delete(first).Success);
            Console.WriteLine("Delete by key " + second.Id + ": " + processor.Delete<Book>(second.Id).Success);
            // Only Ulysses is left: Dune and Emma were deleted.
            Console.WriteLine("All: " + Titles(processor.All<Book>()));
        }

        private static string Titles(IEnumerable<Book> books)
        {
            return string.Join(", ", books.Select(b => b.Title));
        }
    }
}
