/*
 * Backs a multi-step information popup that walks through the sections of a page-information
 * definition one at a time. CurrentIndex is the only navigation state. Next and Back change it,
 * then raise change notices for each property derived from it and re-check the two navigation
 * commands, whose can-execute tests keep the index inside the section list. Closing is signalled
 * to the host through RequestClose.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Enums;
using Zendavia.Models.PageInformation;
using Zendavia.Mvvm;

namespace Zendavia.ViewModels.PageInformation;

public partial class PageInformationPopupViewModel : ZendaviaViewModel
{
    public PageInformationPopupViewModel(
        ViewModelDeps deps,
        PageInformationDefinition information,
        bool initiallyDismissed)
        : base(deps)
    {
        Title = information.Title;
        Sections = information.Sections;
        InfoURL = information.InfoUrl;
        Dismiss = initiallyDismissed;

        // Next is disabled on the last section and Back on the first, so CurrentSection never
        // indexes outside Sections.
        NextCommand = new RelayCommand(Next, () => !IsLast);
        BackCommand = new RelayCommand(Back, () => !IsFirst);
        CloseCommand = new RelayCommand(() => RequestClose?.Invoke(PageInfoCloseReason.Completed));
        OpenInfoCommand = new RelayCommand(OpenInfo);
    }

    public event Action<PageInfoCloseReason>? RequestClose;

    public string Title { get; }
    public string? InfoURL { get; }
    public IReadOnlyList<PageInformationSection> Sections { get; }

    public PageInformationSection CurrentSection => Sections[CurrentIndex];

    public bool IsFirst => CurrentIndex == 0;
    public bool IsLast => CurrentIndex == Sections.Count - 1;
    public bool HasInfoUrl => !string.IsNullOrEmpty(InfoURL);

    public int CurrentStep => CurrentIndex + 1;
    public int TotalSteps => Sections.Count;
    /// <summary>
    /// Example: index 1 of 3 sections shows "2 / 3"; a single section shows nothing.
    /// </summary>
    public string StepDisplay => TotalSteps <= 1 ? string.Empty : $"{CurrentStep} / {TotalSteps}";

    [ObservableProperty]
    public int currentIndex;

    [ObservableProperty]
    private bool dismiss;

    public IRelayCommand NextCommand { get; }
    public IRelayCommand BackCommand { get; }
    public IRelayCommand OpenInfoCommand { get; }
    public IRelayCommand CloseCommand { get; }

    private void Next()
    {
        CurrentIndex++;
        NotifyStateChanged();
    }

    private void Back()
    {
        CurrentIndex--;
        NotifyStateChanged();
    }

    private void OpenInfo()
    {
        if (!string.IsNullOrEmpty(InfoURL))
            _ = Microsoft.Maui.ApplicationModel.Browser.Default.OpenAsync(InfoURL);
    }

    /// <summary>
    /// The derived properties are computed getters with no change events of their own, so each step
    /// must raise them here.
    /// </summary>
    private void NotifyStateChanged()
    {
        OnPropertyChanged(nameof(CurrentSection));
        OnPropertyChanged(nameof(IsFirst));
        OnPropertyChanged(nameof(IsLast));
        OnPropertyChanged(nameof(CurrentStep));
        OnPropertyChanged(nameof(StepDisplay));
        NextCommand.NotifyCanExecuteChanged();
        BackCommand.NotifyCanExecuteChanged();
    }
}
