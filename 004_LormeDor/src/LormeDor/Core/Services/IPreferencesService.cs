/*
 * Declares typed key-value preference storage, with Get and Set overloads per value type plus key
 * checks, removal and clearing.
 */
namespace LormeDor.Core.Services;

public interface IPreferencesService
{
    /// <summary>
    /// The Get overload is picked from the default's type, so passing 0 selects the int overload,
    /// not long or double.
    /// </summary>
    string Get( string key, string defaultValue );
    double Get( string key, double defaultValue );
    long Get( string key, long defaultValue );
    int Get( string key, int defaultValue );
    bool Get( string key, bool defaultValue );
    void Set( string key, string value );
    void Set( string key, double value );
    void Set( string key, long value );
    void Set( string key, int value );
    void Set( string key, bool value );
    bool ContainsKey( string key );
    void Remove( string key );
    void Clear();
}
