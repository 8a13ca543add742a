using System.Collections.Frozen;
using System.Diagnostics.CodeAnalysis;





namespace Zendavia.Shared.Domain.Constants.Analytics;

/// <summary>
/// Every analytics event name used by Zendavia, and the static registry describing the event each one names.
/// </summary>
/// <remarks>
/// <para>
/// Compile-time constants, so both the API and every client share exactly one string per event and drift is impossible. Clients hold the values, not the registry - the registry lives in the Domain project (see <em>[ANALYTICS-0002]</em>).
/// </para>
/// </remarks>
public static class AnalyticsEventTypes
{

    #region constants

    /// <summary>ai_chat.</summary>
    public const string AiChat = "ai_chat";

    /// <summary>app.</summary>
    public const string App = "app";

    /// <summary>auth.</summary>
    public const string Auth = "auth";

    /// <summary>friend.</summary>
    public const string Friend = "friend";

    /// <summary>game.</summary>
    public const string Game = "game";

    /// <summary>kollection.</summary>
    public const string Kollection = "kollection";

    /// <summary>library.</summary>
    public const string Library = "library";

    /// <summary>navigation.</summary>
    public const string Navigation = "navigation";

    /// <summary>partner_app.</summary>
    public const string PartnerApp = "partner_app";

    /// <summary>playlist.</summary>
    public const string Playlist = "playlist";

    /// <summary>profile.</summary>
    public const string Profile = "profile";

    /// <summary>registration.</summary>
    public const string Registration = "registration";

    /// <summary>search.</summary>
    public const string Search = "search";

    /// <summary>trailer.</summary>
    public const string Trailer = "trailer";

    /// <summary>registration_page_viewed.</summary>
    public const string RegistrationPageViewed = "registration_page_viewed";

    /// <summary>registration_attempted.</summary>
    public const string RegistrationAttempted = "registration_attempted";

    /// <summary>registration_requested.</summary>
    public const string RegistrationRequested = "registration_requested";

    /// <summary>registration_failed.</summary>
    public const string RegistrationFailed = "registration_failed";

    /// <summary>registration_captcha_blocked.</summary>
    public const string RegistrationCaptchaBlocked = "registration_captcha_blocked";

    /// <summary>registration_verified.</summary>
    public const string RegistrationVerified = "registration_verified";

    /// <summary>registration_completed.</summary>
    public const string RegistrationCompleted = "registration_completed";

    /// <summary>auth_logged_in.</summary>
    public const string AuthLoggedIn = "auth_logged_in";

    /// <summary>auth_logged_out.</summary>
    public const string AuthLoggedOut = "auth_logged_out";

    /// <summary>app_opened.</summary>
    public const string AppOpened = "app_opened";

    /// <summary>navigation_page_viewed.</summary>
    public const string NavigationPageViewed = "navigation_page_viewed";

    /// <summary>partner_app_opened.</summary>
    public const string PartnerAppOpened = "partner_app_opened";

    /// <summary>game_accessed.</summary>
    public const string GameAccessed = "game_accessed";

    /// <summary>game_added_to_library.</summary>
    public const string GameAddedToLibrary = "game_added_to_library";

    /// <summary>game_bookmarked.</summary>
    public const string GameBookmarked = "game_bookmarked";

    /// <summary>game_favorited.</summary>
    public const string GameFavorited = "game_favorited";

    /// <summary>game_launched.</summary>
    public const string GameLaunched = "game_launched";

    /// <summary>game_liked.</summary>
    public const string GameLiked = "game_liked";

    /// <summary>game_not_tonight.</summary>
    public const string GameNotTonight = "game_not_tonight";

    /// <summary>game_shared.</summary>
    public const string GameShared = "game_shared";

    /// <summary>game_stream_started.</summary>
    public const string GameStreamStarted = "game_stream_started";

    /// <summary>game_unliked.</summary>
    public const string GameUnliked = "game_unliked";

    /// <summary>game_viewed.</summary>
    public const string GameViewed = "game_viewed";

    /// <summary>game_wishlisted.</summary>
    public const string GameWishlisted = "game_wishlisted";

    /// <summary>search_performed.</summary>
    public const string SearchPerformed = "search_performed";

    /// <summary>search_results_viewed.</summary>
    public const string SearchResultsViewed = "search_results_viewed";

    /// <summary>kollection_viewed.</summary>
    public const string KollectionViewed = "kollection_viewed";

    /// <summary>trailer_watched.</summary>
    public const string TrailerWatched = "trailer_watched";

    /// <summary>trailer_skipped.</summary>
    public const string TrailerSkipped = "trailer_skipped";

    /// <summary>ai_chat_started.</summary>
    public const string AiChatStarted = "ai_chat_started";

    /// <summary>ai_chat_message_sent.</summary>
    public const string AiChatMessageSent = "ai_chat_message_sent";

    /// <summary>ai_chat_question_asked.</summary>
    public const string AiChatQuestionAsked = "ai_chat_question_asked";

    /// <summary>ai_chat_picks_shown.</summary>
    public const string AiChatPicksShown = "ai_chat_picks_shown";

    /// <summary>ai_chat_pick_taken.</summary>
    public const string AiChatPickTaken = "ai_chat_pick_taken";

    /// <summary>ai_chat_results_viewed.</summary>
    public const string AiChatResultsViewed = "ai_chat_results_viewed";

    /// <summary>friend_request_sent.</summary>
    public const string FriendRequestSent = "friend_request_sent";

    /// <summary>friend_request_accepted.</summary>
    public const string FriendRequestAccepted = "friend_request_accepted";

    /// <summary>friend_request_declined.</summary>
    public const string FriendRequestDeclined = "friend_request_declined";

    /// <summary>friend_blocked.</summary>
    public const string FriendBlocked = "friend_blocked";

    /// <summary>friend_unblocked.</summary>
    public const string FriendUnblocked = "friend_unblocked";

    /// <summary>profile_bio_updated.</summary>
    public const string ProfileBioUpdated = "profile_bio_updated";

    /// <summary>profile_image_uploaded.</summary>
    public const string ProfileImageUploaded = "profile_image_uploaded";

    /// <summary>profile_icon_changed.</summary>
    public const string ProfileIconChanged = "profile_icon_changed";

    /// <summary>library_sync_email_sent.</summary>
    public const string LibrarySyncEmailSent = "library_sync_email_sent";

    /// <summary>playlist_created.</summary>
    public const string PlaylistCreated = "playlist_created";

    /// <summary>playlist_deleted.</summary>
    public const string PlaylistDeleted = "playlist_deleted";

    #endregion

    #region members

    /// <summary>Every registered analytics event.</summary>
    public static IReadOnlyCollection<AnalyticsEventDefinition> All => _registry.Values;

    /// <summary>Returns <c>true</c> when <paramref name="name"/> is a registered analytics event name.</summary>
    public static bool TryGet(string? name, [NotNullWhen(true)] out AnalyticsEventDefinition? definition)
    {
        // Null, empty and whitespace-only names are answered here without touching the registry. A
        // null key would make the frozen dictionary's TryGetValue throw ArgumentNullException. No
        // registered name is blank or whitespace, so "" or "   " could never match anyway.
        if (string.IsNullOrWhiteSpace(name))
        {
            // The out parameter has to be assigned on every path. Returning null together with
            // false keeps the NotNullWhen(true) promise, so callers only see a non-null definition
            // after a true result.
            definition = null;
            return false;
        }

        // Uses an ordinal, case-sensitive, untrimmed comparison. "game_viewed" is found.
        // "Game_Viewed" and " game_viewed" return false with a null definition. Only surrounding
        // whitespace is never trimmed; a wholly blank name was already turned away above.
        return _registry.TryGetValue(name, out definition);
    }

    /// <summary>Returns the registered definition for <paramref name="name"/>. Throws when the name is not registered.</summary>
    public static AnalyticsEventDefinition Get(string name)
    {
        // Unlike TryGet, this performs no blank check before the lookup. An unregistered name,
        // including an empty or whitespace-only one, ends in ArgumentOutOfRangeException. That
        // exception carries the offending name as its actual value, so the bad string appears in
        // the error. A null name reaches the frozen dictionary's TryGetValue directly, which
        // throws ArgumentNullException instead. Category names such as "playlist" throw here,
        // because only full event names like "playlist_created" are registered.
        return _registry.TryGetValue(name, out AnalyticsEventDefinition? definition)
            ? definition
            : throw new ArgumentOutOfRangeException(nameof(name), name, $"Event name '{name}' is not registered in AnalyticsEventTypes.");
    }

    #endregion

    #region details

    /// <summary>Every definition, keyed by its event name. Immutable, and read only through <see cref="All"/>, <see cref="TryGet"/> and <see cref="Get"/>.</summary>
    static readonly FrozenDictionary<string, AnalyticsEventDefinition> _registry = new Dictionary<string, AnalyticsEventDefinition>(StringComparer.Ordinal)
    {
        [RegistrationPageViewed] = new(RegistrationPageViewed, Registration, "page_viewed",
            Enums.Analytics.AnalyticsEnvelopeType.Page, Enums.Analytics.AnalyticsEventOrigin.Client, [],
            "The registration page was viewed."),

        [RegistrationAttempted] = new(RegistrationAttempted, Registration, "attempted",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, ["attempt_id"],
            "A registration submission reached the server."),

        [RegistrationRequested] = new(RegistrationRequested, Registration, "requested",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, ["attempt_id"],
            """
            The submission was accepted and a verification code was issued. Reaches GA4 - see GA4 names.
            """),

        [RegistrationFailed] = new(RegistrationFailed, Registration, "failed",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, ["attempt_id", "reason"],
            """
            The registration was refused: a rejected submission, or a code request, verification or resend refused because the code pepper is unusable. See the reason vocabulary above.
            """),

        [RegistrationCaptchaBlocked] = new(RegistrationCaptchaBlocked, Registration, "captcha_blocked",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, [],
            "The client's CAPTCHA short-circuited before a request was made."),

        [RegistrationVerified] = new(RegistrationVerified, Registration, "verified",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, ["attempt_id"],
            "The verification code was accepted. Reaches GA4 - see GA4 names."),

        [RegistrationCompleted] = new(RegistrationCompleted, Registration, "completed",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, ["attempt_id"],
            "An account now exists. Reaches GA4 as `sign_up` - see GA4 names."),

        [AuthLoggedIn] = new(AuthLoggedIn, Auth, "logged_in",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, [],
            "A session was established. Accompanied by `identify` and `alias`."),

        [AuthLoggedOut] = new(AuthLoggedOut, Auth, "logged_out",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, [],
            "A session was ended. Rotates `__Secure-KANON` - see `ADR-ANALYTICS-0006`."),

        [AppOpened] = new(AppOpened, App, "opened",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, [],
            "The application was launched or brought to the foreground."),

        [NavigationPageViewed] = new(NavigationPageViewed, Navigation, "page_viewed",
            Enums.Analytics.AnalyticsEnvelopeType.Page, Enums.Analytics.AnalyticsEventOrigin.Client, ["page_name"],
            """
            A view was navigated to. Web pages and native screens alike; `channel` says which.
            """),

        [PartnerAppOpened] = new(PartnerAppOpened, PartnerApp, "opened",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, [],
            "A partner application was opened from within Zendavia."),

        [GameAccessed] = new(GameAccessed, Game, "accessed",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, ["game_id"],
            "A game was opened from a surface that is not the detail page."),

        [GameAddedToLibrary] = new(GameAddedToLibrary, Game, "added_to_library",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, ["game_id"],
            "A game entered a profile's library."),

        [GameBookmarked] = new(GameBookmarked, Game, "bookmarked",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, ["game_id"],
            "A game was bookmarked."),

        [GameFavorited] = new(GameFavorited, Game, "favorited",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, ["game_id"],
            "A game was marked a favorite."),

        [GameLaunched] = new(GameLaunched, Game, "launched",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, ["game_id"],
            "A game was launched."),

        [GameLiked] = new(GameLiked, Game, "liked",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, ["game_id"],
            "A game was liked."),

        [GameNotTonight] = new(GameNotTonight, Game, "not_tonight",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, ["game_id"],
            "A game was dismissed from a recommendation surface."),

        [GameShared] = new(GameShared, Game, "shared",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, ["game_id"],
            "A game was shared."),

        [GameStreamStarted] = new(GameStreamStarted, Game, "stream_started",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, ["game_id"],
            "A cloud stream of a game began."),

        [GameUnliked] = new(GameUnliked, Game, "unliked",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, ["game_id"],
            "A previous like was removed."),

        [GameViewed] = new(GameViewed, Game, "viewed",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, ["game_id"],
            "A game's detail page was viewed."),

        [GameWishlisted] = new(GameWishlisted, Game, "wishlisted",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, ["game_id"],
            "A game was added to a wishlist."),

        [SearchPerformed] = new(SearchPerformed, Search, "performed",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, ["query_length"],
            "A search was submitted. The query text itself is not carried; its length is."),

        [SearchResultsViewed] = new(SearchResultsViewed, Search, "results_viewed",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, [],
            "Search results were displayed."),

        [KollectionViewed] = new(KollectionViewed, Kollection, "viewed",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, ["kollection_id"],
            "A curated collection was viewed."),

        [TrailerWatched] = new(TrailerWatched, Trailer, "watched",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, ["game_id"],
            "A trailer played to completion."),

        [TrailerSkipped] = new(TrailerSkipped, Trailer, "skipped",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, ["game_id"],
            "A trailer was skipped."),

        [AiChatStarted] = new(AiChatStarted, AiChat, "started",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, [],
            "A discovery conversation began."),

        [AiChatMessageSent] = new(AiChatMessageSent, AiChat, "message_sent",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, [],
            "A message was sent within a conversation."),

        [AiChatQuestionAsked] = new(AiChatQuestionAsked, AiChat, "question_asked",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, [],
            "The assistant asked the person a question."),

        [AiChatPicksShown] = new(AiChatPicksShown, AiChat, "picks_shown",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, [],
            "Recommendations were displayed."),

        [AiChatPickTaken] = new(AiChatPickTaken, AiChat, "pick_taken",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, ["game_id"],
            "A recommendation was acted on."),

        [AiChatResultsViewed] = new(AiChatResultsViewed, AiChat, "results_viewed",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, [],
            "A result set was viewed."),

        [FriendRequestSent] = new(FriendRequestSent, Friend, "request_sent",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, [],
            "A friend request was sent."),

        [FriendRequestAccepted] = new(FriendRequestAccepted, Friend, "request_accepted",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, [],
            "A friend request was accepted."),

        [FriendRequestDeclined] = new(FriendRequestDeclined, Friend, "request_declined",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, [],
            "A friend request was declined."),

        [FriendBlocked] = new(FriendBlocked, Friend, "blocked",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, [],
            "A profile was blocked."),

        [FriendUnblocked] = new(FriendUnblocked, Friend, "unblocked",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, [],
            "A profile was unblocked."),

        [ProfileBioUpdated] = new(ProfileBioUpdated, Profile, "bio_updated",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, [],
            "A profile biography changed."),

        [ProfileImageUploaded] = new(ProfileImageUploaded, Profile, "image_uploaded",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, [],
            "A profile image was uploaded."),

        [ProfileIconChanged] = new(ProfileIconChanged, Profile, "icon_changed",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, [],
            "A profile icon was selected."),

        [LibrarySyncEmailSent] = new(LibrarySyncEmailSent, Library, "sync_email_sent",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Client, [],
            "A library sync email was requested."),

        [PlaylistCreated] = new(PlaylistCreated, Playlist, "created",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, [],
            "A playlist was created."),

        [PlaylistDeleted] = new(PlaylistDeleted, Playlist, "deleted",
            Enums.Analytics.AnalyticsEnvelopeType.Track, Enums.Analytics.AnalyticsEventOrigin.Server, [],
            "A playlist was deleted."),
    }.ToFrozenDictionary(StringComparer.Ordinal);

    #endregion
}
