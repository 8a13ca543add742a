/*
 * Lists the platforms the library filter can choose from as selectable items and copies the
 * selection between those items and a LibraryFilter's platform set. ApplyTo writes the checked
 * platforms into the filter, and SetFrom checks the items to match it.
 */
using CommunityToolkit.Mvvm.Input;
using Zendavia.Enums;
using Zendavia.Filtering;
using Zendavia.Models.Selectables.Filtering;
using Zendavia.Mvvm;
using Zendavia.Resources.Strings;
using Zendavia.Shared.Enums.Filters;
using Zendavia.Stores;
using Microsoft.Extensions.Logging;

namespace Zendavia.ViewModels.Library;

public class PlatformViewModelSection
    : LibraryFilterViewModelSection, IFilterApplicable, IFilterApplicable<LibraryFilter>
{
    public override LibraryFilterSectionType SectionType =>
        LibraryFilterSectionType.Platform;
    public override string Title => Strings.Common_Popup_Platform;

    public PlatformViewModelSection(
        ViewModelDeps deps,
        Action<LibraryFilterViewModelSection> selectSection,
        Action filterChanged,
        IEnumerable<UnflaggedGamePlatformType> availablePlatforms,
        IEnumerable<UnflaggedGamePlatformType>? selectedPlatforms = null)
        : base(deps, selectSection, filterChanged)
    {
        // A null selectedPlatforms leaves every item unchecked; each label is the enum member's
        // name.
        IEnumerable<SelectablePlatformItem> platforms = availablePlatforms
            .Select(
                p => new SelectablePlatformItem
                {
                    Platform = p,
                    Text = p.ToString(),
                    IsSelected = selectedPlatforms?.Contains(p) ?? false,
                }
            );
        AddItems(platforms);
    }

    public void ApplyTo(LibraryFilter filter)
    {
        // Replaces the filter's set rather than merging into it, so the set becomes empty when
        // nothing is checked. Duplicate items for one platform collapse into one entry.
        filter.PlatformsSection.FilterSet = Items
            .OfType<SelectablePlatformItem>()
            .Where(i => i.IsSelected)
            .Select(i => i.Platform)
            .ToHashSet();
    }

    public void SetFrom(LibraryFilter filter)
    {
        var selected = filter.PlatformsSection.FilterSet;
        // Platforms in the filter with no matching item are ignored, and items whose platform is
        // absent from the filter are unchecked.
        foreach (var item in Items.OfType<SelectablePlatformItem>())
            item.IsSelected = selected.Contains(item.Platform);
    }
}
