/*
 * Shows messages to the user in modal message boxes. ErrorTrace displays whatever text it is
 * given. ErrorDefined maps a numeric code to a fixed message about bad number, date or dollar
 * input.
 */
using System.Windows.Forms;

namespace HouseholdInventory
{
    public class clsErrors
    {
        public clsErrors()
        {
        }

        /// <summary>
        /// Traps for any exceptions that arise.
        /// </summary>
        /// <param name="Msg"></param>
        public void ErrorTrace(string Msg)
        {
            MessageBox.Show(Msg);
        }

        /// <summary>
        /// Predefined errors to handle.
        /// </summary>
        /// <param name="ErrType"></param>
        public void ErrorDefined(int ErrType)
        {
            // Codes 1 to 3 each show one message. Code 4 and any unlisted value show nothing.
            switch (ErrType)
            {
                case 1:
                    MessageBox.Show("You have entered a character that cannot be parsed as a number.");
                    break;
                case (2):
                    MessageBox.Show("You have entered text that cannot be converted into a date.");
                    break;
                case (3):
                    MessageBox.Show("You have entered an invalid dollar amount.");
                    break;
                case (4):
                    break;
            }
        }
    }
}
