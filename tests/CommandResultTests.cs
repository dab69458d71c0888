/*
 * Checks that Error and OkResult keep their message and set Success false and true, and that a
 * CommandResult used as a condition yields false for Error and true for OkResult and the static
 * Ok.
 */
using TestBlazorApp.BLL.Commands;
using Xunit;

namespace TestBlazorApp.Tests
{
    public class CommandResultTests
    {
        [Fact]
        public void ErrorAndOkResultCarryTheirMessageAndIfFollowsSuccess()
        {
            var error = CommandResult.Error("failed");
            var ok = CommandResult.OkResult("done");

            Assert.False(error.Success);
            Assert.Equal("failed", error.Message);
            Assert.True(ok.Success);
            Assert.Equal("done", ok.Message);
            Assert.False(error ? true : false);
            Assert.True(ok ? true : false);
            Assert.True(CommandResult.Ok ? true : false);
        }
    }
}
