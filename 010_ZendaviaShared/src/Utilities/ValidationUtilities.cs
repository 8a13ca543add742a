/*
 * Checks whether a string, a stream or a file holds valid JSON, either as a single document or as
 * line-delimited JSON with one document per non-blank line. Most failures are reported by
 * returning false instead of throwing, and the line-based checks write the reason to the console.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Zendavia.Shared.Utilities;

public static class ValidationUtilities
{
    public static bool ValidateJson(this string json)
    {
        if (string.IsNullOrWhiteSpace(json))
        {
            return false;
        }

        json = json.Trim();
        // This bracket check turns away bare JSON values such as 42 or "text" before parsing, so
        // only objects and arrays count as valid.
        if ((json.StartsWith('{') && json.EndsWith('}')) || (json.StartsWith('[') && json.EndsWith(']')))
        {
            try
            {
                using var _ = JsonDocument.Parse(json);
                return true;
            }
            catch (JsonException)
            {
                // not valid JSON
                return false;
            }
            catch (Exception)
            {
                // some other error
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public static async Task<bool> ValidateJson(this System.IO.Stream stream)
    {
        if (stream == null)
        {
            return false;
        }

        try
        {
            // On success a seekable stream is rewound so the caller can read it again from the
            // start; a failure leaves the position wherever parsing stopped.
            await JsonDocument.ParseAsync(stream);
            if(stream.CanSeek)
            {
                stream.Position = 0;
            }

            return true;
        }
        catch (JsonException)
        {
            // not valid JSON
            return false;
        }
        catch (Exception)
        {
            // some other error
            return false;
        }
    }

    public static async Task<bool> ValidateLogFileAsync(string filePath)
    {
        // Check if the file exists before trying to open it
        if (!File.Exists(filePath))
        {
            Console.WriteLine($"Error: File not found at '{filePath}'");
            return false;
        }

        // Open the file in a way that allows sharing with other processes (like ArgusLogger)
        // to avoid locking errors.
        try
        {
            // FileShare.ReadWrite lets the file be read while another process still has it open
            // for writing.
            using var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            using var reader = new StreamReader(stream);

            var lineNumber = 0;
            string? line;
            while ((line = await reader.ReadLineAsync()) != null)
            {
                lineNumber++;
                // Blank lines are allowed, so a file with only blank lines, or with no lines at
                // all, passes.
                if (string.IsNullOrWhiteSpace(line))
                {
                    continue;
                }

                try
                {
                    // Attempt to parse the current line as JSON
                    using var _ = JsonDocument.Parse(line);
                }
                catch (JsonException jsonEx)
                {
                    // lineNumber counts every line, blank ones included, so the reported number
                    // matches the line's position in the file.
                    Console.WriteLine($"Invalid JSON on line {lineNumber}: {jsonEx.Message}");
                    return false;
                }
            }

            return true;
        }
        catch (IOException ioEx)
        {
            Console.WriteLine($"Error reading file: {ioEx.Message}");
            return false;
        }
    }
    public static async Task<bool> ValidateAsLogFile(this Stream stream)
    {
        try
        {
            // leaveOpen keeps the caller's stream usable after the reader is disposed, and the
            // rewind below depends on that.
            using var reader = new StreamReader(stream, leaveOpen: true);
            var lineNumber = 0;
            string? line;
            while ((line = await reader.ReadLineAsync()) != null)
            {
                lineNumber++;
                if (string.IsNullOrWhiteSpace(line))
                {
                    continue;
                }

                try
                {
                    // Attempt to parse the current line as JSON
                    using var _ = JsonDocument.Parse(line);
                }
                catch (JsonException jsonEx)
                {
                    Console.WriteLine($"Invalid JSON on line {lineNumber}: {jsonEx.Message}");
                    return false;
                }
            }

            // The stream is rewound only after every line has parsed; returning false leaves the
            // stream wherever the reader left it.
            stream.Position = 0;

            return true;
        }
        catch (IOException ioEx)
        {
            Console.WriteLine($"Error reading file: {ioEx.Message}");
            return false;
        }
    }
}
