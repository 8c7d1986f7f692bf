/*
 * Stand-in for the maker's licence server, which can't be reached here: it always refuses a key.
 */
namespace MSG_Export
{
    internal static class LicenseServer
    {
        public static bool Activate(string key)
        {
            return false;
        }
    }
}
