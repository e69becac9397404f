/*
 * Process-wide switches that default to false; connectionLoggingEnabled gates
 * FSDConnection.logData.
 */
namespace DaltaNex
{
    public static class GlobalVars
    {
        public static bool globalLoggingEnabled;
        public static bool connectionLoggingEnabled;
    }
}
