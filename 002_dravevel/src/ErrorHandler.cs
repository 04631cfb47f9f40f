/*
 * Shows an exception's message and stack trace in a modal error box.
 */
using System;
using System.Windows.Forms;

namespace dravevel
{
	public class ErrorHandler
	{
		public static void showError(Exception ex)
		{
			MessageBox.Show("Ohjelmassa tapahtui virhe:\n\n" + ex.Message + "\n\n" + ex.StackTrace, "Virhe", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
