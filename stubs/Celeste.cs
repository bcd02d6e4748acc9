// Stand-in for the game Celeste: only what the mod calls.

namespace Celeste;

public class EntityData {
    public Vector2 Position;
    public int Width, Height;
    public Dictionary<string, object> Values = new();
    public string Attr(string key) => Convert.ToString(Values.GetValueOrDefault(key));
    public int Int(string key) => Convert.ToInt32(Values.GetValueOrDefault(key));
}

public static class GFX {
    public static SpriteBank SpriteBank;
}

public static class Audio {
    public static List<string> Played = new();
    /// <summary>
    /// This Audio.Play only records the path and returns null, whereas the game plays the FMOD
    /// event and returns its instance.
    /// </summary>
    public static FMOD.Studio.EventInstance Play(string path, Vector2 position = default) {
        Played.Add(path);
        return null;
    }
}

public class Session {
    public HashSet<string> Flags = new();
    public void SetFlag(string flag) => Flags.Add(flag);
}

public class DisplacementRenderer {
    public Vector2 Burst;
    public void AddBurst(Vector2 position, float duration, float radiusFrom, float radiusTo, float alpha) => Burst = position;
}

public class Level : Scene {
    public Session Session = new();
    public DisplacementRenderer Displacement = new();
    public Vector2 ShakeDirection;
    /// <summary>
    /// This DirectionalShake only stores the direction, where the game also shakes the camera.
    /// </summary>
    public void DirectionalShake(Vector2 direction, float time) => ShakeDirection = direction;
}

public class Actor(Vector2 position) : Entity(position);

public class Solid(Vector2 position, float width, float height, bool safe) : Entity(position, width, height) {
    public bool Safe = safe;
}

public class Trigger(EntityData data, Vector2 offset) : Entity(data.Position + offset, data.Width, data.Height);

public class PlayerCollider(Action<Player> onCollide) : Component {
    public Action<Player> OnCollide = onCollide;
}

public class Player(Vector2 position) : Actor(position) {
    public Vector2 Speed;
    public Vector2 ExplodeLaunch(Vector2 from) {
        var direction = Position == from ? Vector2.Zero : Vector2.Normalize(Position - from);
        Speed = direction * 280f;
        return direction;
    }

    // touches what its position lies in, then moves
    public override void Update() {
        foreach (var entity in Scene.Entities.ToArray())
            if (entity.Collider?.Collide(Position - entity.Position) == true)
                foreach (var collider in entity.Components.OfType<PlayerCollider>())
                    collider.OnCollide(this);
        Position += Speed * Engine.DeltaTime;
    }
}
