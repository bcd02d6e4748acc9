// Stand-in for the Everest mod loader and FMOD: only what the mod calls.

namespace FMOD.Studio {
    public class EventInstance;
}

namespace Celeste.Mod {
    public enum LogLevel { Verbose, Info }

    public static class Logger {
        public static Dictionary<string, LogLevel> Levels = new();
        /// <summary>
        /// Only records the level; Everest also filters log output by it.
        /// </summary>
        public static void SetLogLevel(string tag, LogLevel level) => Levels[tag] = level;
    }

    public class EverestModuleSettings;
    public class EverestModuleSession;
    public class EverestModuleSaveData;

    public abstract class EverestModule {
        public EverestModuleSettings _Settings;
        public EverestModuleSession _Session;
        public EverestModuleSaveData _SaveData;
        public abstract Type SettingsType { get; }
        public abstract Type SessionType { get; }
        public abstract Type SaveDataType { get; }
        public abstract void Load();
        public abstract void Unload();
    }
}

namespace Celeste.Mod.Entities {
    public class CustomEntityAttribute(params string[] ids) : Attribute {
        public string[] IDs = ids;
    }
}
