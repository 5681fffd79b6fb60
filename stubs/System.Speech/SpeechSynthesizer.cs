// Stand-in for the operating system's speech engine (System.Speech.Synthesis). Mono has no
// System.Speech and the NuGet package runs on Windows only. It offers only what Sprache calls:
// the list of installed voices, which is empty because this machine has no voices.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;

namespace System.Speech.Synthesis
{
    public class SpeechSynthesizer
    {
        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices()
        {
            return new ReadOnlyCollection<InstalledVoice>(new List<InstalledVoice>());
        }
    }

    public class InstalledVoice
    {
        public VoiceInfo VoiceInfo { get; }
    }

    public class VoiceInfo
    {
        public CultureInfo Culture { get; }
    }
}
