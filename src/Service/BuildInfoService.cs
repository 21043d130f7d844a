/*
 * Returns the version number of the assembly holding this code, as dotted text.
 */
using System.Reflection;

namespace WvvmDemo.Service
{
    internal class BuildInfoService
    {
        public static string GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
