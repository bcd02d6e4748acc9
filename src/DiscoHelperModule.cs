using System;
using Celeste;
using Celeste.Mod;
using FMOD.Studio;

namespace Celeste.Mod.DiscoHelper {
    public class DiscoHelperModule: EverestModule {
        public static DiscoHelperModule Instance { get; private set; }

        public override Type SettingsType => typeof(DiscoHelperModuleSettings);
        public static DiscoHelperModuleSettings Settings => (DiscoHelperModuleSettings) Instance._Settings;

        public override Type SessionType => typeof(DiscoHelperModuleSession);
        public static DiscoHelperModuleSession Session => (DiscoHelperModuleSession) Instance._Session;

        public override Type SaveDataType => typeof(DiscoHelperModuleSaveData);
        public static DiscoHelperModuleSaveData SaveData => (DiscoHelperModuleSaveData) Instance._SaveData;

        public DiscoHelperModule() {
            Instance = this;
#if DEBUG
            // debug builds use verbose logging
            Logger.SetLogLevel(nameof(DiscoHelperModule), LogLevel.Verbose);
#else
            // release builds use info logging to reduce spam in log files
            Logger.SetLogLevel(nameof(DiscoHelperModule), LogLevel.Info);
#endif
        }

        public override void Load() {
        }

        public override void Unload() {
        }
    }

    public class DiscoHelperModuleSettings : EverestModuleSettings {
    }

    public class DiscoHelperModuleSession : EverestModuleSession {
    }

    public class DiscoHelperModuleSaveData : EverestModuleSaveData {
    }
}
