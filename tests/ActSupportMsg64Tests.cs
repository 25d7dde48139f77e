/*
 * Checks that a call on the activated interop class reaches the stub server and returns its
 * result.
 */
using ActSupportMsg64Lib;
using Xunit;

namespace Interop.ActSupportMsg64Lib.Tests
{
    public class ActSupportMsg64Tests
    {
        [Fact]
        public void GetErrorMessageGoesThroughTheControlToTheServer()
        {
            ActSupportMsg64Class control = (ActSupportMsg64Class)ActSupportMsg64Server.Activate();
            string message;
            int result = control.GetErrorMessage(0x01800001, out message);
            Assert.Equal(0, result);
            // X8 pads to eight uppercase digits, so the leading zero is kept.
            Assert.Equal("Error 0x01800001", message);
        }
    }
}
