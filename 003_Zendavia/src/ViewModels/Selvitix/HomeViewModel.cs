/*
 * Home screen view model that adds nothing to the shared base.
 */
using Microsoft.Maui.Graphics;
using Zendavia.ViewModels.Abstractions;
using Zendavia.Mvvm;

namespace Zendavia.ViewModels.Selvitix;

public class HomeViewModel(ViewModelDeps deps) : ViewModelBase(deps);
