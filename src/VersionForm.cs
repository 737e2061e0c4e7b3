/*
 * Shows the About dialog, labelling it with the running assembly's name and version.
 */
using System.Reflection;
using System.Windows.Forms;

namespace CsvEditor
{
	public partial class VersionForm : Form
	{
		public VersionForm()
		{
			InitializeComponent();
			AssemblyName name = GetType().Assembly.GetName();
			versionLabel.Text = name.Name + " バージョン " + name.Version;
		}
	}
}
