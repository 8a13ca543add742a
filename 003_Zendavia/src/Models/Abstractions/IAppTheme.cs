/*
 * Theme palette as settable string properties; each On-prefixed member pairs with a base role,
 * such as OnPrimary with Primary, while PrimaryVariant and SecondaryVariant have no On
 * counterpart.
 */
namespace Zendavia.Models.Abstractions;

public interface IAppTheme
{
    string Primary { get; set; }
    string PrimaryVariant { get; set; }

    string Secondary { get; set; }
    string SecondaryVariant { get; set; }

    string Background { get; set; }

    string Surface { get; set; }

    string Foundation { get; set; }

    string Error { get; set; }

    string OnPrimary { get; set; }

    string OnSecondary { get; set; }

    string OnBackground { get; set; }

    string OnSurface { get; set; }

    string OnFoundation { get; set; }

    string OnError { get; set; }
}
