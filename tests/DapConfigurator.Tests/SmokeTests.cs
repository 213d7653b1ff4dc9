/*
 * Holds one xUnit fact whose assertion, true against true, always passes.
 */
using Xunit;
namespace DapConfigurator.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Runs() { Assert.True(true); }
    }
}
