/*
 * Parses a Battle.net product database, in protobuf wire format, into a list of product install
 * records. Read loads the stream up to a 16 MiB cap and treats each top-level field 1 as an
 * install message. ReadInstall pulls codes, version, flags and progress from nested fields, using
 * Child to find the first field with a given number. Entries missing either product code are
 * dropped.
 */
using System.Collections.Generic;
using System.IO;

namespace Zendavia.Services.Accounts.Launchers.BattleNet;

public static class BattleNetProductDbReader
{
	private const int _maxFileSize = 16 * 1024 * 1024;

	public static IReadOnlyList<BattleNetProductInstall> Read(Stream stream)
	{
		// The buffer is one byte larger than the cap, so reading more than the cap proves the
		// stream is too big. A file of exactly 16,777,216 bytes passes, and one more byte throws.
		// The full buffer is allocated on every call.
		byte[] content = new byte[_maxFileSize + 1];
		int read = stream.ReadAtLeast(content, content.Length, throwOnEndOfStream: false);
		if (read > _maxFileSize)
		{
			throw new InvalidDataException("Battle.net product database is too large.");
		}

		List<BattleNetProductInstall> installs = [];
		// Only the bytes actually read are parsed, not the rest of the buffer.
		foreach (ProtobufField field in new ProtobufFields(content.AsMemory(0, read)))
		{
			if (field.Number == 1 && ReadInstall(field.Bytes) is { } install)
			{
				installs.Add(install);
			}
		}

		return installs;
	}

	private static BattleNetProductInstall? ReadInstall(ReadOnlyMemory<byte> message)
	{
		string? productCode = null;
		string? baseProductCode = null;
		string version = string.Empty;
		bool isInstalling = false;
		bool isVisible = false;
		double progress = 0;

		foreach (ProtobufField field in new ProtobufFields(message))
		{
			// At this level, a repeated field overwrites the earlier value, so the last occurrence
			// wins.
			switch (field.Number)
			{
				case 1:
					productCode = Text(field);
					break;
				case 2:
					baseProductCode = Text(field);
					break;
				case 3:
					// The version is field 1 inside field 3, decoded as UTF-8. It is empty when
					// that field is absent.
					version = Child(field.Bytes, 1) is { } name ? Text(name) : string.Empty;
					break;
				case 4:
					if (Child(field.Bytes, 1) is { } flags)
					{
						// Each flag is true only when its varint is exactly 1. A missing flag, or
						// any other value, leaves it false.
						isInstalling = Child(flags.Bytes, 1) is { } installing && installing.Varint == 1;
						isVisible = Child(flags.Bytes, 2) is { } visible && visible.Varint == 1;
					}

					if (Child(field.Bytes, 4) is { } operation && Child(operation.Bytes, 2) is { } value)
					{
						// Progress is the Double of field 2 inside field 4 of field 4, clamped to
						// 0..1; for example, 1.5 becomes 1 and -0.2 becomes 0.
						progress = Math.Clamp(value.Double, 0, 1);
					}

					break;
			}
		}

		// An empty string counts as missing, so both codes must be non-empty for an install to be
		// returned.
		return productCode is { Length: > 0 } && baseProductCode is { Length: > 0 }
			? new BattleNetProductInstall(productCode, baseProductCode, version, isInstalling, isVisible, progress)
			: null;
	}

	private static ProtobufField? Child(ReadOnlyMemory<byte> message, int number)
	{
		foreach (ProtobufField field in new ProtobufFields(message))
		{
			if (field.Number == number)
			{
				// The first match wins, so any later field with the same number is ignored.
				return field;
			}
		}

		return null;
	}

	private static string Text(ProtobufField field) => System.Text.Encoding.UTF8.GetString(field.Bytes.Span);
}
