/*
 * Event data pairing a list's data source before a change with the one after. The old source is
 * null when none was attached, and the new one is null on detach.
 */
#nullable enable

using System;
using System.Diagnostics.CodeAnalysis;

using Zendavia.Utilities.Virtualization;
using Microsoft.UI.Xaml.Controls;


namespace Zendavia.Utilities.Observables;

public class DataSourceChangedEventArgs : EventArgs
{
    public DataSourceChangedEventArgs(IIncrementalDataSource? oldDataSource, IIncrementalDataSource? newDataSource)
    {
        OldDataSource = oldDataSource;
        NewDataSource = newDataSource;
    }

    public IIncrementalDataSource? OldDataSource { get; }
    public IIncrementalDataSource? NewDataSource { get; }
}
