using Celeste.Mod;
using Celeste.Mod.DiscoHelper;
using Xunit;

public class DiscoHelperTests {
    const string Hit = "event:/DiscoHelper/DiscoBallHit", Final = Hit + "Final";
    readonly EverestModule module = Program.Load(typeof(DiscoHelperModule).Assembly, Path.GetFullPath("../../../..", AppContext.BaseDirectory));

    [Fact]
    public void ModuleLoadsAsTheLoaderCreatesIt() {
        Assert.Equal(new object[] { module, module._Settings, module._Session, module._SaveData },
            new object[] { DiscoHelperModule.Instance, DiscoHelperModule.Settings, DiscoHelperModule.Session, DiscoHelperModule.SaveData });
        Assert.Equal(
#if DEBUG
            LogLevel.Verbose,
#else
            LogLevel.Info,
#endif
            Logger.Levels["DiscoHelperModule"]);
    }

    [Fact]
    public void DiscoBallCountsHitsSetsFlagsAndLightsUp() {
        Audio.Played.Clear();
        Program.Start("3", "a", "b", "c");
        // a touch in the first 0.6 s, or within 0.6 s of a hit, is ignored
        foreach (var (frames, animation, flags) in new[] { (0, "idle", ""), (40, "hit", "a"), (0, "hit", "a"), (40, "hit", "ab"), (40, "lit", "abc"), (40, "lit", "abc") }) {
            Program.Touch(frames);
            Assert.Equal((animation, flags), (Program.Ball.Components.OfType<Sprite>().Single().CurrentAnimationID, string.Concat(Program.Level.Session.Flags)));
        }
        Assert.Equal(-1, Program.Level.ShakeDirection.X);

        Program.Start("0");
        Program.Touch();
        Assert.Empty(Program.Level.Session.Flags);
        Assert.Equal(new[] { Hit, Hit, Final, Final, Final }, Audio.Played);
    }

    [Fact]
    public void SampleEntitiesArePlacedByTheirIds() {
        Program.Start();
        Assert.Equal("DiscoBall 0x0, SampleActor 0x0, SampleSolid 16x8, SampleTrigger 16x8, Player 0x0",
            string.Join(", ", Program.Level.Entities.Select(e => $"{e.GetType().Name} {e.Width}x{e.Height}")));
    }
}
