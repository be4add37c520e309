/*
 * Plain data holder for a first and last name, stored in the cache as list elements.
 */
namespace Cache
{
    public class Person
    {
        private string _firstName;
        private string _lastName;
        public string FirstName { get { return _firstName; } set { _firstName = value; } }
        public string LastName { get { return _lastName; } set { _lastName = value; } }
    }
}
