// Stand-in for the speech engine's control object (the COM server of a host program that is not
// available here). Speakers are the folders of a speaker directory and topics the folders of a
// speaker; the open speaker, options, roaming directories and compatibility modules are kept in
// memory. The engine's dialogs, training and audio input are not there: those members throw
// NotSupportedException, and DlgStatusGet says so.
namespace DNSTools
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    public class ZalmeroEngineControlClass : ZalmeroEngineControl
    {
        private readonly Dictionary<ZalmeroEngineOptionConstants, object> _options = new Dictionary<ZalmeroEngineOptionConstants, object>();
        private readonly Dictionary<ZalmeroRoamingUserOptionConstants, object> _roamingOptions = new Dictionary<ZalmeroRoamingUserOptionConstants, object>();
        private readonly Dictionary<string, List<ZalmeroDictationSourceConstants>> _sources = new Dictionary<string, List<ZalmeroDictationSourceConstants>>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<ZalmeroCompatibilityModuleConstants> _modules = new HashSet<ZalmeroCompatibilityModuleConstants>();
        private readonly ZalmeroNetworkDirectoriesClass _networkDirectories = new ZalmeroNetworkDirectoriesClass();
        private bool _registered;
        private bool _modulesLoaded;

        public ZalmeroEngineControlClass()
        {
            Speaker = string.Empty;
            Topic = string.Empty;
            SpeakerDirectory = DefaultSpeakerDirectory;
        }

        public string DefaultSpeakerDirectory
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zalmero", "Users"); }
        }

        public string SpeakerDirectory { get; set; }

        public string Speaker { get; set; }

        public string Topic { get; set; }

        public ZalmeroDictationSourceConstants DictationSource { get; set; }

        public ZalmeroRecognitionModeConstants RecognitionMode { get; set; }

        public bool EngineRunning
        {
            get { return _registered; }
        }

        public bool IsBusy
        {
            get { return false; }
        }

        public void Register(object Flags)
        {
            _registered = true;
        }

        public void UnRegister(bool LockServer)
        {
            _registered = false;
        }

        public ZalmeroStrings Speakers
        {
            get { return get_SpeakersInDirectory(SpeakerDirectory); }
        }

        public ZalmeroStrings get_SpeakersInDirectory(string SpeakerDirectoryPath)
        {
            return Folders(SpeakerDirectoryPath);
        }

        /// <summary>
        /// The topics of the speaker at the given path (or of that name in SpeakerDirectory).
        /// </summary>
        public ZalmeroStrings this[string Speaker]
        {
            get { return Folders(SpeakerPath(Speaker)); }
        }

        public void SpeakerCreate(string SpeakerName, object SpeakerBasedOn)
        {
            Directory.CreateDirectory(SpeakerPath(SpeakerName));
        }

        public void SpeakerCreateWithDictationSource(string SpeakerName, ZalmeroDictationSourceConstants DictationSource, string TopicBasedOn)
        {
            SpeakerCreate(SpeakerName, null);
            DictationSourceCreate(DictationSource, SpeakerName);
        }

        public void DictationSourceCreate(ZalmeroDictationSourceConstants DictationSource, object Speaker)
        {
            string path = SpeakerPath(Speaker as string ?? this.Speaker);
            if (!_sources.ContainsKey(path))
            {
                _sources[path] = new List<ZalmeroDictationSourceConstants>();
            }
            _sources[path].Add(DictationSource);
        }

        public IZalmeroDictationSourceConstantsCollection get_DictationSources(string Speaker)
        {
            List<ZalmeroDictationSourceConstants> sources;
            _sources.TryGetValue(SpeakerPath(Speaker), out sources);
            return new ZalmeroDictationSourcesClass(sources ?? new List<ZalmeroDictationSourceConstants>());
        }

        public string DictationSourceNameGet(ZalmeroDictationSourceConstants DictationSource)
        {
            return DictationSource.ToString();
        }

        public void SpeakerDelete(string SpeakerName)
        {
            Directory.Delete(SpeakerPath(SpeakerName), true);
        }

        public void TopicCreate(string Speaker, string Topic, string TopicBasedOn)
        {
            Directory.CreateDirectory(Path.Combine(SpeakerPath(Speaker), Topic));
        }

        public void TopicDelete(string Speaker, string Topic)
        {
            Directory.Delete(Path.Combine(SpeakerPath(Speaker), Topic), true);
        }

        public void SpeakerTopicSelect(string Speaker, string Topic)
        {
            SpeakerTopicDictationSourceSelect(Speaker, Topic, DictationSource);
        }

        /// <summary>
        /// Opens the speaker: it must be a folder, as the engine refuses an unknown speaker.
        /// </summary>
        public void SpeakerTopicDictationSourceSelect(string Speaker, string Topic, ZalmeroDictationSourceConstants DictationSource)
        {
            if (!Directory.Exists(SpeakerPath(Speaker)))
            {
                throw new DirectoryNotFoundException("Speaker not found: " + Speaker);
            }
            this.Speaker = Speaker;
            this.Topic = Topic;
            this.DictationSource = DictationSource;
        }

        public void SpeakerSave()
        {
        }

        public void SpeakerClose()
        {
            Speaker = string.Empty;
            Topic = string.Empty;
        }

        public bool SpeakerModified
        {
            get { return false; }
        }

        public bool get_SpeakerDictationSourceTrained(object Speaker, object DictationSource)
        {
            return Directory.Exists(SpeakerPath(Speaker as string ?? this.Speaker));
        }

        public void GetEngineVersion(ref short MajorNum, ref short MinorNum, ref short BuildNum)
        {
            MajorNum = 1;
            MinorNum = 0;
            BuildNum = 0;
        }

        /// <summary>
        /// Speakers are saved by this stand-in, so they carry its version.
        /// </summary>
        public void SpeakerGetVersion(string Speaker, ref short MajorNum, ref short MinorNum, ref short BuildNum, ref short EngineClass)
        {
            GetEngineVersion(ref MajorNum, ref MinorNum, ref BuildNum);
        }

        public object get_Option(ZalmeroEngineOptionConstants Option)
        {
            object value;
            _options.TryGetValue(Option, out value);
            return value;
        }

        public void set_Option(ZalmeroEngineOptionConstants Option, object Value)
        {
            _options[Option] = Value;
        }

        public object get_RoamingUserOption(ZalmeroRoamingUserOptionConstants Option)
        {
            object value;
            _roamingOptions.TryGetValue(Option, out value);
            return value;
        }

        public void set_RoamingUserOption(ZalmeroRoamingUserOptionConstants Option, object Value)
        {
            _roamingOptions[Option] = Value;
        }

        public IZalmeroNetworkDirectories RoamingUserNetworkDirectories
        {
            get { return _networkDirectories; }
        }

        public bool get_SpeakerIsRoamingUserCache(object Speaker)
        {
            return false;
        }

        public bool get_CompatibilityModule(ZalmeroCompatibilityModuleConstants eModule, int hWndApp)
        {
            return _modules.Contains(eModule);
        }

        public void set_CompatibilityModule(ZalmeroCompatibilityModuleConstants eModule, int hWndApp, bool Enable)
        {
            if (Enable)
            {
                _modules.Add(eModule);
            }
            else
            {
                _modules.Remove(eModule);
            }
        }

        public void LoadCompatibilityModules()
        {
            _modulesLoaded = true;
        }

        public void UnloadCompatibilityModules()
        {
            _modulesLoaded = false;
        }

        public string MyCommandsActiveState
        {
            get { return (_modulesLoaded && _modules.Contains(ZalmeroCompatibilityModuleConstants.dgncompmoduleMyCommands)).ToString(); }
        }

        public ZalmeroDlgStatusConstants DlgStatusGet(ZalmeroDialogConstants Dialog)
        {
            return ZalmeroDlgStatusConstants.dgndlgstatusNotSupported;
        }

        public void DlgShow(ZalmeroDialogConstants Dialog, int hWndParent, object Data, object Flags)
        {
            throw new NotSupportedException("The speech engine stand-in has no dialogs.");
        }

        public ZalmeroLanguageConstants get_SpeakerLanguage(string Speaker)
        {
            throw new NotSupportedException("The speech engine stand-in keeps no speaker language.");
        }

        public bool get_SpeakerTrained(object Reserved)
        {
            return Speaker.Length > 0;
        }

        public bool AudioSetupComplete
        {
            get { return false; }
        }

        public bool SpeakerCalibrated
        {
            get { return false; }
        }

        public bool SpeakerLMECompleted
        {
            get { return false; }
        }

        public void AudioSourceEnable(int Channels, int SamplesPerSecond, int BitsPerSample)
        {
            throw new NotSupportedException("The speech engine stand-in takes no audio.");
        }

        public void AudioSourceDisable()
        {
        }

        public void AudioSourcePushData(ref byte Buffer, uint BufferSize, bool EndOfData)
        {
            throw new NotSupportedException("The speech engine stand-in takes no audio.");
        }

        private string SpeakerPath(string speaker)
        {
            return Path.Combine(SpeakerDirectory, speaker);
        }

        private static ZalmeroStrings Folders(string path)
        {
            IEnumerable<string> names = Directory.Exists(path) ? Directory.GetDirectories(path).Select(Path.GetFileName).OrderBy(n => n) : Enumerable.Empty<string>();
            return new ZalmeroStringsClass(names);
        }
    }
}
