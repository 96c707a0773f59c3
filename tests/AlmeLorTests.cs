/*
 * Checks that the simulated driver, which must be polled, reports a FuncA press from a
 * DS_7000-class device, then a run of empty events, then that button's release.
 */
using AlmeLor;
using AlmeLor.Button;
using AlmeLor.Device;
using AlmeLor.Dummy;
using Xunit;

namespace Tests
{
    /// <summary>051_AlmeLor: the simulated driver drives the device-event path.</summary>
    public class AlmeLorTests
    {
        [Fact]
        public void DummyDriverPressesAndReleasesFuncAWithSilenceBetween()
        {
            IDriverCommunication driver = new DummyDriverCommunication();
            Assert.True(driver.RequiresPolling);
            Assert.True(driver.CheckAlive());

            // The first read is the press: value 1 marks the button down, and the helpers map its
            // button and device class to the codes asserted next.
            Assert.True(driver.ReadEventcode(out DeviceEvent press));
            Assert.Equal(DeviceEventType.ButtonEvent, press.type);
            Assert.Equal(Button.FuncA, press.buttonEventCode);
            Assert.Equal(1u, press.buttonEventValue);
            Assert.Equal(DeviceClass.DS_7000, press.deviceClass);
            Assert.Equal(0x0400u + 518, ButtonHelper.GetWindowMessageCode(press.buttonEventCode.Value));
            Assert.Equal(0x024Fu, DeviceClassHelper.GetUsbProductID(press.deviceClass));
            Assert.Equal(3u, DeviceClassHelper.GetDeviceTypeId(press.deviceClass));

            int silent = 0;
            DeviceEvent release;
            // Reads on while events have no type; the loop stops at the first typed event, checked
            // below as the release, or when a read fails.
            while (driver.ReadEventcode(out release) && release.type == DeviceEventType.None)
            {
                silent++;
            }
            Assert.InRange(silent, 20, 39);
            Assert.Equal(Button.FuncA, release.buttonEventCode);
            Assert.Equal(0u, release.buttonEventValue);
        }
    }
}
