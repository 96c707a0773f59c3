using Citrix.Cps.Wfapi.IcaDataTypes;
using Xunit;

namespace Tests
{
    /// <summary>047_CitrixCpsWfapi: the ICA client-to-host header compares field by field.</summary>
    public class CitrixIcaTests
    {
        [Fact]
        public void ClientToHostHeadersAreEqualOnlyWhenEveryByteIs()
        {
            byte[] data = new byte[48];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = (byte)(i * 7 + 1);
            }
            var first = VirtualDriverClientToHost.FromByteArray(data);
            var same = VirtualDriverClientToHost.FromByteArray((byte[])data.Clone());
            Assert.True(first == same);
            Assert.True(first.Equals(same));
            Assert.Equal(data, same.ToByteArray());

            data[10] ^= 1;  // a byte of the module name
            var other = VirtualDriverClientToHost.FromByteArray(data);
            Assert.False(first == other);
            Assert.False(first.Equals(other));

            data[10] ^= 1;
            data[34] ^= 1;  // a byte of the module size
            Assert.False(first == VirtualDriverClientToHost.FromByteArray(data));
        }
    }
}
