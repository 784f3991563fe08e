using System.Threading.Tasks;
using LorbeRel.ServiceProxy.Session;
using Xunit;

namespace LorbeRel.Service.Tests
{
    [Collection("service")]
    public class SessionTests
    {
        private readonly ServiceFixture _fixture;

        public SessionTests(ServiceFixture fixture) => _fixture = fixture;

        [Fact]
        public async Task GenerateGuid_replaces_the_session()
        {
            var session = _fixture.Channel<ISessionProxy>("SessionManager");
            var created = await session.GenerateGuid();
            Assert.Equal(created, await session.GetSession());
        }
    }
}
