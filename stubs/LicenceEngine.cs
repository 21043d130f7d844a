// Stand-in for the AppSoftware.LicenceEngine licence-key library, which no registry serves.
// It refuses every key: CheckKey never returns Result_Ok, so the activation check stays in force.

namespace AppSoftware.LicenceEngine.Common
{
    /// <summary>
    /// One key byte's settings. The stand-in needs none of them, since it checks no key.
    /// </summary>
    public class KeyByteSet
    {
        public KeyByteSet(int keyByteNumber, byte keyByteA, byte keyByteB, byte keyByteC)
        {
        }
    }
}

namespace AppSoftware.LicenceEngine.KeyVerification
{
    using AppSoftware.LicenceEngine.Common;

    public enum PkvLicenceKeyResult
    {
        Result_Ok,
        Result_KeyInvalid
    }

    public class PkvKeyCheck
    {
        /// <summary>
        /// Always refuses the key.
        /// </summary>
        public PkvLicenceKeyResult CheckKey(string key, KeyByteSet[] keyByteSetsToCheck, int totalKeyByteSets)
        {
            return PkvLicenceKeyResult.Result_KeyInvalid;
        }
    }
}
