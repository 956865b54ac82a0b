/*
 * Checks that a request's fields survive ToParameters/FromParameters and pins the output of the
 * String.Hash helper.
 */
using MMO.Common.Operations;
using Xunit;

namespace MMO.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void RequestFieldsTravelAsParametersAndBack()
        {
            Cl2Rc_TryBuyBundle.Request request = new Cl2Rc_TryBuyBundle.Request();
            request.m_strOrder = "order";
            request.m_strToken = "token";
            request.m_bundleID = 3;

            Cl2Rc_TryBuyBundle.Request received = new Cl2Rc_TryBuyBundle.Request();
            received.FromParameters(request.ToParameters());

            // Four parameters are produced even though m_strTransaction was never set, and it
            // comes back null.
            Assert.Equal(4, request.ToParameters().Count);
            Assert.Equal("order", received.m_strOrder);
            Assert.Null(received.m_strTransaction);
            Assert.Equal("token", received.m_strToken);
            Assert.Equal(3, received.m_bundleID);
        }

        [Fact]
        public void HashIsTheLowercaseHexMd5OfTheText()
        {
            // The expected value is the MD5 digest of "abc" written in lowercase hex.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MMO.Common.Utils.String.Hash("abc"));
        }
    }
}
