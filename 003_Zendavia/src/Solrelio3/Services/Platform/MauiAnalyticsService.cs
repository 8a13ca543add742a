/*
 * Adapts MAUI platform services to the core service interfaces for browser launching, main-thread
 * dispatch, preferences and secure storage, each member forwarding to the matching MAUI static or
 * default instance. The preference and secure-storage adapters rewrite keys before forwarding:
 * outside production each key gains an underscore and the deployment environment name, so builds
 * for different environments keep separate entries on one device. Secure-storage callers pass an
 * enum value rather than a raw string, and a fixed table maps it to the stored name.
 */
using Microsoft.Maui.Devices;
using Bugsnag;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Zendavia.Environmental;


namespace Solrelio3.Services.Platform
{
    public class MauiBrowserLauncher : LormeDor.Core.Services.IBrowserLauncher
    {
        public Task<bool> OpenAsync(string uri) => Microsoft.Maui.ApplicationModel.Browser.Default.OpenAsync(uri);

        public Task<bool> OpenAsync(Uri uri) => Microsoft.Maui.ApplicationModel.Browser.Default.OpenAsync(uri);
    }

    /// <summary>
    /// MainThread runs the delegate on the UI thread; the awaitable overloads complete when the
    /// delegate, or the task it returns, finishes, while BeginInvokeOnMainThread queues the work
    /// and returns at once.
    /// </summary>
    public class MauiMainThreadDispatcher : LormeDor.Core.Services.IMainThreadDispatcher
    {
        public Task InvokeOnMainThreadAsync(Action action) => Microsoft.Maui.ApplicationModel.MainThread.InvokeOnMainThreadAsync(action);
        public Task InvokeOnMainThreadAsync(Func<Task> funcTask) => Microsoft.Maui.ApplicationModel.MainThread.InvokeOnMainThreadAsync(funcTask);
        public Task<T> InvokeOnMainThreadAsync<T>(Func<T> func) => Microsoft.Maui.ApplicationModel.MainThread.InvokeOnMainThreadAsync<T>(func);
        public Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask) => Microsoft.Maui.ApplicationModel.MainThread.InvokeOnMainThreadAsync<T>(funcTask);
        public void BeginInvokeOnMainThread(Action action) => Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(action);
        public bool IsMainThread => Microsoft.Maui.ApplicationModel.MainThread.IsMainThread;
    }

    public class MauiPreferencesService : LormeDor.Core.Services.IPreferencesService
    {
        /// <summary>
        /// Get and Set share the WithSuffix transform, so a value written under one environment
        /// reads back only there; the default is returned when the suffixed key is absent.
        /// </summary>
        public string Get(string key, string defaultValue) => Microsoft.Maui.Storage.Preferences.Get(WithSuffix(key), defaultValue);
        public double Get(string key, double defaultValue) => Microsoft.Maui.Storage.Preferences.Get(WithSuffix(key), defaultValue);
        public long Get(string key, long defaultValue) => Microsoft.Maui.Storage.Preferences.Get(WithSuffix(key), defaultValue);
        public int Get(string key, int defaultValue) => Microsoft.Maui.Storage.Preferences.Get(WithSuffix(key), defaultValue);
        public bool Get(string key, bool defaultValue) => Microsoft.Maui.Storage.Preferences.Get(WithSuffix(key), defaultValue);
        public void Set(string key, string value) => Microsoft.Maui.Storage.Preferences.Set(WithSuffix(key), value);
        public void Set(string key, double value) => Microsoft.Maui.Storage.Preferences.Set(WithSuffix(key), value);
        public void Set(string key, long value) => Microsoft.Maui.Storage.Preferences.Set(WithSuffix(key), value);
        public void Set(string key, int value) => Microsoft.Maui.Storage.Preferences.Set(WithSuffix(key), value);
        public void Set(string key, bool value) => Microsoft.Maui.Storage.Preferences.Set(WithSuffix(key), value);
        public bool ContainsKey(string key) => Microsoft.Maui.Storage.Preferences.ContainsKey(WithSuffix(key));
        public void Remove(string key) => Microsoft.Maui.Storage.Preferences.Remove(WithSuffix(key));
        /// <summary>
        /// Clear takes no key and applies no suffix, so it removes entries written under any
        /// environment's suffix.
        /// </summary>
        public void Clear() => Microsoft.Maui.Storage.Preferences.Clear();

        /// <summary>
        /// Example: if DeploymentEnvironment were "Staging", key "Theme" would be stored as
        /// "Theme_Staging"; in production it stays "Theme".
        /// </summary>
        private static string WithSuffix(string baseKey) =>
            BuildConstants.IsProduction ? baseKey : $"{baseKey}_{BuildConstants.DeploymentEnvironment}";
    }

    public class MauiSecureStorageService : LormeDor.Core.Services.ISecureStorageService
    {
        /// <summary>
        /// A static readonly initializer fills this table once, when the class is first used, so
        /// BuildConstants is read then and the suffixes stay fixed for the process; the constants
        /// it names are compile-time values, so declaring them below is fine.
        /// </summary>
        static readonly Dictionary<LormeDor.Core.Services.SecureStorageKey, string> _storageKeys = new Dictionary<LormeDor.Core.Services.SecureStorageKey, string>
        {
            { LormeDor.Core.Services.SecureStorageKey.Email, WithSuffix(ACCOUNT_EMAIL_SS) },
            { LormeDor.Core.Services.SecureStorageKey.Password, WithSuffix(ACCOUNT_PASSWORD_SS) },
            { LormeDor.Core.Services.SecureStorageKey.RefreshToken, WithSuffix(ACCOUNT_REFRESH_TOKEN) },
            { LormeDor.Core.Services.SecureStorageKey.AccessToken, WithSuffix(ACCOUNT_ACCESS_TOKEN) },
            { LormeDor.Core.Services.SecureStorageKey.RestartEmail, WithSuffix(ACCOUNT_RESTART_EMAIL) },
            { LormeDor.Core.Services.SecureStorageKey.RestartPassword, WithSuffix(ACCOUNT_RESTART_PASSWORD) },
            { LormeDor.Core.Services.SecureStorageKey.RestartPin, WithSuffix(ACCOUNT_RESTART_PIN) },
            { LormeDor.Core.Services.SecureStorageKey.RestartSessionCookies, WithSuffix(_restartSessionCookies) },
        };

        const string ACCOUNT_EMAIL_SS = "ACCOUNT_EMAIL";
        const string ACCOUNT_PASSWORD_SS = "ACCOUNT_PASSWORD";
        const string ACCOUNT_REFRESH_TOKEN = "ACCOUNT_REFRESH_TOKEN";
        const string ACCOUNT_ACCESS_TOKEN = "ACCOUNT_ACCESS_TOKEN";
        const string ACCOUNT_RESTART_EMAIL = "ACCOUNT_RESTART_EMAIL";
        const string ACCOUNT_RESTART_PASSWORD = "ACCOUNT_RESTART_PASSWORD";
        /// <summary>
        /// The stored name differs from the constant's name; changing either string would leave
        /// values saved under the old name unreachable.
        /// </summary>
        const string ACCOUNT_RESTART_PIN = "ACCOUNT_RESTART_RESUME_PIN";
        const string _restartSessionCookies = "RESTART_SESSION_COOKIES";

        /// <summary>
        /// An enum value missing from the table reads as null and skips storage rather than
        /// throwing.
        /// </summary>
        public Task<string?> GetAsync(LormeDor.Core.Services.SecureStorageKey key) =>
            _storageKeys.TryGetValue(key, out var storageKey) ? Microsoft.Maui.Storage.SecureStorage.Default.GetAsync(storageKey) : Task.FromResult<string?>(null);
        /// <summary>
        /// Writing an unmapped key completes without storing anything.
        /// </summary>
        public Task SetAsync(LormeDor.Core.Services.SecureStorageKey key, string value) =>
            _storageKeys.TryGetValue(key, out var storageKey) ? Microsoft.Maui.Storage.SecureStorage.Default.SetAsync(storageKey, value) : Task.CompletedTask;
        /// <summary>
        /// Remove returns false for an unmapped key, as well as when MAUI reports that nothing was
        /// removed.
        /// </summary>
        public bool Remove(LormeDor.Core.Services.SecureStorageKey key) =>
            _storageKeys.TryGetValue(key, out var storageKey) ? Microsoft.Maui.Storage.SecureStorage.Default.Remove(storageKey) : false;

        /// <summary>
        /// Same rule as the preferences adapter, so secure-storage and preference keys carry the
        /// same environment suffix.
        /// </summary>
        private static string WithSuffix(string baseKey) =>
            BuildConstants.IsProduction ? baseKey : $"{baseKey}_{BuildConstants.DeploymentEnvironment}";
    }
}
