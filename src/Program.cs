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
        var title = Settings.Temp.AppName();
        try
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.ThreadException += HandleException;
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            AppDomain.CurrentDomain.UnhandledException += HandleException;

            Application.Run(new MainForm());
        }
        catch (OperationCanceledException)
        {
        }
        catch (FieldAccessException)
        {
            MessageBox.Show(
               string.Format(Settings.Temp.AccessErrorFormat(), AppMessages.SETUP),
               Settings.Temp.AccessError(), MessageBoxButtons.OK,
               MessageBoxIcon.Warning);
        }
        catch (InvalidOperationException)
        {
            MessageBox.Show(
               string.Format(Settings.Temp.AccessErrorFormat(), AppMessages.SETUP),
               Settings.Temp.AccessError(), MessageBoxButtons.OK,
               MessageBoxIcon.Warning);
        }
        catch (NotImplementedException ni)
        {
            MessageBox.Show(
              Settings.Temp.UnexpectedException() + ni.Message,
              Settings.Temp.UnexpectedError(),
              MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        catch (Exception ex)
        {
            MessageBox.Show(
                ex.Message + Settings.Temp.BreakCode() + AppMessages.SETUP + Settings.Temp.BreakCode(),
               title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    private static void HandleException(object sender, System.Threading.ThreadExceptionEventArgs e)
    {
        var dr = DialogResult.Abort;
        try
        {
            string nl = Environment.NewLine;
            string msg = ExceptionFormatter.FormatThreadException(e);

            string info = msg + nl + nl + "Output:" + nl + Application.ProductVersion;

            string caption = Settings.Temp.UnexpectedError();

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
            MessageBox.Show(msg, e.IsTerminating
                                     ? Settings.Temp.UnexpectedError()
                                     : Settings.Temp.InternalError(),
                            MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.DefaultDesktopOnly);
        }
        catch
        {
        }
    }
}
