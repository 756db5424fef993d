/*
 * Plain data classes: a Person with first and last names and an observable list of addresses, each
 * with country, city and street details.
 */
using System.Collections.ObjectModel;

namespace HierarchyWithRowDetails
{
    public class Person
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public ObservableCollection<Address> Addresses { get; set; }
    }

    public class Address
    {
        public string Country { get; set; }
        public string City { get; set; }
        public string StreetDetails { get; set; }
    }
}
