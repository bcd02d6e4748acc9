// Stand-in for the game's engine: only what the mod calls.
using System.Xml.Linq;

namespace Monocle;

public static class Engine {
    /// <summary>
    /// DeltaTime is fixed at 1/60 s here, where Monocle sets it every frame from the elapsed time.
    /// </summary>
    public static float DeltaTime = 1 / 60f;
}

public class Component;

// whether a point, relative to the entity, lies inside
public class Collider(Func<Vector2, bool> holds) {
    public bool Collide(Vector2 point) => holds(point);
}

public class Circle(float radius) : Collider(point => point.Length() <= radius);

public class ColliderList(params Collider[] colliders) : Collider(point => colliders.Any(c => c.Collide(point)));

public class Sprite(XElement xml) : Component {
    public string CurrentAnimationID = "";
    public void Play(string id) {
        if (xml.Elements().All(a => (string) a.Attribute("id") != id))
            throw new ArgumentException(id);
        CurrentAnimationID = id;
    }
}

public class SpriteBank(string xmlPath) {
    private readonly XElement sprites = XDocument.Load(xmlPath).Root;
    public Sprite Create(string id) => new Sprite(sprites.Element(id) ?? throw new ArgumentException(id));
}

public class Scene {
    public List<Entity> Entities = new();
    /// <summary>
    /// This Add puts the entity in the list at once, where Monocle's Scene.Add queues it until the
    /// next update.
    /// </summary>
    public void Add(Entity entity) {
        entity.Scene = this;
        Entities.Add(entity);
    }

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
    public List<Component> Components = new();
    public Vector2 Center => Position;
    public void Add(Component component) => Components.Add(component);
    public T SceneAs<T>() where T : Scene => Scene as T;
    public virtual void Update() { }
}
