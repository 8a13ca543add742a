/*
 * Builds one WinUI paragraph per list entry, indented by nesting level and opened with a bold
 * marker. Numbered lists keep their counter in the instance, so all entries of one list must come
 * from the same RichTextList to read 1., 2., 3. in call order.
 */
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Documents;
using Thickness = Microsoft.UI.Xaml.Thickness;
using FontWeights = Microsoft.UI.Text.FontWeights;



namespace Zendavia.Utilities.Markdown.Utility;

public class RichTextList
{
    public RichTextList(int listLevel, bool isNumberedList)
    {
        itemNumber = 1;

        ListLevel = listLevel;
        IsNumberedList = isNumberedList;
    }

    public int ListLevel { get; }

    public bool IsNumberedList { get; }

    public Paragraph GetListEntryParagraph()
    {
        // Margin moves the paragraph 20 units per level, and TextIndent -20 pulls the first line
        // back to hang the marker: at level 2 the margin is 40 and the marker starts at 20.
        double indent = this.ListLevel * ListLevelIndent;

        Paragraph entry = new()
        {
            TextIndent = -ListLevelIndent,
            Margin = new Thickness(indent, 0, 0, 0)
        };

        if (IsNumberedList)
        {
            entry.Inlines.Add(new Run
            {
                Text = $"{this.itemNumber}. ",
                FontWeight = FontWeights.Bold
            });

            this.itemNumber++;
        }
        else
        {
            entry.Inlines.Add(new Run
            {
                Text = "• ",
                FontWeight = FontWeights.Bold,
            });
        }

        return entry;
    }

    private int itemNumber;
    private const double ListLevelIndent = 20d;
}
