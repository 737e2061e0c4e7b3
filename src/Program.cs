/*
 * Passes the command-line arguments to the application object and runs it.
 */
using System;

namespace CsvEditor
{
	static class Program
	{
		[STAThread]
		static void Main( string[] args )
		{
			new MyApprication( args ).Run( args );
		}
	}
}
