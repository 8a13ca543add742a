// Stands in for the Zendavia backend's auth and account routes: v1 register/forgot and account,
// v2 login/refresh/session/logout and onboarding.
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using Microsoft.AspNetCore.Http;
using Zendavia.Shared.Contracts.Auth;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Enums;

namespace ZendaviaApi;

public static class AuthRoutes
{
    public static void Map(Api api)
    {
        // v1 IAuthApiClient.Register: validates the DTO by its own annotations, refuses a known
        // email, stores the account with its primary profile.
        api.V1Public.MapPost("/auth/register", async (HttpContext ctx, Store store) =>
        {
            var dto = await Http.Body<RegisterDto>(ctx, ApiJson.V1);
            if (dto is null)
                return Http.Error(400, SolrelioErrorCode.InvalidSerialization, "The request body is not a registration.");
            var errors = new List<ValidationResult>();
            Validator.TryValidateObject(dto, new ValidationContext(dto), errors, validateAllProperties: true);
            // No captcha service stands in here (the desktop app sends an empty token), so the
            // token's own check is the only one left out.
            errors.RemoveAll(e => e.MemberNames.Contains(nameof(RegisterDto.RecaptchaToken)));
            if (errors.Count > 0)
                return Http.Error(400, SolrelioErrorCode.Validation, string.Join(" ", errors.Select(e => e.ErrorMessage)));
            lock (store.Gate)
            {
                if (store.Seed.Countries.All(c => c.Id != dto.CountryId))
                    return Http.Error(400, SolrelioErrorCode.InvalidCountry, $"Country {dto.CountryId} is unknown.");
                if (store.AccountByEmail(dto.Email) is not null)
                    return Http.Error(409, SolrelioErrorCode.Validation, "An account with this email already exists.");
                var account = store.CreateAccount(dto.Email, dto.Password, dto.DisplayName, dto.CountryId);
                return Results.Text(account.LegacyId.ToString(), "text/plain", statusCode: 200);
            }
        });

        // v1 IAuthApiClient.ForgotPassword: records a reset request for a known email; answers the
        // same either way so the route doesn't tell which emails exist.
        api.V1Public.MapPost("/auth/forgot", async (HttpContext ctx, Store store) =>
        {
            using var body = await Http.Body<JsonDocument>(ctx, ApiJson.V1);
            var email = body?.RootElement is { ValueKind: JsonValueKind.Object } o
                        && o.EnumerateObject().FirstOrDefault(p => p.Name.Equals("email", StringComparison.OrdinalIgnoreCase)) is { Value.ValueKind: JsonValueKind.String } p
                ? p.Value.GetString() : null;
            if (string.IsNullOrWhiteSpace(email))
                return Http.Error(400, SolrelioErrorCode.Validation, "An email is required.");
            lock (store.Gate)
            {
                if (store.AccountByEmail(email) is { } account)
                    account.PasswordResetRequests++;
            }
            return Results.Ok();
        });

        // v2 IAuthApiClient.Login: checks the password, opens a session, sets the cookies.
        api.V2Public.MapPost("/auth/login", async (HttpContext ctx, Store store) =>
        {
            var request = await Http.Body<LoginRequest>(ctx, ApiJson.V2);
            if (request is null || string.IsNullOrEmpty(request.Email) || string.IsNullOrEmpty(request.Password))
                return Http.Error(400, SolrelioErrorCode.Validation, "Email and password are required.");
            lock (store.Gate)
            {
                var account = store.AccountByEmail(request.Email);
                if (account is null || !Secrets.Verify(request.Password, account.PasswordHash))
                    return Http.Error(401, SolrelioErrorCode.AuthError, "The email or password is incorrect.");
                var session = Sessions.Open(store, account, request.RememberMe);
                Sessions.WriteCookies(store, ctx, session);
                return Http.V2(Sessions.Response(store, session));
            }
        });

        // v2 IAuthApiClient.Refresh: the KRID cookie's session gets a new id and refresh token.
        api.V2Public.MapPost("/auth/refresh", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                var token = ctx.Request.Cookies[Sessions.RefreshCookie];
                var session = token is null ? null : store.Sessions.FirstOrDefault(s => s.RefreshToken == token);
                if (session is null || session.RefreshExpiresAt <= DateTimeOffset.UtcNow)
                    return Http.Error(401, SolrelioErrorCode.AuthError, "The session can't be refreshed.");
                Sessions.Rotate(session);
                Sessions.WriteCookies(store, ctx, session);
                return Http.V2(Sessions.Response(store, session));
            }
        });

        // v2 IAuthApiClient.GetSession: the live session, its state cookie renewed.
        api.V2Authed.MapGet("/auth/session", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                var session = ctx.Current();
                Sessions.WriteCookies(store, ctx, session);
                return Http.V2(Sessions.Response(store, session));
            }
        });

        // v2 IAuthApiClient.Logout: ends the session and expires its cookies.
        api.V2Authed.MapPost("/auth/logout", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                store.Sessions.Remove(ctx.Current());
            Sessions.ClearCookies(ctx);
            return Results.NoContent();
        });

        // v2 IOnboardingClient.UserSelectedType: marks the account type chosen.
        api.V2Authed.MapPost("/onboarding/account-type", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                var session = ctx.Current();
                store.AccountOf(session).IsAccountTypeSelected = true;
                Sessions.WriteCookies(store, ctx, session);
                return Http.V2(Sessions.Response(store, session));
            }
        });

        // v1 IAccountsApiClient.GetAccount: the account with its roles, its own first.
        api.V1Authed.MapGet("/accounts", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                var account = store.AccountOf(ctx.Current());
                var primary = store.PrimaryProfile(account);
                AccountRoleDto RoleDto(long id, Role role) => new()
                {
                    Id = id,
                    DisplayName = primary.DisplayName,
                    Role = role,
                    FallbackColorIndex = primary.FallbackColorIndex,
                    SolrelioSkinId = account.SolrelioSkinId,
                    Biography = primary.Biography,
                    RecordStatus = RecordStatus.Active,
                    CreatedDate = primary.CreatedAt.UtcDateTime,
                    UpdatedDate = primary.CreatedAt.UtcDateTime
                };
                return Http.V1(new AccountDto
                {
                    Id = account.LegacyId.ToString(),
                    Email = account.Email,
                    LanguageId = account.LanguageId,
                    AccountRoles = [RoleDto(account.RoleId, account.Role), .. account.OtherRoles.Select(r => RoleDto(r.Value, r.Key))]
                });
            }
        });

        // v1 IAccountsApiClient.UpdateLanguage: a language the catalogue knows.
        api.V1Authed.MapPost("/accounts/language/{languageId:long}", (long languageId, HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
            {
                if (store.Seed.Languages.All(l => l.Id != languageId))
                    return Http.NotFound($"Language {languageId}");
                store.AccountOf(ctx.Current()).LanguageId = languageId;
                return Results.NoContent();
            }
        });

        // v1 IAccountsApiClient.UpdatePassword (no body): starts a password change by reset
        // request, as forgot does.
        api.V1Authed.MapPost("/accounts/password", (HttpContext ctx, Store store) =>
        {
            lock (store.Gate)
                store.AccountOf(ctx.Current()).PasswordResetRequests++;
            return Results.NoContent();
        });
    }
}
