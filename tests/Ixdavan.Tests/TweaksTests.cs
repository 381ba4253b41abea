using System.IO;
using Ixdavan.Infra;
using Xunit;

namespace Ixdavan.Tests
{
    [Collection("Tweaks")]
    public class TweaksTests
    {
        [Fact]
        public void TweaksFromAFileOverrideDefaultsAndAMissingFileOrKeyKeepsThem()
        {
            var tweaks = Tweaks.Get<ZTweaksRepository>();
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(path, new[] { "# comment", "t_vbaPort=9500", "t_publishGuiUsingWebApi=1", "t_sshServiceName = ssh-x", "t_changePowerStateAttempts=many" });
                Tweaks.Load(path);
                Assert.True(Tweaks.IsLoaded());
                Assert.Equal(9500, tweaks.VbaPort.Value);
                Assert.True(tweaks.PublishGuiUsingWebApi);
                Assert.Equal("ssh-x", (string)tweaks.SshServiceName);
                Assert.Equal(3, (int)tweaks.ChangePowerStateAttempts);
                Assert.Equal(600, (int)tweaks.MoveFileTimeoutInSecs);

                Tweaks.Load(path + ".missing");
                Assert.Equal(9181, tweaks.VbaPort.Value);
                Assert.False(tweaks.PublishGuiUsingWebApi.Value);
            }
            finally
            {
                Tweaks.Unload();
                File.Delete(path);
            }
        }
    }
}
