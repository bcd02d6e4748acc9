/*
 * Registers a map entity that places a Solid at its position, sized by the map's width and height.
 */
using Microsoft.Xna.Framework;
using FMOD.Studio;
using Monocle;
using Celeste.Mod.Entities;
namespace Celeste.Mod.DiscoHelper.Entities;

[CustomEntity("DiscoHelper/SampleSolid")]
public class SampleSolid : Solid
{
    public SampleSolid(EntityData data, Vector2 offset)
        : base(data.Position + offset, data.Width, data.Height, true)
    {
    }
}
