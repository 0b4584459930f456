// 
// Unity3D singleton
// 
// the singleton is present throughout all the application work cycle;
// everything we need we're taking from Singleton.
// to reach singleton we use Singleton.Instance
// 
// usage:
// class ExampleClass : Singleton<ExampleClass>
// ExampleClass.Instance.(Damage);
// 
// why we use Instance with big i letter, not instance?
// there is no doublecoding on that way: we have 
// an instance object for example and static object inside;

class Singleton<T> where T : new()
{
    /// <summary>
    /// One field for each closed type Singleton&lt;T&gt;, shared by every read of Instance for that
    /// T.
    /// </summary>
    private static T _inst;

    public static T Instance
    {
        get
        {
            // Built on the first read through the parameterless constructor that the new()
            // constraint guarantees; later reads return the same object.
            if (_inst == null)
            {
                _inst = new T();
            }
            return _inst;
        }
    }
}
