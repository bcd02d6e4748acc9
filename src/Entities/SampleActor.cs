/*
 * Registers a map entity that places an Actor at its map position with no added behaviour.
 */
using Microsoft.Xna.Framework;
using FMOD.Studio;
using Monocle;
using Celeste.Mod.Entities;
namespace Celeste.Mod.DiscoHelper.Entities;

[CustomEntity("DiscoHelper/SampleActor")]
public class SampleActor : Actor
{
    public SampleActor(EntityData data, Vector2 offset)
        : base(data.Position + offset)
    {
    }
}
