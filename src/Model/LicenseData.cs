/*
 * Plain field holder for a licence record: owner, key, activation state, system id.
 */
namespace WvvmDemo.Model
{
    public class LicenseData
    {
        public string owner;
        public string key;
        public bool activated;
        public string sytemID;
        public int keyId;
    }
}
