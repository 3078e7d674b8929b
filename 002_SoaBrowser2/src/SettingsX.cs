/*
 * Reads the last-used and default Archi exchange values from HiddenSettings and writes them back,
 * logging instead of throwing when saving fails.
 */
namespace SoaBrowser2;

using SoaScapeLib;

/// <summary>
/// Overrides methods in BaseSettings to provide the soaBrowser implementation.
/// </summary>
internal class SettingsX : SDEF.BaseSettings
{
    public override string[] GetArchiExchange()
    {
        // Index 0 holds the last-used value and index 1 the default, so callers reading by
        // position depend on this order.
        return new string[]
        {
            HiddenSettings.Default.ArchiLastExchange,
            HiddenSettings.Default.ArchiDefaultExchange
        };
    }
    public override void SaveArchiExchange(string lastUsed, bool saveAsDefault)
    {
        try
        {
            HiddenSettings.Default.ArchiLastExchange = lastUsed;
            if (saveAsDefault) HiddenSettings.Default.ArchiDefaultExchange = lastUsed;
            HiddenSettings.Default.Save();
        }
        catch (Exception ex)
        {
            // Failures are logged here and not rethrown, so callers get no sign that saving
            // failed.
            OutputLog.PROCESS_EXCEPTION("Error saving ArchiExchange", ex, false);
        }
    }
}
