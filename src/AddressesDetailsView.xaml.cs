/*
 * User control whose checkbox handler takes the Address bound to the clicked element and shows
 * that address's street details in a message box.
 */
using System.Windows;
using System.Windows.Controls;

namespace HierarchyWithRowDetails
{
    public partial class AddressesDetailsView : UserControl
    {
        public AddressesDetailsView()
        {
            InitializeComponent();
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            var address = (sender as FrameworkElement).DataContext as Address;
            MessageBox.Show(string.Format("CheckBox clicked for {0}", address.StreetDetails));
        }
    }
}
