/*
 * Checks ApplicationActivator: a key built from the MD5 hash of 7 is refused for 7, and
 * CheckSystemId accepts SystemIdGenerator's fingerprint for this machine but not other text.
 */
using WvvmDemo.Helpers;
using WvvmDemo.Model;
using Xunit;

public class LicenceTests
{
    [Fact]
    public void CheckActivationKey_RefusesAKey()
    {
        var activator = new ApplicationActivator();
        var key = new string('A', 32) + "-" + activator.GetKeyOfHash(activator.GetMD5Hash("7"));

        Assert.False(activator.CheckActivationKey(key, 7));
    }

    [Fact]
    public void CheckSystemId_AcceptsOnlyThisMachinesFingerprint()
    {
        var activator = new ApplicationActivator();

        Assert.True(activator.CheckSystemId(new SystemIdGenerator().generateFingerPrint()));
        Assert.False(activator.CheckSystemId("another machine"));
    }
}
