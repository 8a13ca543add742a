/*
 * Builds library filter sections wired to selection and change callbacks, optionally seeded from
 * an existing filter. The async setup step is optional and by default does nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendavia.Filtering;
using Zendavia.ViewModels.Library;

namespace Zendavia.Services.Abstractions;

public interface ILibraryFilterStrategy
{
	IEnumerable<LibraryFilterViewModelSection> BuildSections(
		Action<LibraryFilterViewModelSection> selectSection,
		Action filterChanged,
		LibraryFilter? existingFilter = null);

	Task InitializeSectionsAsync(IEnumerable<LibraryFilterViewModelSection> sections) => Task.CompletedTask;
}
