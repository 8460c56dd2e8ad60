/*
 * Holds a user name and a password as two settable strings, with no validation.
 */
namespace Nokia.CareSuite.WinForms.Forms
{
    public class UserCredentials
    {        
        public string UserName
        {
            get;
            set;
        }

        public string UserPassword
        {
            get; set;
        }
    }
}
