// Stands in for the .NET Core / .NET 5+ members that net48 and Mono lack: the HighDpiMode enum,
// Application.SetHighDpiMode and Application.HighDpiMode, Type.IsAssignableTo and
// string.Split(char, StringSplitOptions).

namespace System.Windows.Forms
{
    /// <summary>
    /// The DPI modes of .NET WinForms, with the same numeric values (stored as int in settings).
    /// </summary>
    public enum HighDpiMode
    {
        DpiUnaware = 0,
        SystemAware = 1,
        PerMonitor = 2,
        PerMonitorV2 = 3,
        DpiUnawareGdiScaled = 4
    }

    public static class ApplicationDpiExtensions
    {
        extension(Application)
        {
            /// <summary>
            /// This runtime sets no DPI mode, so the request is refused.
            /// </summary>
            public static bool SetHighDpiMode(HighDpiMode highDpiMode) => false;

            /// <summary>
            /// No mode is ever set, so the process stays DPI unaware.
            /// </summary>
            public static HighDpiMode HighDpiMode => HighDpiMode.DpiUnaware;
        }
    }
}

namespace System
{
    public static class NetCoreExtensions
    {
        public static bool IsAssignableTo(this Type type, Type targetType)
        {
            return targetType != null && targetType.IsAssignableFrom(type);
        }

        public static string[] Split(this string text, char separator, StringSplitOptions options)
        {
            return text.Split(new[] { separator }, options);
        }
    }
}
