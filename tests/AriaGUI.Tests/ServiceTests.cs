/*
 * Checks how the running app reacts to changes made behind its back in the account folder given by
 * Service(EMAIL): the computer recorded in its pc file, its password, its index.txt, and the
 * service going offline. Each test changes one file or the network state and waits for the net
 * status or message that should follow.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AriaGUI.Tests
{
    public class ServiceTests : AppTest
    {
        /// <summary>
        /// Writing another computer's name signs this one out, and writing Environment.MachineName
        /// lets it back in.
        /// </summary>
        private void Pc(string pc)
        {
            File.WriteAllText(Path.Combine(Service(EMAIL), "pc"), pc);
        }

        [Fact]
        public void SignedOutByAnotherPCAndSignedInAgainWhenTheAccountComesBack()
        {
            SetUp(1);
            Pc("other-pc");
            Until(() => CSettings.NetStatus == NET_STATUS.SIGNED_OUT && Saw("signed into this account on another computer"), "the sign-out");
            Assert.True(CUtility.IsPreferencesOpen);

            // Seen is cleared so that the final check sees only messages from the automatic
            // sign-in, which shows no success balloon.
            Seen.Clear();
            Pc(Environment.MachineName);
            Until(() => CSettings.NetStatus == NET_STATUS.ONLINE, "coming back online");
            Pump(300);
            Assert.False(Saw("You have successfully signed in."));
        }

        [Fact]
        public void AChangedPasswordEndsTheLoginAndAnUnreachableServiceOnlyGoesOffline()
        {
            SetUp(1);
            Offline(true);
            Until(() => CSettings.NetStatus == NET_STATUS.OFFLINE, "offline");
            Offline(false);
            Until(() => CSettings.NetStatus == NET_STATUS.ONLINE, "online again");
            // Going offline and back shows no sign-out notice; only the changed password signs
            // out.
            Assert.False(Saw("Sign Out Notice"));

            File.WriteAllText(Path.Combine(Service(EMAIL), "password"), "changed");
            Until(() => CSettings.NetStatus == NET_STATUS.SIGNED_OUT && Saw("Your current login has expired."), "the sign-out");
        }

        [Fact]
        public void TheCoresMessageBoxShowsItsTextAndTitle()
        {
            SetUp(1);
            // Points the library at a folder that does not exist, so Sync Now makes the core
            // report it with its own title and text.
            CSettings.MyLibPaths = Path.Combine(Data, "gone");
            Click(Preferences(1), "BtnSyncNow");
            Until(() => Saw("Music folder not found: The music folder " + Path.Combine(Data, "gone") + " could not be found."), "the core's message");
        }

        [Fact]
        public void AnIndexThatCannotBeUploadedShowsTheErrorForm()
        {
            SetUp(1);
            File.Delete(Path.Combine(Service(EMAIL), "index.txt"));
            // A directory in place of index.txt makes the index upload fail, and the count stays
            // at the one song from SetUp(1) even after two more are added.
            Directory.CreateDirectory(Path.Combine(Service(EMAIL), "index.txt"));
            Songs("music", 2);
            Click(Preferences(1), "BtnSyncNow");
            Until(() => Saw("Upload error: Your song index could not be uploaded."), "the error form");
            Assert.Equal(1, Uploaded(EMAIL));
        }
    }
}
