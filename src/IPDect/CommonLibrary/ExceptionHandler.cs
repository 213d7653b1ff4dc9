using System;
using System.Windows.Forms;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// Last-chance report of an exception nothing caught: it is traced and shown to the user.
    /// </summary>
    public static class ExceptionHandler
    {
        /// <summary>Traces the exception and shows it in an error box titled with the product name.</summary>
        public static void CurrentDomainUnhandledException(Exception ex, string productName)
        {
            Diag.Except(ex);
            MsgBox.Show(General.Format("An unexpected error occurred and the program will end.\n\n{0}", ex == null ? string.Empty : ex.Message),
                General.Format("{0} Error", productName), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
