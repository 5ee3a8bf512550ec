/*
 * Tests the AxTwain wrapper against a TwainControl. Before Hosting.Attach links the two, every
 * member throws InvalidActiveXStateException; after it, properties, methods and events pass
 * through to the control. xUnit builds a fresh instance per test, so each test starts with its own
 * unlinked control and wrapper. Assertions on control.Calls list method calls only, because the
 * control's properties record nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AxTwainControlXTrial;
using TwainControlXTrial;
using TwainControlXTrial.Stubs;
using Xunit;

namespace Tests
{
    public class AxTwainTests
    {
        readonly TwainControl control = new TwainControl();
        readonly AxTwain ax = new AxTwain();

        [Fact]
        public void MembersBeforeTheControlExistsNameThemselves()
        {
            AxHost.InvalidActiveXStateException get = Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.Resolution);
            AxHost.InvalidActiveXStateException set = Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.Units = TxTwainUnits.unPixels);
            AxHost.InvalidActiveXStateException call = Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.Acquire());
            // The exception's text joins the kind of access and the member's name, so a getter, a
            // setter and a method each give a distinct string.
            Assert.Equal("PropertyGet:Resolution", get.ToString());
            Assert.Equal("PropertySet:Units", set.ToString());
            Assert.Equal("Invoke:Acquire", call.ToString());
        }

        [Fact]
        public void MembersForwardToTheControl()
        {
            Hosting.Attach(ax, control);
            ax.Resolution = 150;
            ax.CtlCursor = 5;
            ax.SetImageLayout(1, 2, 3, 4);
            ax.SaveToFile("page.bmp");
            Assert.Equal(150, control.Resolution);
            Assert.Equal(5, control.Cursor);
            Assert.Equal(2, ax.DeviceCount);
            Assert.Equal("Stand-in flatbed", ax.get_DeviceName(0));
            Assert.True(ax.get_PixelTypeAllowed(TxPixelType.ptGray));
            // Resolution and CtlCursor are property writes and DeviceCount is a property read, so
            // none of them appears here; only the four method calls do, in the order they were
            // made.
            Assert.Equal(new[] { "SetImageLayout(1, 2, 3, 4)", "SaveToFile(page.bmp)", "get_DeviceName(0)", "get_PixelTypeAllowed(ptGray)" }, control.Calls);
        }

        [Fact]
        public void ControlEventsComeOutWithTheWrapperAsSender()
        {
            List<string> heard = new List<string>();
            EventHandler acquired = (s, e) => heard.Add("acquired by " + (s == ax));
            Hosting.Attach(ax, control);
            ax.OnAcquire += acquired;
            ax.OnFinish += (s, e) => heard.Add("finished by " + (s == ax));
            ax.OnCancel += (s, e) => heard.Add("cancelled by " + (s == ax));
            ax.Acquire();
            control.Raise(s => s.OnCancel());
            ax.OnAcquire -= acquired;
            ax.AcquireToFile("page.tif");
            // Acquire raises OnAcquire and then OnFinish, giving the first two entries. The direct
            // OnCancel raise gives the third. Once OnAcquire is removed, AcquireToFile is heard
            // only through OnFinish.
            Assert.Equal(new[] { "acquired by True", "finished by True", "cancelled by True", "finished by True" }, heard);
        }

        [Fact]
        public void AboutCommandReachesTheControl()
        {
            Hosting.Attach(ax, control);
            ax.ShowAboutBox();
            Assert.Equal(new[] { "AboutBox()" }, control.Calls);
        }
    }
}
