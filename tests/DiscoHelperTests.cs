using System;
using Celeste.Mod;
using Celeste.Mod.DiscoHelper;
using Xunit;

public class DiscoHelperTests {
    [Fact]
    public void ModuleLoadsAsTheLoaderCreatesIt() {
        var module = new DiscoHelperModule();
        module._Settings = (EverestModuleSettings) Activator.CreateInstance(module.SettingsType);
        module._Session = (EverestModuleSession) Activator.CreateInstance(module.SessionType);
        module._SaveData = (EverestModuleSaveData) Activator.CreateInstance(module.SaveDataType);
        module.Load();

        Assert.Same(module, DiscoHelperModule.Instance);
        Assert.Same(module._Settings, DiscoHelperModule.Settings);
        Assert.Same(module._Session, DiscoHelperModule.Session);
        Assert.Same(module._SaveData, DiscoHelperModule.SaveData);
#if DEBUG
        Assert.Equal(LogLevel.Verbose, Logger.Levels["DiscoHelperModule"]);
#else
        Assert.Equal(LogLevel.Info, Logger.Levels["DiscoHelperModule"]);
#endif
    }
}
