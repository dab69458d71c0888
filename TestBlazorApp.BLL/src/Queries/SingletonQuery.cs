/*
 * Creates an instance of T on first access and returns it after that. Each closed generic type
 * gets its own static field.
 */
namespace TestBlazorApp.BLL.Queries
{
    public class SingletonQuery<T>
        where T: new()
    {
        private static T _instance;
        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new T();
                }
                return _instance;
            }
        }

    }
}
