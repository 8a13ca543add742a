/*
 * Builds and initializes the sections of a local library filter. BuildSections takes a callback
 * that receives a section, a change callback and an optional existing filter. The sections it
 * yields can then be passed to the asynchronous InitializeSectionsAsync.
 */
using Zendavia.Enums;
using Zendavia.Filtering;
using Zendavia.Shared.Dtos.v1.Accounts;
using Zendavia.Shared.Dtos.v1.Public;
using Zendavia.Shared.Enums;
using Zendavia.Shared.Enums.Filters;
using Zendavia.ViewModels;
using Zendavia.ViewModels.Library;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendavia.Services.Accounts.Library.FilterStrategies;
public interface ILocalLibraryFilterStrategy
{
    public IEnumerable<LibraryFilterViewModelSection> BuildSections(Action<LibraryFilterViewModelSection> selectSection, Action filterChanged, LibraryFilter existingFilter = null);
    public Task InitializeSectionsAsync(IEnumerable<LibraryFilterViewModelSection> sections);
}
