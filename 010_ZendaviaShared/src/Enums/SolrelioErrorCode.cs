/*
 * Error codes with implicit values counted in declared order from AuthError at 0. Inserting a
 * member renumbers every member after it. JSON carries the names, so payload text is unaffected,
 * but any persisted integer would then point at a different member. UnknownError has no special
 * value and sits near the end of the list.
 */
using System.Text.Json.Serialization;

namespace Zendavia.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum SolrelioErrorCode
{
    AuthError,
    BuildChecksum,
    BuildExists,
    BuildFileName,
    BuildFileType,
    BuildNotAvailable,
    CanNotBeDeleted,
    Captcha,
    CartEmpty,
    CartModified,
    CartProcessing,
    CartReadOnly,
    ExternalPaymentProcessor,
    ExternalStorage,
    InvalidCountry,
    InvalidFileType,
    InvalidMerchant,
    InvalidPaymentMethod,
    InvalidPrice,
    InvalidProduct,
    InvalidSale,
    InvalidSerialization,
    InvalidUserAction,
    MerchantAlreadyExists,
    NoOrganizationId,
    NoPaymentProcessor,
    NotFound,
    ProductAlreadyInCart,
    ProductAlreadyOwned,
    Profanity,
    RegistrationAttemptsExhausted,
    RegistrationCodeExpired,
    RegistrationCodeIncorrect,
    RegistrationCodeResendCooldown,
    RegistrationCodeResendExhausted,
    RegistrationCodeSuperseded,
    RegistrationCodeUnavailable,
    RegistrationGuardUnavailable,
    RegistrationLinkRetired,
    RegistrationRequestNotFound,
    TooLong,
    TooShort,
    TooMany,
    TooFew,
    UnknownError,
    UploadFailed,
    Validation
}
