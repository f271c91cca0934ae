namespace Wellazo.DesignPatterns
{
    /// <summary>
    /// 单例基类：每个 <typeparamref name="T"/> 只有一个共享实例。
    /// The first call creates the instance (as U when Instance&lt;U&gt;() comes first); every later
    /// call, Instance() or Instance&lt;U&gt;(), returns that same object.
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        private static readonly object syncRoot = new object();
        private static T instance;

        public static T Instance()
        {
            return Instance<T>();
        }

        public static U Instance<U>() where U : class, T, new()
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                        instance = new U();
                }
            }
            return (U)instance;
        }
    }
}
