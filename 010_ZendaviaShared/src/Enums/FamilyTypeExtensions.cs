namespace Zendavia.Shared.Enums;

public static class FamilyTypeExtensions
{
    /// <summary>
    ///     Converts the <see cref="FamilyType"/> enum into a user-friendly display name.
    /// </summary>
    public static string ToDisplayName(this FamilyType familyType)
    {
        // Values without a case still get a name from the enum member, e.g. a value named Senior
        // gives "Zendavia Senior".
        return familyType switch
        {
            FamilyType.Adult => "Zendavia Adult",
            FamilyType.Teen => "Zendavia Teen",
            FamilyType.Kid => "Zendavia Kid",
            _ => $"Zendavia {familyType}",
        };
    }
}
