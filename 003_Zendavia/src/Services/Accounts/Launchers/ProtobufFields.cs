using System.Buffers.Binary;
using System.IO;

namespace Zendavia.Services.Accounts.Launchers;

/// <summary>
/// One field of a protobuf message, as it appears on the wire.
/// </summary>
internal readonly record struct ProtobufField(int Number, ulong Varint, ReadOnlyMemory<byte> Bytes)
{
    /// <remarks>Zero unless <c>Bytes</c> holds exactly eight bytes, as a 64-bit field does.</remarks>
    public double Double => Bytes.Length == 8 ? BinaryPrimitives.ReadDoubleLittleEndian(Bytes.Span) : 0;
}

/// <summary>
/// The fields of a protobuf message, read from the wire format rather than decoded against a schema.
/// </summary>
/// <remarks>
/// <para>
/// No schema is needed: the message is walked field by field, every field is read, and the caller picks out
/// the ones it wants and passes over the rest.
/// </para>
/// <para>
/// Groups (wire types 3 and 4) are not supported and are reported as invalid data. Reading one would mean
/// skipping to a matching end marker rather than knowing where a value stops.
/// </para>
/// </remarks>
internal readonly struct ProtobufFields(ReadOnlyMemory<byte> message)
{
    public Enumerator GetEnumerator() => new(message);

    public struct Enumerator(ReadOnlyMemory<byte> message)
    {
        private readonly ReadOnlyMemory<byte> _message = message;
        private int _offset;

        public ProtobufField Current { get; private set; }

        public bool MoveNext()
        {
            var span = _message.Span;
            if (_offset >= span.Length)
                return false;

            var key = ReadVarint(span, ref _offset);
            // The low three bits of the key are the wire type and the rest is the field number; a
            // key of 0x1A is field 3, wire type 2.
            var number = (int)(key >> 3);

            switch (key & 0x07)
            {
                case 0: // varint
                    var varint = ReadVarint(span, ref _offset);
                    Current = new ProtobufField(number, varint, default);
                    return true;

                case 1: // 64-bit
                    // The eight bytes are sliced in place without being decoded;
                    // ProtobufField.Double reads them little-endian.
                    Current = new ProtobufField(number, 0, Take(span.Length, 8));
                    return true;

                case 2: // length-delimited: an embedded message, a string, or a blob
                    var length = ReadVarint(span, ref _offset);
                    // Compared as ulong before the cast, so a length above int.MaxValue is
                    // rejected instead of wrapping to a negative int.
                    if (length > (ulong)(span.Length - _offset))
                        throw new InvalidDataException("Protobuf field runs past the end of its message.");

                    Current = new ProtobufField(number, 0, Take(span.Length, (int)length));
                    return true;

                case 5: // 32-bit
                    Current = new ProtobufField(number, 0, Take(span.Length, 4));
                    return true;

                // Wire types 3 and 4 are groups and 6 and 7 are undefined, so all are rejected.
                default:
                    throw new InvalidDataException($"Unsupported protobuf wire type {key & 0x07}.");
            }
        }

        private ReadOnlyMemory<byte> Take(int messageLength, int count)
        {
            // Guards the fixed-width cases, which have no length prefix to check first.
            if (count > messageLength - _offset)
                throw new InvalidDataException("Protobuf field runs past the end of its message.");

            var value = _message.Slice(_offset, count);
            _offset += count;
            return value;
        }

        private static ulong ReadVarint(ReadOnlySpan<byte> span, ref int offset)
        {
            var value = 0UL;

            // At most ten bytes are read (shifts 0 to 63); an eleventh continuation byte is
            // reported as too long. Bits above 64 in the tenth byte are shifted out and lost.
            for (var shift = 0; shift < 64; shift += 7)
            {
                if (offset >= span.Length)
                    throw new InvalidDataException("Protobuf varint runs past the end of its message.");

                var b = span[offset++];

                // The low seven bits carry the value; a clear high bit ends it.
                value |= (ulong)(b & 0x7F) << shift;

                if (b < 0x80)
                    return value;
            }

            throw new InvalidDataException("Protobuf varint is too long.");
        }
    }
}
