/*
 * Concrete shell with no members of its own; all of its behavior comes from ShellViewModelBase.
 */
using Zendavia.Services;

namespace Zendavia.ShellViewModels;

public class ShellViewModel(ShellInitializationContext ctx) : Abstractions.ShellViewModelBase(ctx)
{
}
