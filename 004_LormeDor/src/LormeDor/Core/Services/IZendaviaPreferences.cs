/*
 * Declares app settings as read-write properties: active skin, window and Kollection position and
 * size, saved role and language, install folder, detail source, and controller navigation mute,
 * volume and type. Every property has a setter, so implementers must support writing each one.
 */
using Zendavia.Shared.Enums;

namespace LormeDor.Core.Services;

public interface IZendaviaPreferences
{
    string ActiveSkin { get; set; }
    double WindowHeight { get; set; }
    double WindowWidth { get; set; }
    double WindowX { get; set; }
    double WindowY { get; set; }
    double KollectionHeight { get; set; }
    double KollectionWidth { get; set; }
    double KollectionX { get; set; }
    double KollectionY { get; set; }
    Role SavedRole { get; set; }
    long SavedLanguageId { get; set; }
    string SavedLanguageCode { get; set; }
    string InstallFolderPreference { get; set; }
    string SavedDetailSource { get; set; }
    bool ControllerNavigationIsMuted { get; set; }
    double ControllerNavigationVolume { get; set; }
    string DefaultControllerType { get; set; }
}
