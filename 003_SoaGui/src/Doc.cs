/*
 * Maps each help context to an HTML file name and points a WebView2 control at that file inside a
 * shared documentation directory. SetDocDirectoryPath must be called with a non-empty directory
 * before SET_OUTPUT. Until then SET_OUTPUT returns false and leaves the control untouched.
 */
using Microsoft.Web.WebView2.WinForms;
using SoaScapeLib;

namespace SoaGui;
public static class Doc
{
    public enum Context
    {
        F1SoaBrowser = 0,
        F1Reconciler = 1,
        FServices = 2,
        FPolicy = 3,
        FCommand = 4,
        FArchi = 5,
        FAssetSelect = 6
    };
    public static string DocDirectoryPath => c_docDir;

    private static readonly Dictionary<Context, string> c_docFiles = new() {
            { Context.F1Reconciler, "Reconciler-NL.htm" },
            { Context.F1SoaBrowser, "SoaBrowser2-NL.htm" },
            { Context.FAssetSelect, "SoaScape Asset Select2.htm" },
            { Context.FArchi, "SoaScape_FormArchi.htm" },
            { Context.FPolicy, "Reconciler.htm" },
            { Context.FServices, "Reconciler.htm" },
            { Context.FCommand, "Reconciler.htm" }
    };

    private static WebView2? c_docBrowser = null;
    private static string c_docDir = "";

    public static bool SET_OUTPUT(WebView2 webControl, Context context)
    {
        // An empty directory means no documentation is configured, so the control is not changed.
        if (c_docDir == "")
        {
            return false;
        }
        try
        {
            // The control is remembered before the lookup. A failed lookup or URI still leaves it
            // stored.
            c_docBrowser = webControl;
            string file = c_docFiles[context];
            // Plain concatenation, so the directory must end with a path separator. An invalid or
            // relative result makes the Uri constructor throw, and that failure is logged below.
            string path = c_docDir + file;
            c_docBrowser.Source = new Uri(path);
        }
        catch (Exception exc)
        {
            OutputLog.PROCESS_EXCEPTION_NOTIFY("Unable to set environment for documentation files", exc);
            return false;
        }
        return true;
    }

    public static void SetDocDirectoryPath(string docDir = "")
    {
        c_docDir = docDir;
    }



}
