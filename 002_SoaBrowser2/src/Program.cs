namespace SoaBrowser2;

using SoaScapeLib;
using System.Runtime.Versioning;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[SupportedOSPlatform("windows")]
internal static class Program
{
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
        bool ok = true;
        if (Properties.Settings.Default.OneProgramInstance)
        {
            // The mutex is named after the namespace, so every copy of this program shares it; ok
            // is false when another process already owns it. The static field keeps it alive while
            // the program runs.
            s_instanceMutex = new System.Threading.Mutex(true, ThisNamespace(), out ok);
        }

        if (ok)
        {
            doOnStart();
        }
        else
        {
            // Another instance is running, so its window is brought forward instead of starting a
            // second copy.
            var current = System.Diagnostics.Process.GetCurrentProcess();
            foreach (var process in System.Diagnostics.Process.GetProcessesByName(current.ProcessName))
            {
                // The current process matches its own name too and must be skipped.
                if (process.Id != current.Id)
                {
                    SetForegroundWindow(process.MainWindowHandle);
                    break;
                }                
            }
        }
    }

    [DllImport("user32.dll")]
    private static extern bool SetForegroundWindow(IntPtr hWnd);

    static void doOnStart()
    {
        // The stored integer is cast straight to HighDpiMode, so it must hold a defined enum
        // value.
        var hdpi = (HighDpiMode)HiddenSettings.Default.DpiMode;

        System.Windows.Forms.Application.EnableVisualStyles();
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
        // This must run before any window is created, which is why it precedes Run.
        var setResult = System.Windows.Forms.Application.SetHighDpiMode(hdpi);
        // DpiVal records the requested mode, the result and the mode actually in effect.
        DpiVal = string.Format("SetHighDpiMode({0}) returned {1}. Current HighDpiMode: {2}.",
            hdpi,
            setResult,
            System.Windows.Forms.Application.HighDpiMode.ToString());

        System.Windows.Forms.Application.Run(new Form1());
    }
    public static string ThisNamespace()
    {
        return typeof(Program).Namespace!;
    }
    public static string DpiVal = "";
    private static System.Threading.Mutex s_instanceMutex;
}
