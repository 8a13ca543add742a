namespace Zendavia.Controls.Admins;

/// <summary>
/// Vertical list of kollection sets on the admin kollection sets page; the page supplies the row
/// template for each list.
/// </summary>
public class KollectionSetCollection : CollectionView
{
}
