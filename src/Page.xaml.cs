/*
 * Fills a master RadGridView with a fixed list of three people, each with two addresses. A toggle
 * button in a row expands or collapses that row's details. When a row's details load, the details
 * element is treated as a RadGridView. That grid is bound to Addresses and given a single
 * StreetDetails column.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace HierarchyWithRowDetails
{
    public partial class Page : UserControl
    {
        public Page()
        {
            InitializeComponent();
            this.MasterGridView.ItemsSource = CreatePersonsList();
        }
        
        private ObservableCollection<Person> CreatePersonsList()
        {
            ObservableCollection<Person> personsList = new ObservableCollection<Person>();
            personsList.Add(new Person
            {
                FirstName = "John", LastName = "Doe", 
                Addresses = new ObservableCollection<Address>
                {
                    new Address{Country="UK", City="London", StreetDetails="5 Google st."},
                    new Address{Country="UK", City="London", StreetDetails="5 Halley st."},
                }
            });
            personsList.Add(new Person
            {
                FirstName = "Jane", LastName = "Smith",
                Addresses = new ObservableCollection<Address>
                {
                    new Address{Country="UK", City="London", StreetDetails="5 Google st."},
                    new Address{Country="UK", City="London", StreetDetails="5 Halley st."},
                }
            });
            personsList.Add(new Person
            {
                FirstName = "John", LastName = "Smith",
                Addresses = new ObservableCollection<Address>
                {
                    new Address{Country="UK", City="London", StreetDetails="5 Google st."},
                    new Address{Country="UK", City="London", StreetDetails="5 Halley st."},
                }
            });
            return personsList;
        }

        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            var toggleButton = sender as ToggleButton;
            // Walks up the visual tree from the button to the row that contains it; if no row is
            // found, the click does nothing.
            var parentRow = toggleButton.ParentOfType<GridViewRow>();
            if (parentRow != null)
            {
                // A row whose DetailsVisibility was never set has no value and counts as
                // collapsed, so the first click shows the details and changes the button label to
                // "-".
                if (!parentRow.DetailsVisibility.HasValue || parentRow.DetailsVisibility == Visibility.Collapsed)
                {
                    parentRow.DetailsVisibility = Visibility.Visible;
                    toggleButton.Content = "-";
                }
                else
                {
                    parentRow.DetailsVisibility = Visibility.Collapsed;
                    toggleButton.Content = "+";
                }
            }
        }

        private void MasterGridView_LoadingRowDetails(object sender, GridViewRowDetailsEventArgs e)
        {
            RadGridView detailsGrid = e.DetailsElement as RadGridView;
            // A path-only binding resolves against the details grid's data context, so the grid
            // shows the Addresses of whatever object that context holds.
            var binding = new Binding("Addresses");
            detailsGrid.SetBinding(RadGridView.ItemsSourceProperty, binding);
            // With auto-generation off, the grid shows only the column added below.
            detailsGrid.AutoGenerateColumns = false;
            var column = new GridViewDataColumn();
            column.UniqueName = "StreetDetails";
            detailsGrid.Columns.Add(column);
        }
    }
}
