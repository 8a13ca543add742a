namespace Zendavia.Utilities;

/// <summary>
/// Math helpers the BCL lacks.
/// </summary>
public static class MoreMath
{
    /// <summary>
    /// Limits value to the range min to max, either bound may be infinite; a NaN value is returned unchanged.
    /// </summary>
    public static double Clamp(double value, double min, double max)
        => value < min ? min : value > max ? max : value;
}
