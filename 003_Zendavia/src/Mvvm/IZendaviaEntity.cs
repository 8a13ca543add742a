namespace Zendavia.Mvvm;

/// <summary>
/// Marks the app's own models (entities, records and request shapes).
/// </summary>
public interface IZendaviaEntity
{
}
