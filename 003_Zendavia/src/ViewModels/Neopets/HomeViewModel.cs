/*
 * Defines a view model with no members of its own; all behaviour comes from ViewModelBase.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.ViewModels.Abstractions;
using Zendavia.Mvvm;

namespace Zendavia.ViewModels.Neopets;

/// <summary>
/// The deps argument is passed unchanged to the base constructor.
/// </summary>
public class HomeViewModel(ViewModelDeps deps) : ViewModelBase(deps);
