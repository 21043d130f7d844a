using System;
using System.Security.Cryptography;
using System.Text;

namespace WvvmDemo.Helpers
{
    public class SystemIdGenerator
    {
        /// <summary>
        /// A hash of this machine's name, processor count and operating system, the same on every
        /// call on one machine.
        /// </summary>
        public string generateFingerPrint()
        {
            var facts = Environment.MachineName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion.VersionString;
            using (var sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(facts)));
            }
        }
    }
}
