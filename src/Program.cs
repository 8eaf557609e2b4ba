/*
 * Starts the Windows Forms application and reports failures through message boxes at three levels.
 * Exceptions on the UI thread during the message loop go to the ThreadException handler, and
 * unhandled exceptions that reach the AppDomain go to its handler. Exceptions that escape MainForm
 * construction or Application.Run are handled by the catch blocks in Main.
 */
using System;
using System.Windows.Forms;
using SetupTool.Properties;

internal static class Program
{
    /// <summary>
    ///     The main entry point for the application.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        var title = Settings.Messages.AppName();
        try
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.ThreadException += HandleException;
            // CatchException sends UI-thread exceptions to the ThreadException handler instead of
            // ending the process; the mode has to be set before any window is created, which is
            // why it comes before Application.Run.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            AppDomain.CurrentDomain.UnhandledException += HandleException;

            Application.Run(new MainForm());
        }
        catch (OperationCanceledException)
        {
        }
        catch (FieldAccessException)
        {
            // A cancellation ends the program silently in the empty catch above, while
            // field-access and invalid-operation failures both show the same access-error warning
            // formatted with AppMessages.SETUP.
            MessageBox.Show(
               string.Format(Settings.Messages.AccessErrorFormat(), AppMessages.SETUP),
               Settings.Messages.AccessError(), MessageBoxButtons.OK,
               MessageBoxIcon.Warning);
        }
        catch (InvalidOperationException)
        {
            MessageBox.Show(
               string.Format(Settings.Messages.AccessErrorFormat(), AppMessages.SETUP),
               Settings.Messages.AccessError(), MessageBoxButtons.OK,
               MessageBoxIcon.Warning);
        }
        catch (NotImplementedException ni)
        {
            MessageBox.Show(
              Settings.Messages.UnexpectedException() + ni.Message,
              Settings.Messages.UnexpectedError(),
              MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        catch (Exception ex)
        {
            // Any other exception shows its message followed by AppMessages.SETUP between two
            // BreakCode texts, under the application name read before the try block.
            MessageBox.Show(
                ex.Message + Settings.Messages.BreakCode() + AppMessages.SETUP + Settings.Messages.BreakCode(),
               title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    private static void HandleException(object sender, System.Threading.ThreadExceptionEventArgs e)
    {
        // Starts as Abort, so if formatting or showing the dialog throws, the empty catch is
        // reached and finally still exits the application; only Retry or Ignore keeps it running.
        var dr = DialogResult.Abort;
        try
        {
            string nl = Environment.NewLine;
            string msg = ExceptionFormatter.FormatThreadException(e);

            string info = msg + nl + nl + "Output:" + nl + Application.ProductVersion;

            string caption = Settings.Messages.UnexpectedError();

            dr = MessageBox.Show(info, caption, MessageBoxButtons.AbortRetryIgnore);
        }
        catch
        {
        }
        finally
        {
            if (dr == DialogResult.Abort)
            {
                Application.Exit();
            }
        }
    }

    private static void HandleException(object sender, UnhandledExceptionEventArgs e)
    {
        try
        {
            var msg = ExceptionFormatter.FormatUnhandledException(e);
            // The caption tells a terminating exception from a non-terminating one, and
            // DefaultDesktopOnly shows the box on the active desktop without an owner window;
            // errors while reporting are swallowed so the handler does not raise a new exception.
            MessageBox.Show(msg, e.IsTerminating
                                     ? Settings.Messages.UnexpectedError()
                                     : Settings.Messages.InternalError(),
                            MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.DefaultDesktopOnly);
        }
        catch
        {
        }
    }
}
