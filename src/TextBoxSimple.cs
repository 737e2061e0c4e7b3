/*
 * A TextBox that reports carriage return and line feed as already handled in dialog character
 * processing. It can also resize its height to one font line per text line plus margins, with at
 * least one line.
 */
using System;
using System.Windows.Forms;

namespace CsvEditor
{
    class TextBoxSimple : TextBox
    {
        protected override bool ProcessDialogChar(char charCode)
        {
            if (charCode == '\n' || charCode == '\r')
                return true;
            return base.ProcessDialogChar(charCode);
        }

        public void FitTextBoxHeight()
        {
            int line = Math.Max(1, Lines.Length);
            ClientSize = new System.Drawing.Size(ClientSize.Width, line * Font.Height + Margin.Top + Margin.Bottom);
        }
    }
}
