// Stands in for the VCDiff library (not served by the NuGet mirror): the result of an encode.
namespace VCDiff.Shared;

/// <summary>
/// The outcome of <see cref="VCDiff.Encoders.VcEncoder.Encode"/>.
/// </summary>
public enum VCDiffResult
{
    SUCCESS = 0,
}
