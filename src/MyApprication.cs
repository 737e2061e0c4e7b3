/*
 * Runs the app through the Visual Basic single-instance framework. The first launch creates the
 * main form with its arguments. Later launches hand their command-line files to that form to open.
 */
namespace CsvEditor
{
    class MyApprication : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
    {
        public MyApprication(string[] args)
        {
            EnableVisualStyles = true;
            IsSingleInstance = true;
            MainForm = new Form1(args);
            StartupNextInstance +=
                new Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventHandler(StartupNextInstanceCallback);
        }

        private void StartupNextInstanceCallback(object sender, Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventArgs e)
        {
            Form1 form = (Form1)MainForm;
            foreach (string file in e.CommandLine) form.LoadCsvFile(file);
        }
    }
}
