namespace FenvaDex.Union
{
    /// <summary>
    /// Plain (non-Mono) singleton: the first Instance access creates the object, later ones return it.
    /// </summary>
    public class Singeton<T> where T : class, new()
    {
        private static T _instance;

        public static T Instance => _instance ?? (_instance = new T());
    }
}
