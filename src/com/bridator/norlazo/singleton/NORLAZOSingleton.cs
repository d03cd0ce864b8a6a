using System.Collections.Concurrent;

namespace com.bridator.norlazo.singleton{
public class NORLAZOSingleton{
    private static readonly NORLAZOSingleton instance = new NORLAZOSingleton();
    private readonly ConcurrentDictionary<string, NORLAZOKey> keys = new ConcurrentDictionary<string, NORLAZOKey>();

    private NORLAZOSingleton(){
    }

    public static NORLAZOSingleton getInstance(){
        return instance;
    }

    /// Gives the key exchanged for this serial, or null when none is held.
    public NORLAZOKey get(string serial){
        NORLAZOKey key = null;
        if(serial != null)
        keys.TryGetValue(serial, out key);
        return key;
    }

    /// Holds the key that the key exchange agreed for this serial.
    public void put(string serial, NORLAZOKey key){
        keys[serial] = key;
    }
}
}
