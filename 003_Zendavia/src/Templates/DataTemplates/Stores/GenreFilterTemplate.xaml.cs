using Microsoft.Maui.Controls;

namespace Zendavia.Templates.DataTemplates.Stores;

public partial class GenreFilterTemplate : DataTemplate
{ public GenreFilterTemplate()
  { InitializeComponent();
  }
}
