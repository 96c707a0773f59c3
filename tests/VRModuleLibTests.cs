/*
 * Checks that DnsVoiceCommand passes each added phrase, in order, to the engine command object it
 * wraps, and that clearing empties that object's list. The cast reads that list directly from the
 * engine's class.
 */
using DNSTools;
using VREngineLib;
using Xunit;

namespace Tests
{
    /// <summary>030_VRModuleLib: voice commands go through DnsVoiceCommand to the engine's voice command object.</summary>
    public class VRModuleLibTests
    {
        [Fact]
        public void CommandsAreAddedToTheEngineAndCleared()
        {
            ZalmeroVoiceCmd engineCommands = new ZalmeroVoiceCmd();
            var voiceCommand = new DnsVoiceCommand(engineCommands);

            voiceCommand.AddCommand("insert date");
            voiceCommand.AddCommand("next field");
            Assert.Equal(new[] { "insert date", "next field" }, ((ZalmeroVoiceCmdClass)engineCommands).Commands);

            voiceCommand.ClearCommands();
            Assert.Empty(((ZalmeroVoiceCmdClass)engineCommands).Commands);
        }
    }
}
