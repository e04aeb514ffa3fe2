namespace DraneTia
{
    /// <summary>
    /// One contact of an address book: a display name and a mail address.
    /// </summary>
    public class EmailAddress
    {
        public EmailAddress(string name, string address)
        {
            Name = name;
            Address = address;
        }

        public string Name { get; private set; }

        public string Address { get; private set; }

        public override string ToString()
        {
            return Name + " <" + Address + ">";
        }
    }
}
