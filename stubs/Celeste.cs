// Stand-in for the game Celeste, its engine, FMOD and the Everest mod loader: only what the mod calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Monocle;

namespace FMOD.Studio {
    public class EventInstance;
}

namespace Celeste.Mod {
    public enum LogLevel { Verbose, Info }

    public static class Logger {
        public static readonly Dictionary<string, LogLevel> Levels = new();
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

namespace Monocle {
    public static class Engine {
        public static float DeltaTime = 1 / 60f;
    }

    public class Component;

    // a collider is centred on its entity's position
    public abstract class Collider {
        public abstract bool Collide(Vector2 at, Vector2 point);
    }

    public class Circle(float radius) : Collider {
        public override bool Collide(Vector2 at, Vector2 point) => Vector2.Distance(at, point) <= radius;
    }

    public class ColliderList(params Collider[] colliders) : Collider {
        public override bool Collide(Vector2 at, Vector2 point) => colliders.Any(c => c.Collide(at, point));
    }

    public class Sprite(XElement xml) : Component {
        public string CurrentAnimationID = "";
        public void Play(string id) {
            if (!xml.Elements().Any(a => (string) a.Attribute("id") == id))
                throw new ArgumentException("No animation defined for ID: " + id);
            CurrentAnimationID = id;
        }
    }

    // reads a sprites XML file: a sprite an element, its animations children with an id
    public class SpriteBank(string xmlPath) {
        private readonly XElement sprites = XDocument.Load(xmlPath).Root;
        public Sprite Create(string id) => new Sprite(sprites.Element(id) ?? throw new ArgumentException("No sprite " + id));
    }

    public class Scene {
        public readonly List<Entity> Entities = new();
        public void Add(Entity entity) {
            entity.Scene = this;
            Entities.Add(entity);
        }

        // one frame, Engine.DeltaTime long
        public void Update() {
            foreach (var entity in Entities.ToArray())
                entity.Update();
        }
    }

    public class Entity(Vector2 position, float width = 0, float height = 0) {
        public Vector2 Position = position;
        public float Width = width, Height = height;
        public Collider Collider;
        public Scene Scene;
        public readonly List<Component> Components = new();
        public Vector2 Center => Position;
        public void Add(Component component) => Components.Add(component);
        public T SceneAs<T>() where T : Scene => Scene as T;
        public virtual void Update() { }
    }
}

namespace Celeste {
    public class EntityData {
        public Vector2 Position;
        public int Width, Height;
        public Dictionary<string, object> Values = new();
        public string Attr(string key) => Values.TryGetValue(key, out var value) ? value.ToString() : "";
        public int Int(string key) => Values.TryGetValue(key, out var value) ? Convert.ToInt32(value) : 0;
    }

    public static class GFX {
        public static SpriteBank SpriteBank;
    }

    // no sound bank here
    public static class Audio {
        public static readonly List<string> Played = new();
        public static FMOD.Studio.EventInstance Play(string path, Vector2 position = default) {
            Played.Add(path);
            return null;
        }
    }

    public class Session {
        public readonly HashSet<string> Flags = new();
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
            var direction = Position - from;
            if (direction != Vector2.Zero)
                direction.Normalize();
            Speed = direction * 280f;
            return direction;
        }

        // touches each entity whose collider holds its position, then moves
        public override void Update() {
            foreach (var entity in Scene.Entities.ToArray())
                if (entity.Collider?.Collide(entity.Position, Position) == true)
                    foreach (var collider in entity.Components.OfType<PlayerCollider>())
                        collider.OnCollide(this);
            Position += Speed * Engine.DeltaTime;
        }
    }
}
