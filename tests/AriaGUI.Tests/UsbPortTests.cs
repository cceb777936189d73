/*
 * Feeds CAriaUsbPort.ParseMessages hand-built window messages, with no window or device, and
 * records which of its volume events fire.
 */
using System;
using System.Windows.Forms;
using AriaUSBLibrary;
using Xunit;

namespace AriaGUI.Tests
{
    public class UsbPortTests
    {
        [Fact]
        public void DeviceChangeArrivalAndRemovalRaiseTheirEventsAndOtherCodesNone()
        {
            CAriaUsbPort port = new CAriaUsbPort();
            // Event names are appended in order, so the final string shows both which events fired
            // and their order.
            string raised = "";
            port.OnVolumeArrived += delegate { raised += "arrived "; };
            port.OnVolumeRemoved += delegate { raised += "removed "; };

            // Of the five messages, only the first (0x8000) raises arrived and the second (0x8004)
            // raises removed; 0x0007 and 0x8003 under the same message code raise nothing, and
            // 0x8000 under code 0x0400 raises nothing either.
            port.ParseMessages(Message.Create(IntPtr.Zero, 0x0219, new IntPtr(0x8000), IntPtr.Zero));
            port.ParseMessages(Message.Create(IntPtr.Zero, 0x0219, new IntPtr(0x8004), IntPtr.Zero));
            port.ParseMessages(Message.Create(IntPtr.Zero, 0x0219, new IntPtr(0x0007), IntPtr.Zero));
            port.ParseMessages(Message.Create(IntPtr.Zero, 0x0219, new IntPtr(0x8003), IntPtr.Zero));
            port.ParseMessages(Message.Create(IntPtr.Zero, 0x0400, new IntPtr(0x8000), IntPtr.Zero));
            Assert.Equal("arrived removed ", raised);
        }
    }
}
