using System;
using System.IO;
using DSS.GUIControlLib;
using Tests.Helpers;
using VRELib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 041's speech recognition side (VRELib) over the speech engine stand-in (stubs/SpeechEngine),
    /// next to the program's engine (the shared FileOperationHost), which the main window's kit
    /// (VREditorManager) tells when the recognition manager is cleaned up.
    /// </summary>
    [Collection("FileOperation")]
    public class VRELibTests
    {
        private readonly FileOperationHost host;

        public VRELibTests(FileOperationHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// The recognition manager as the editor and the main window use it: it starts the engine,
        /// opens a speaker of the speaker directory (not one it lacks), and its clean-up closes the
        /// speaker, lets the engine go and raises the clean-up event that the main window and
        /// background recognition wait for.
        /// </summary>
        [Fact]
        public void TheRecognitionManagerOpensASpeakerAndRaisesItsCleanUpEventOnceTheEngineIsReleased()
        {
            var manager = new VRManager();
            Assert.Equal(1, manager.LoadSpeechEngine());
            string speaker = Path.Combine(manager.GetSpeakerDirectory(), "Author " + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(speaker, "General"));
            try
            {
                Assert.Equal(0, manager.InitializeSpeechEngine(Path.GetFileName(speaker) + "X", "General", 0));
                Assert.Equal(1, manager.InitializeSpeechEngine(Path.GetFileName(speaker), "General", 0));
                manager.OldDnsProfileName = Path.GetFileName(speaker);
                manager.OldDnsVocabulary = "General";
                Assert.True(manager.ValidatePreviousUserProperties(Path.GetFileName(speaker), "General", 0));

                bool released = false;
                manager.DNSCleanUpFinishedEvent += (sender, e) => released = !((VRManager)sender).ValidatePreviousUserProperties(Path.GetFileName(speaker), "General", 0);
                int finished = 0;
                manager.DNSCleanUpFinishedEvent += (sender, e) => finished++;
                VREditorManager.VRManager = manager;
                VREditorManager.SubscribeToCleanUpEventForBackgrondVR();
                this.host.Invoke(() => { manager.CleanUp(); return 0; });
                Assert.Equal(1, finished);
                Assert.True(released);
                Assert.False(manager.OpenSpeaker());
            }
            finally
            {
                VREditorManager.VRManager = null;
                Directory.Delete(speaker, true);
            }
        }
    }
}
