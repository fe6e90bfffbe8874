/*
 * Holds one entry's website, account and password strings as plain settable properties.
 */
namespace passe
{
    public class dataGrid
    {
        public string Webiste { get; set; }
        public string Account { get; set; }
        public string Password { get; set; }
    }
}
