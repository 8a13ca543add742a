/*
 * Extends the partial AdminVersioningPage with a private nested class bcr, which wraps an internal
 * class bct whose constructor here does no work.
 */
using System.Runtime.CompilerServices;
using WinRT;
using Zendavia.Services;
using Zendavia.Controls.Layout;
using Zendavia.Converters;
using Zendavia.Enums;
using Zendavia.Models.Search;
using Bugsnag;
using Microsoft.Extensions.Logging;
using Serilog;
using ILogger = Serilog.ILogger;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Graphics;
namespace Zendavia.Pages.Admins;

public partial class AdminVersioningPage : CoreContentPage
{
private sealed partial class bcr
{
    internal sealed partial class bct
    {
        /// <summary>
        /// Public and parameterless, so code that can reach bct can create one with no arguments.
        /// </summary>
        public bct()
        {
        }
    }
}
}
