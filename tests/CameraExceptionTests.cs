/*
 * Checks the static text lookup for result codes, including a value that no CameraAPIResult member
 * names.
 */
using MiveRix.Embedded.Camera;
using Xunit;

namespace MiveRix.Embedded.Camera.Tests
{
    public class CameraExceptionTests
    {
        [Fact]
        public void ToStringGivesTheTextOfACodeAndTheDefaultOutsideTheEnum()
        {
            Assert.Equal("Error processing specified EXM section", CameraException.ToString(CameraAPIResult.ErrProfile));
            // 42 is cast to CameraAPIResult and gets the fallback text.
            Assert.Equal("Undefined camera exception occurred", CameraException.ToString((CameraAPIResult)42));
        }
    }
}
