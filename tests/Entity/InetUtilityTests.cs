using Xunit;
using Zalvozo.Entity;

namespace Zalvozo.Tests.Entity
{
    public class InetUtilityTests
    {
        [Fact]
        public void IsConnectedAsksTheConnectionState()
        {
            Assert.IsType<bool>(InetUtility.IsConnected());
        }
    }
}
