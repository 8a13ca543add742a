/*
 * Maps each product source between its numeric id, its case-sensitive internal name, its
 * user-facing display name and two platform enums, using switch expressions over the constants
 * declared here. The id and name conversions cover all fourteen sources and throw
 * ArgumentException for anything else. The enum conversions cover only the eleven sources that
 * have a platform value, leaving out Gameopedia, Curseforge and Igdb. Depending on the method,
 * those three either throw or fall back to None, so callers must pick the variant whose failure
 * behaviour they can handle. IdToUnflaggedPlatformEnum is the only method that chains two others.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;

namespace Zendavia.Shared.Constants;

public static class ProductSourceTypes
{
    /// <summary>
    /// Ids run from 1 to 14 without gaps. InternalNameToId, IdToInternalName and IdToDisplayName
    /// each have one arm per id, so a new source needs an arm in all three, or those methods throw
    /// for it.
    /// </summary>
    public const long ZendaviaId = 1;
    public const long SteamId = 2;
    public const long EpicId = 3;
    public const long GeForceNOWId = 4;
    public const long XboxId = 5;
    public const long BattleNetId = 6;
    public const long GameopediaId = 7;
    public const long XboxCloudId = 8;
    public const long CurseforgeId = 9;
    public const long IgdbId = 10;
    public const long BattlestateId = 11;
    public const long RiotId = 12;
    public const long GogId = 13;
    public const long UbisoftConnectId = 14;

    /// <summary>
    /// Holds internal names rather than ids, ranked by position with Zendavia first. Gameopedia,
    /// XboxCloud, Curseforge and Igdb have no place in the ranking.
    /// </summary>
    public static ReadOnlyCollection<string> PreferredOrder { get; } = new([
        Zendavia, 
        GeForceNOW, 
        Epic, 
        Steam, 
        Xbox, 
        BattleNet, 
        Riot, 
        Battlestate, 
        Gog, 
        UbisoftConnect
    ]);

    /// <summary>
    /// Only these source ids may create gamer entitlements. Zendavia, GeForceNOW, Gameopedia,
    /// XboxCloud, Curseforge and Igdb are excluded.
    /// </summary>
    public static readonly List<long> AllowGamerEntitlementCreation =
    [
        SteamId,
        EpicId,
        XboxId,
        BattleNetId,
        BattlestateId,
        RiotId,
        GogId,
        UbisoftConnectId
    ];

    /// <summary>
    /// Matching against these names is exact and case-sensitive. Igdb is spelled "IGDB", so the
    /// input "Igdb" fails every lookup by internal name.
    /// </summary>
    public const string Zendavia = "Zendavia";
    public const string Steam = "Steam";
    public const string Epic = "Epic";
    public const string GeForceNOW = "GeForceNOW";
    public const string Xbox = "Xbox";
    public const string BattleNet = "BattleNet";
    public const string Gameopedia = "Gameopedia";
    public const string XboxCloud = "XboxCloud";
    public const string Curseforge = "Curseforge";
    public const string Igdb = "IGDB";
    public const string Battlestate = "Battlestate";
    public const string Riot = "Riot";
    public const string Gog = "Gog";
    public const string UbisoftConnect = "UbisoftConnect";

    /// <summary>
    /// These are only for showing to users, through IdToDisplayName; none of the methods here
    /// accept them as input.
    /// </summary>
    public const string ZendaviaDisplayName = "Zendavia";
    public const string SteamDisplayName = "Steam";
    public const string EpicDisplayName = "Epic Games";
    public const string GeForceNOWDisplayName = "GeForce NOW";
    public const string XboxDisplayName = "Xbox";
    public const string BattleNetDisplayName = "Battle.net";
    public const string GameopediaDisplayName = "Gameopedia";
    public const string XboxCloudDisplayName = "Xbox Cloud";
    public const string CurseforgeDisplayName = "Curseforge";
    public const string IgdbDisplayName = "IGDB";
    public const string BattlestateName = "Battlestate Games";
    public const string RiotName = "Riot Games";
    public const string GogName = "Gog Galaxy";
    public const string UbisoftConnectName = "Ubisoft Connect";

    /// <summary>
    /// A null or unknown name matches no constant pattern and reaches the throwing arm. Example:
    /// "Riot" returns 12.
    /// </summary>
    public static long InternalNameToId(string internalName)
    {
        return internalName switch
        {
            Zendavia => ZendaviaId,
            Steam => SteamId,
            Epic => EpicId,
            GeForceNOW => GeForceNOWId,
            Xbox => XboxId,
            BattleNet => BattleNetId,
            Gameopedia => GameopediaId,
            XboxCloud => XboxCloudId,
            Curseforge => CurseforgeId,
            Igdb => IgdbId,
            Battlestate => BattlestateId,
            Riot => RiotId,
            Gog => GogId,
            UbisoftConnect => UbisoftConnectId,
            _ => throw new ArgumentException($"Invalid ProductSource internal name '{internalName}'", nameof(internalName))
        };
    }

    /// <summary>
    /// Unlike InternalNameToUnflaggedPlatformEnum, this throws for Gameopedia, Curseforge and Igdb
    /// instead of returning None, because they have no GamePlatformType arm.
    /// </summary>
    public static GamePlatformType InternalNameToPlatformEnum(string internalName)
    {
        return internalName switch
        {
            Zendavia => GamePlatformType.Zendavia,
            Steam => GamePlatformType.Steam,
            Epic => GamePlatformType.Epic,
            GeForceNOW => GamePlatformType.GeForceNOW,
            Xbox => GamePlatformType.Xbox,
            BattleNet => GamePlatformType.BattleNet,
            XboxCloud => GamePlatformType.XboxCloud,
            Battlestate => GamePlatformType.Battlestate,
            Riot => GamePlatformType.Riot,
            Gog => GamePlatformType.Gog,
            UbisoftConnect => GamePlatformType.UbisoftConnect,
            _ => throw new ArgumentException($"Invalid ProductSource internal name '{internalName}'", nameof(internalName))
        };
    }

    /// <summary>
    /// Never throws. Ids 7, 9 and 10, and any id outside 1 to 14 such as 0 or 15, all give
    /// GamePlatformType.None.
    /// </summary>
    public static GamePlatformType IdToPlatformEnum(long id)
    {
        return id switch
        {
            ZendaviaId => GamePlatformType.Zendavia,
            SteamId => GamePlatformType.Steam,
            EpicId => GamePlatformType.Epic,
            GeForceNOWId => GamePlatformType.GeForceNOW,
            XboxId => GamePlatformType.Xbox,
            BattleNetId => GamePlatformType.BattleNet,
            XboxCloudId => GamePlatformType.XboxCloud,
            BattlestateId => GamePlatformType.Battlestate,
            RiotId => GamePlatformType.Riot,
            GogId => GamePlatformType.Gog,
            UbisoftConnectId => GamePlatformType.UbisoftConnect,
            _ => GamePlatformType.None
        };
    }

    /// <summary>
    /// The non-throwing counterpart of InternalNameToPlatformEnum. Null, unknown names and the
    /// three sources without a platform all give None.
    /// </summary>
    public static UnflaggedGamePlatformType InternalNameToUnflaggedPlatformEnum(string internalName)
    {
        return internalName switch
        {
            Zendavia => UnflaggedGamePlatformType.Zendavia,
            Steam => UnflaggedGamePlatformType.Steam,
            Epic => UnflaggedGamePlatformType.Epic,
            GeForceNOW => UnflaggedGamePlatformType.GeForceNOW,
            Xbox => UnflaggedGamePlatformType.Xbox,
            BattleNet => UnflaggedGamePlatformType.BattleNet,
            XboxCloud => UnflaggedGamePlatformType.XboxCloud,
            Battlestate => UnflaggedGamePlatformType.Battlestate,
            Riot => UnflaggedGamePlatformType.Riot,
            Gog => UnflaggedGamePlatformType.Gog,
            UbisoftConnect => UnflaggedGamePlatformType.UbisoftConnect,
            _ => UnflaggedGamePlatformType.None
        };
    }

    /// <summary>
    /// The discard arm sends any value not listed, such as an undefined cast integer, to None, so
    /// this method never throws.
    /// </summary>
    public static UnflaggedGamePlatformType PlatformEnumToUnflaggedPlatformEnum(GamePlatformType platform)
    {
        return platform switch
        {
            GamePlatformType.None => UnflaggedGamePlatformType.None,
            GamePlatformType.Zendavia => UnflaggedGamePlatformType.Zendavia,
            GamePlatformType.BattleNet => UnflaggedGamePlatformType.BattleNet,
            GamePlatformType.Epic => UnflaggedGamePlatformType.Epic,
            GamePlatformType.GeForceNOW => UnflaggedGamePlatformType.GeForceNOW,
            GamePlatformType.Steam => UnflaggedGamePlatformType.Steam,
            GamePlatformType.Xbox => UnflaggedGamePlatformType.Xbox,
            GamePlatformType.XboxCloud => UnflaggedGamePlatformType.XboxCloud,
            GamePlatformType.Battlestate => UnflaggedGamePlatformType.Battlestate,
            GamePlatformType.Riot => UnflaggedGamePlatformType.Riot,
            GamePlatformType.Gog => UnflaggedGamePlatformType.Gog,
            GamePlatformType.UbisoftConnect => UnflaggedGamePlatformType.UbisoftConnect,
            _ => UnflaggedGamePlatformType.None
        };
    }

    /// <summary>
    /// The inverse of PlatformEnumToUnflaggedPlatformEnum. The two arm lists pair the same names,
    /// so converting a listed value there and back returns it unchanged.
    /// </summary>
    public static GamePlatformType UnflaggedPlatformEnumToPlatformEnum(UnflaggedGamePlatformType platform)
    {
        return platform switch
        {
            UnflaggedGamePlatformType.None => GamePlatformType.None,
            UnflaggedGamePlatformType.Zendavia => GamePlatformType.Zendavia,
            UnflaggedGamePlatformType.BattleNet => GamePlatformType.BattleNet,
            UnflaggedGamePlatformType.Epic => GamePlatformType.Epic,
            UnflaggedGamePlatformType.GeForceNOW => GamePlatformType.GeForceNOW,
            UnflaggedGamePlatformType.Steam => GamePlatformType.Steam,
            UnflaggedGamePlatformType.Xbox => GamePlatformType.Xbox,
            UnflaggedGamePlatformType.XboxCloud => GamePlatformType.XboxCloud,
            UnflaggedGamePlatformType.Battlestate => GamePlatformType.Battlestate,
            UnflaggedGamePlatformType.Riot => GamePlatformType.Riot,
            UnflaggedGamePlatformType.Gog => GamePlatformType.Gog,
            UnflaggedGamePlatformType.UbisoftConnect => GamePlatformType.UbisoftConnect,
            _ => GamePlatformType.None
        };
    }

    /// <summary>
    /// The inverse of InternalNameToId over all fourteen ids. For example, 11 returns
    /// "Battlestate", and 0 throws.
    /// </summary>
    public static string IdToInternalName(long id)
    {
        return id switch
        {
            ZendaviaId => Zendavia,
            SteamId => Steam,
            EpicId => Epic,
            GeForceNOWId => GeForceNOW,
            XboxId => Xbox,
            BattleNetId => BattleNet,
            GameopediaId => Gameopedia,
            XboxCloudId => XboxCloud,
            CurseforgeId => Curseforge,
            IgdbId => Igdb,
            BattlestateId => Battlestate,
            RiotId => Riot,
            GogId => Gog,
            UbisoftConnectId => UbisoftConnect,
            _ => throw new ArgumentException($"Invalid ProductSource ID '{id}'", nameof(id))
        };
    }

    /// <summary>
    /// None and any unlisted value yield an empty string instead of throwing. That result cannot be
    /// passed straight back to InternalNameToId, which throws on it.
    /// </summary>
    public static string UnflaggedPlatformEnumToInternalName(UnflaggedGamePlatformType platform)
    {
        return platform switch
        {
            UnflaggedGamePlatformType.Zendavia => Zendavia,
            UnflaggedGamePlatformType.Steam => Steam,
            UnflaggedGamePlatformType.Epic => Epic,
            UnflaggedGamePlatformType.GeForceNOW => GeForceNOW,
            UnflaggedGamePlatformType.Xbox => Xbox,
            UnflaggedGamePlatformType.BattleNet => BattleNet,
            UnflaggedGamePlatformType.XboxCloud => XboxCloud,
            UnflaggedGamePlatformType.Battlestate => Battlestate,
            UnflaggedGamePlatformType.Riot => Riot,
            UnflaggedGamePlatformType.Gog => Gog,
            UnflaggedGamePlatformType.UbisoftConnect => UbisoftConnect,
            UnflaggedGamePlatformType.None => string.Empty,
            _ => string.Empty
        };
    }

    /// <summary>
    /// Returns the readable name: 3 gives "Epic Games", while IdToInternalName(3) gives "Epic".
    /// Unknown ids throw.
    /// </summary>
    public static string IdToDisplayName(long id)
    {
        return id switch
        {
            ZendaviaId => ZendaviaDisplayName,
            SteamId => SteamDisplayName,
            EpicId => EpicDisplayName,
            GeForceNOWId => GeForceNOWDisplayName,
            XboxId => XboxDisplayName,
            BattleNetId => BattleNetDisplayName,
            GameopediaId => GameopediaDisplayName,
            XboxCloudId => XboxCloudDisplayName,
            CurseforgeId => CurseforgeDisplayName,
            IgdbId => IgdbDisplayName,
            BattlestateId => BattlestateName,
            RiotId => RiotName,
            GogId => GogName,
            UbisoftConnectId => UbisoftConnectName,
            _ => throw new ArgumentException($"Invalid ProductSource ID '{id}'", nameof(id))
        };
    }

    /// <summary>
    /// Goes through GamePlatformType first, so it inherits the fallback of IdToPlatformEnum. For
    /// example, 7 becomes GamePlatformType.None and then UnflaggedGamePlatformType.None, with no
    /// exception.
    /// </summary>
    public static UnflaggedGamePlatformType IdToUnflaggedPlatformEnum(long id)
    {
        return PlatformEnumToUnflaggedPlatformEnum(IdToPlatformEnum(id));
    }
}
