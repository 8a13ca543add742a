namespace Zendavia.Models.Views;

/// <summary>
/// Presents the page's own content (the sign-up or account web view) under the logo and splash of
/// UserContentPage's RegistrationEmbeddedTemplate.
/// </summary>
public class AuthContent : ContentPresenter
{
}
