/*
 * Tests copying songs to a player volume that the tests create under the data folder. Plug makes
 * the volume directory with a marker file named player and an optional capacity file, and Copied
 * counts the files that have landed in its Music folder. Each test plugs a volume, waits with
 * Until for a message or a file count, then checks the copies, the status text and the settings.
 * In the first test the declined volume is deleted and messages are pumped before the volume is
 * plugged again.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AriaGUI.Tests
{
    public class DirectSyncTests : AppTest
    {
        private string Plug(string capacity)
        {
            string volume = Path.Combine(Data, "volumes", "player");
            Directory.CreateDirectory(volume);
            File.WriteAllText(Path.Combine(volume, "player"), "");
            // Without a capacity file no limit is written; with "25" the second test ends after
            // two of its three songs with the device-full message.
            if (capacity != null)
                File.WriteAllText(Path.Combine(volume, "capacity"), capacity);
            return volume;
        }

        private int Copied(string volume)
        {
            string music = Path.Combine(volume, "Music");
            // Returns 0 instead of throwing while nothing has been copied, since Music only exists
            // after the first copy.
            return Directory.Exists(music) ? Directory.GetFiles(music).Length : 0;
        }

        [Fact]
        public void APluggedPlayerIsAskedAboutAndGetsTheSongs()
        {
            SetUp(3);
            Reply = f => DialogResult.Cancel;
            string volume = Plug(null);
            Until(() => Saw("miroVia Direct Sync: Direct Sync copies music"), "the question");
            // Pumping after the question shows that a Cancel reply copies nothing at all, not just
            // that the copy has yet to start.
            Pump(500);
            Assert.Equal(0, Copied(volume));
            Directory.Delete(volume, true);
            Pump(1000);

            Reply = f => DialogResult.OK;
            volume = Plug(null);
            Until(() => Saw("Sync complete."), "the end of the copy");
            Assert.True(Saw("Sync in progress."));
            Assert.Equal(3, Copied(volume));
            Assert.Equal("Direct Sync: 3 of 3 songs", Get<ToolStripTextBox>(Setup, "TxtSyncStatus").Text);
            Assert.False(CSettings.DontAskSync);
        }

        [Fact]
        public void AFullPlayerStopsTheCopyAndDontAskCopiesAtOnce()
        {
            SetUp(3);
            CSettings.DontAskSync = true;
            string volume = Plug("25");
            Until(() => Saw("Sync Stopped - device full."), "the full player");
            // With DontAskSync set, the copy starts without the question ever being shown.
            Assert.False(Saw("miroVia Direct Sync:"));
            Assert.Equal(2, Copied(volume));
            Assert.Equal(NOTIFYICON_STATE.ENABLED, CSettings.IconState);
        }

        [Fact]
        public void UnpluggingThePlayerInterruptsTheCopy()
        {
            SetUp(10);
            string volume = Plug(null);
            // Ten songs leave time to unplug after the first file arrives and before the copy
            // would end.
            Until(() => Copied(volume) > 0, "the copy");
            Directory.Delete(volume, true);
            Until(() => Saw("Sync interrupted."), "the interruption");
            Assert.False(Saw("Sync complete."));
        }
    }
}
