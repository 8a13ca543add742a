using System;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Text.Json;
using Refit;

using System.Net.Http;
namespace Refit.Implementation {
/// <inheritdoc />
static partial class GeneratedLormeDor
{
    sealed partial class ZendaviaApiClientsIBugReportsApiClient : global::Zendavia.ApiClients.IBugReportsApiClient
    {
        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.LormeDor.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public global::System.Threading.Tasks.Task<global::Refit.IApiResponse> UploadBugReport(global::Refit.StreamPart @file,string description)
        {
            /// <inheritdoc />
            var ____generatorSettings = this._settings;
            global::System.Net.Http.HttpRequestMessage ____generatorHttpRequestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, "/bug-reports", ____generatorSettings.UrlResolution));
            global::System.Net.Http.HttpContent ____generatorHttpRequest_0 = new global::System.Net.Http.MultipartFormDataContent("----MyGreatBoundary");
            if( @file != null )
            {
                ((global::System.Net.Http.MultipartFormDataContent)____generatorHttpRequest_0).Add(@file.ToContent(), @file.Name ?? "File", string.IsNullOrEmpty(@file.FileName) ? "File" : @file.FileName);
            }
            if( description != null)
            {
                ((global::System.Net.Http.MultipartFormDataContent)____generatorHttpRequest_0).Add(new global::System.Net.Http.StringContent(description), "Description");
            }
            ____generatorHttpRequestMessage.Content = ____generatorHttpRequest_0;
            global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(____generatorHttpRequestMessage, ____generatorSettings, typeof(global::Zendavia.ApiClients.IBugReportsApiClient));
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty<string>(____generatorHttpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "UploadBugReport");
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty<string>(____generatorHttpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/bug-reports");
            if (____generatorSettings.CaptureMethodArguments)
            {
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty<global::System.Object[]>(____generatorHttpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new global::System.Object[]{@file, description});
            }
            return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.IApiResponse, global::System.Net.Http.HttpContent>(this.Client, ____generatorHttpRequestMessage, ____generatorSettings, true, false, false, global::System.Threading.CancellationToken.None);
        }
    }
    
    /// <inheritdoc />
    [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::RefitInternalGenerated.LormeDor.Preserve]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    sealed class ZendaviaApiClientsV2IOnboardingClient : global::Zendavia.ApiClients.V2.IOnboardingClient
    {
        public global::System.Net.Http.HttpClient Client { get; }
        readonly global::Refit.IRequestBuilder _requestBuilder;
        readonly global::Refit.RefitSettings _settings;
        
        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.LormeDor.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public ZendaviaApiClientsV2IOnboardingClient(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
        {
            Client = client;
            _requestBuilder = requestBuilder;
            _settings = requestBuilder.Settings;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.LormeDor.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public ZendaviaApiClientsV2IOnboardingClient(global::System.Net.Http.HttpClient client, global::Refit.RefitSettings settings)
        {
            Client = client;
            _settings = settings;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("InterfaceStubGeneratorV2", "16.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::RefitInternalGenerated.LormeDor.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Auth.UserSessionResponse>> UserSelectedType()
        {
            /// <inheritdoc />
            var ____generatorSettings = this._settings;
            global::System.Net.Http.HttpRequestMessage ____generatorHttpRequestMessage = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, global::Refit.Implementation.GeneratedRequestRunner.BuildRelativeUri(Client, "/onboarding/account-type", ____generatorSettings.UrlResolution));
            global::Refit.Implementation.GeneratedRequestRunner.AddConfiguredRequestOptions(____generatorHttpRequestMessage, ____generatorSettings, typeof(global::Zendavia.ApiClients.V2.IOnboardingClient));
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty<string>(____generatorHttpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodName, "UserSelectedType");
            global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty<string>(____generatorHttpRequestMessage, global::Refit.HttpRequestMessageOptions.RelativePathTemplate, "/onboarding/account-type");
            if (____generatorSettings.CaptureMethodArguments)
            {
                global::Refit.Implementation.GeneratedRequestRunner.AddRequestProperty<global::System.Object[]>(____generatorHttpRequestMessage, global::Refit.HttpRequestMessageOptions.MethodArguments, new global::System.Object[]{});
            }
            return global::Refit.Implementation.GeneratedRequestRunner.SendAsync<global::Refit.ApiResponse<global::Zendavia.Shared.Contracts.Auth.UserSessionResponse>, global::Zendavia.Shared.Contracts.Auth.UserSessionResponse>(this.Client, ____generatorHttpRequestMessage, ____generatorSettings, true, true, false, global::System.Threading.CancellationToken.None);
        }
    }
}
}
