/*
 * Registers a map trigger that builds a Trigger from its map data and adds no behaviour.
 */
using Microsoft.Xna.Framework;
using Celeste.Mod.Entities;

namespace Celeste.Mod.DiscoHelper.Triggers {
    [CustomEntity("DiscoHelper/SampleTrigger")]
    public class SampleTrigger: Trigger {
        public SampleTrigger(EntityData data, Vector2 offset) : base(data, offset) {
        }
    }
}
