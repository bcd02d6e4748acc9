// Does the mod loader's part, then sends a player into the disco ball. Run from the mod's folder.
using System.Reflection;
using Celeste.Mod;
using Celeste.Mod.Entities;

/// <summary>
/// Static fields hold the state that Load, Start, Touch and Main share, so Load must run before
/// Start, and Start before Touch.
/// </summary>
public static class Program {
    static Assembly mod;
    public static Level Level;
    public static Entity Ball;
    public static Player Player;

    /// <summary>
    /// Sets the sprite bank first so entities built later can create sprites. It then creates the
    /// assembly's only EverestModule subclass and gives it settings, session and save data of its
    /// declared types before calling its Load, so Load can already read them.
    /// </summary>
    public static EverestModule Load(Assembly assembly, string folder) {
        mod = assembly;
        GFX.SpriteBank = new SpriteBank(Path.Combine(folder, "Graphics/Sprites.xml"));
        // Activator.CreateInstance(type) needs a public parameterless constructor.
        T Make<T>(Type type) => (T) Activator.CreateInstance(type);
        // Single throws if the assembly has no EverestModule subclass or more than one.
        var module = Make<EverestModule>(mod.GetTypes().Single(t => t.IsSubclassOf(typeof(EverestModule))));
        module._Settings = Make<EverestModuleSettings>(module.SettingsType);
        module._Session = Make<EverestModuleSession>(module.SessionType);
        module._SaveData = Make<EverestModuleSaveData>(module.SaveDataType);
        module.Load();
        return module;
    }

    // creates the class whose CustomEntity ID matches
    static Entity Place(string id, EntityData data) {
        // Types without the attribute give null here, and the == true comparison counts them as no
        // match; Single throws when no type or several types list the id.
        var type = mod.GetTypes().Single(t => t.GetCustomAttribute<CustomEntityAttribute>()?.IDs.Contains(id) == true);
        // The offset is zero, so the entity's position comes from data.Position alone.
        var entity = (Entity) Activator.CreateInstance(type, data, Vector2.Zero);
        Level.Add(entity);
        Console.WriteLine($"placed {id} at {entity.Position}, {entity.Width}x{entity.Height}");
        return entity;
    }

    // a map: a disco ball (arguments: numberOfHits Flag1 Flag2 Flag3), the sample entities and a player
    public static int Start(params string[] args) {
        // Missing arguments are filled from the defaults: ("5") skips one default and becomes
        // ("5", "disco1", "disco2", "disco3"), while a fifth argument or more is kept.
        args = args.Concat(new[] { "3", "disco1", "disco2", "disco3" }.Skip(args.Length)).ToArray();
        // A new Level drops earlier entities and flags, but Audio.Played is not cleared.
        Level = new Level();
        Ball = Place("DiscoHelper/DiscoBall", new EntityData { Position = new(100, 100), Values = {
            ["numberOfHits"] = args[0], ["Flag1"] = args[1], ["Flag2"] = args[2], ["Flag3"] = args[3] } });
        foreach (var name in new[] { "Actor", "Solid", "Trigger" })
            Place("DiscoHelper/Sample" + name, new EntityData { Position = new(200, 100), Width = 16, Height = 8 });
        Level.Add(Player = new Player(Vector2.Zero));
        // int.Parse throws when the first argument is not a number.
        return int.Parse(args[0]);
    }

    // some frames, then one with the player just left of the ball
    public static void Touch(int frames = 40) {
        for (int i = 0; i < frames; i++)
            Level.Update();
        // Forty frames at 1/60 s let about 0.67 s pass before the touch.
        Player.Position = Ball.Position - new Vector2(16, 0);
        Level.Update();
    }

    public static void Main(string[] args) {
        // The DLL path is the text between the first and second colon of the first line containing
        // "DLL:".
        var dll = File.ReadLines("everest.yaml").First(l => l.Contains("DLL:")).Split(':')[1].Trim();
        var module = Load(Assembly.LoadFrom(Path.GetFullPath(dll)), ".");
        int numberOfHits = Start(args);
        var sprite = Ball.Components.OfType<Sprite>().Single();
        // Touches run two more times than the hit count, and a negative count counts as zero, so 3
        // gives 5 touches.
        for (int touch = 1; touch <= Math.Max(numberOfHits, 0) + 2; touch++) {
            Touch();
            // Last throws if no sound was played yet, and a zero Speed normalizes to NaN.
            Console.WriteLine($"touch {touch}: animation {sprite.CurrentAnimationID}, sound {Audio.Played.Last()}, " +
                $"launch {Vector2.Normalize(Player.Speed)}, shake {Level.ShakeDirection}, flags [{string.Join(", ", Level.Session.Flags)}]");
        }
        module.Unload();
    }
}
