/*
 * Captures a form's normal-state bounds and maximized flag as public fields that XmlSerializer can
 * write, and puts them back onto a form.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CsvEditor
{
    public class FormLayout
    {
        public Point location;
        public Size size;
        public bool maximized;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances when reading.
        /// </summary>
        public FormLayout()
        {
        }

        public FormLayout(Form form)
        {
            if (form.WindowState == FormWindowState.Normal)
            {
                //レイアウトを保存
                location = form.Location;
                size = form.Size;
            }
            else
            {
                // When the form is minimized or maximized, RestoreBounds gives the bounds it
                // returns to. This way the normal size is stored even for a maximized window.
                location = form.RestoreBounds.Location;
                size = form.RestoreBounds.Size;
            }

            maximized = form.WindowState == FormWindowState.Maximized;
        }

        public void Apply(Form form)
        {
            form.Location = location;
            form.Size = size;
            form.WindowState = maximized ? FormWindowState.Maximized : FormWindowState.Normal;
        }

        public void ApplyLocation(Form form)
        {
            form.Location = location;
        }
    }
}
