namespace TestBlazorApp.BLL.Queries
{
    /// <summary>
    /// Marks a query with the type of its result; IQueryHandler pairs the two.
    /// </summary>
    public interface IQuery<TResult>
    {
    }
}
