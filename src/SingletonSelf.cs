/// <summary>
/// 泛型单例
/// </summary>
public class SingletonSelf<T> where T : new()
{
    private static T m_t = default(T);

    /// <summary>
    /// Creates the shared instance with new T() on the first call, and later calls return that same
    /// instance.
    /// </summary>
    public static T GetSingleton()
    {
        if (m_t == null)
        {
            m_t = new T();
        }
        return m_t;
    }

    public SingletonSelf() { }
}
