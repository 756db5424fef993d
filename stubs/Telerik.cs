// Stand-in for Telerik RadGridView for Silverlight, which can't be had here: the members that the
// code and its XAML use. It draws nothing.
using System.Collections;
using System.Windows;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    public class RadGridView : FrameworkElement
    {
        public static readonly DependencyProperty ItemsSourceProperty = new("ItemsSource");
        IEnumerable itemsSource;
        public IEnumerable ItemsSource
        {
            get => itemsSource;
            set
            {
                itemsSource = value;
                // In this stub setting null throws, while the real grid accepts null to clear its
                // items; here rows are built at once for every item and are not removed when
                // ItemsSource is set again.
                foreach (var item in value)
                {
                    var row = new GridViewRow { DataContext = item };
                    Add(row);
                    foreach (var column in Columns.Where(c => c.CellTemplate != null)) row.Add(column.CellTemplate.LoadContent());
                }
            }
        }
        public bool AutoGenerateColumns { get; set; } = true;
        public List<GridViewColumn> Columns { get; } = [];
        public DataTemplate RowDetailsTemplate { get; set; }
        public event EventHandler<GridViewRowDetailsEventArgs> LoadingRowDetails;

        internal void OnLoadingRowDetails(FrameworkElement details) => LoadingRowDetails?.Invoke(this, new(details));

        // As the real grid does, columns are generated when the grid is first shown.
        internal void Show()
        {
            if (!AutoGenerateColumns) return;
            foreach (var property in ItemsSource.Cast<object>().Take(1).SelectMany(i => i.GetType().GetProperties()))
                Columns.Add(new GridViewDataColumn { UniqueName = property.Name });
            AutoGenerateColumns = false;
        }
    }

    public class GridViewColumn
    {
        public string UniqueName { get; set; }
        public DataTemplate CellTemplate { get; set; }
    }
    public class GridViewDataColumn : GridViewColumn;

    public static class ParentOfTypeExtensions
    {
        public static T ParentOfType<T>(this FrameworkElement element) where T : FrameworkElement =>
            element.Parent as T ?? element.Parent?.ParentOfType<T>();
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewRowDetailsEventArgs(FrameworkElement details) : EventArgs
    {
        public FrameworkElement DetailsElement => details;
    }

    public class GridViewRow : FrameworkElement
    {
        RadGridView Grid => (RadGridView)Parent;
        FrameworkElement details;
        Visibility? detailsVisibility;
        public Visibility? DetailsVisibility
        {
            get => detailsVisibility;
            set
            {
                detailsVisibility = value;
                if (value != Visibility.Visible) Children.Remove(details);
                else if (details != null) Add(details);
                else
                {
                    Add(details = Grid.RowDetailsTemplate.LoadContent());
                    Grid.OnLoadingRowDetails(details);
                }
            }
        }
        internal string Values => string.Join(" | ", Grid.Columns.Where(c => c.CellTemplate == null).Select(c => DataContext.GetType().GetProperty(c.UniqueName).GetValue(DataContext)));
    }
}
