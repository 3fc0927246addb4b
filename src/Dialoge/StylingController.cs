/*
 * Sets the given Form1's background colour to white, and styles nothing else.
 */
using System.Drawing;
using System.Windows.Forms;

namespace KommDM_App.Dialoge
{
    class StylingController
    {
        public void performStyling(Form1 form)
        {
            form.BackColor = Color.White;
        }

    }
}
