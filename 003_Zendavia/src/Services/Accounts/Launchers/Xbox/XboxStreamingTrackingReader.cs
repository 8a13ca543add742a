/*
 * Decodes a 192-byte Gaming Services tracking record of format 3 into an InstallStatus, and throws
 * InvalidDataException for any other length or format.
 */
using System.Buffers.Binary;

namespace Zendavia.Services.Accounts.Launchers.Xbox;

using Zendavia.Shared.Enums;

// Reads the state Gaming Services keeps for an installation it is streaming.
public static class XboxStreamingTrackingReader
{
    private const int _length = 192;
    private const uint _format = 3;
    private const int _phaseOffset = 176;
    private const int _resultOffset = 180;

    private const uint _phaseNotStarted = 0;
    private const uint _resultRunning = 1;
    private const uint _resultAborted = 0x80004004;

    public static InstallStatus Read(ReadOnlySpan<byte> data)
    {
        if (data.Length != _length || BinaryPrimitives.ReadUInt32LittleEndian(data) != _format)
        {
            throw new InvalidDataException("Unrecognized Gaming Services streaming tracking data.");
        }

        var phase = BinaryPrimitives.ReadUInt32LittleEndian(data[_phaseOffset..]);
        // The result code decides first. For any other result, phase 0 means Queued and anything
        // else means Installing, so result 0 with phase 2 gives Installing.
        return BinaryPrimitives.ReadUInt32LittleEndian(data[_resultOffset..]) switch
        {
            _resultRunning => InstallStatus.Installing,
            _resultAborted => InstallStatus.Paused,
            _ => phase == _phaseNotStarted ? InstallStatus.Queued : InstallStatus.Installing
        };
    }
}
