/*
 * Hosts the login form bound to its view model: finishing the email field moves focus to the
 * password field, and finishing the password starts the view model's login.
 */
using Zendavia.Pages.Abstractions;
using Zendavia.ViewModels;

namespace Zendavia.Pages;

public partial class LoginPage : PageBase
{
    private readonly LoginViewModel _loginViewModel;

    public LoginPage(LoginViewModel loginViewModel) : base(loginViewModel)
    {
        InitializeComponent();

        BindingContext = loginViewModel;
        _loginViewModel = loginViewModel;
    }

    private void Email_Entry_Completed(object sender, EventArgs e)
    {
        PasswordEntry.Focus();
    }

    private void Password_Entry_Completed(object sender, EventArgs e)
    {
        // Login starts on a thread-pool thread, and the handler returns at once without awaiting
        // it.
        Task.Run(async () =>
        {
            await _loginViewModel.Login();
        });
    }
}
