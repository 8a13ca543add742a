/*
 * Parses a MicrosoftGame.config and an appx package manifest into records, throwing
 * InvalidDataException when a required part is missing. Both are read through Load, whose settings
 * forbid DTDs, resolve nothing external and cap input at 16,777,216 characters. ReadConfig matches
 * element names by local name in any namespace. ReadManifest requires the windows10 foundation
 * namespace.
 */
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Zendavia.Services.Accounts.Launchers.Xbox;

public static class XboxGameConfigReader
{
    private static readonly XmlReaderSettings _settings = new()
    {
        DtdProcessing = DtdProcessing.Prohibit,
        XmlResolver = null,
        MaxCharactersInDocument = 16 * 1024 * 1024
    };
    private static readonly XNamespace _appxNamespace = "http://schemas.microsoft.com/appx/manifest/foundation/windows10";

    public static XboxGameConfig ReadConfig(Stream stream)
    {
        var root = Load(stream).Root;
        if (root?.Name.LocalName != "Game") throw new InvalidDataException("Not a MicrosoftGame.config.");

        // Trimming makes a whitespace-only StoreId count as empty in the check below.
        var storeId = Child(root, "StoreId")?.Value.Trim();
        var name = Child(root, "ShellVisuals")?.Attribute("DefaultDisplayName")?.Value;
        if (string.IsNullOrEmpty(storeId) || string.IsNullOrEmpty(name))
            throw new InvalidDataException("MicrosoftGame.config has no StoreId or display name.");

        var executables = Child(root, "ExecutableList");
        // The last argument is true when ExecutableList is missing or has no child elements.
        return new XboxGameConfig(storeId, name, executables?.Elements().Any() != true);
    }

    public static XboxAppManifest ReadManifest(Stream stream)
    {
        var package = Load(stream).Root;
        var identity = package?.Element(_appxNamespace + "Identity");
        var name = identity?.Attribute("Name")?.Value;
        var publisher = identity?.Attribute("Publisher")?.Value;
        if (package?.Name != _appxNamespace + "Package"
            || string.IsNullOrEmpty(name)
            || string.IsNullOrEmpty(publisher))
            throw new InvalidDataException("Not a package manifest with an identity.");

        // A package without an entry point has no main Application element.
        var applications = package.Element(_appxNamespace + "Applications");
        // Takes the first Application whose Id is non-empty, and gives null when there is none.
        var appId = applications?.Elements(_appxNamespace + "Application")
            .Select(application => application.Attribute("Id")?.Value)
            .FirstOrDefault(id => !string.IsNullOrEmpty(id));

        return new XboxAppManifest(name, publisher, appId);
    }

    private static XDocument Load(Stream stream)
    {
        try
        {
            using var reader = XmlReader.Create(stream, _settings);
            return XDocument.Load(reader);
        }
        catch (XmlException exception)
        {
            // Callers then need to handle only InvalidDataException for a malformed file.
            throw new InvalidDataException("Not valid XML.", exception);
        }
    }

    /// <summary>
    /// Returns the first direct child with that local name, or null when there is none.
    /// </summary>
    private static XElement Child(XElement parent, string name) => parent.Elements()
        .FirstOrDefault(element => element.Name.LocalName == name);
}
