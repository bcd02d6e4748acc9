/*
 * A hittable disco ball placed from map data. Touching it launches the player away, shakes the
 * screen and counts hits up to a configured limit. Each counted hit changes the animation, plays a
 * sound and, for the first three hits, sets the matching session flag. A cooldown timer, counted
 * down in Update and checked in OnPlayer, keeps one touch from counting repeatedly.
 */
using Celeste.Mod.Entities;
using FMOD.Studio;
using Microsoft.Xna.Framework;
using Monocle;

namespace Celeste.Mod.DiscoHelper.Entities;

[CustomEntity("DiscoHelper/DiscoBall")]
public class DiscoBall : Entity
{

    public int numberOfHits;

    /// <summary>
    /// Hits counted so far; it never exceeds numberOfHits, so touches past the limit set no flags.
    /// </summary>
    private int counter;

    private bool boom = false;

    public string Flag1;

    public string Flag2;

    public string Flag3;

    /// <summary>
    /// This starts at the same 0.6-second cooldown used after a hit, so the ball ignores the player
    /// for its first 0.6 seconds.
    /// </summary>
    private float respawnTime = .6f;

    private Sprite discoSprite;
    public DiscoBall(EntityData data, Vector2 offset)
        : base(data.Position + offset)
    {
        discoSprite = GFX.SpriteBank.Create("DiscoBall");
        Add(discoSprite);
        discoSprite.Play("idle");
            
            // A circle of radius 32 around the entity position is the area the player must touch.
            Collider = new ColliderList(new Collider[]
            {
                new Circle(32),
            });
            Add(new PlayerCollider(OnPlayer));
            Flag1 = data.Attr("Flag1");
            Flag2 = data.Attr("Flag2");
            Flag3 = data.Attr("Flag3");
            numberOfHits = data.Int("numberOfHits");
            counter = 0;
        }
        
        
    public override void Update()
    {
        base.Update();
        if (respawnTime > 0)
        {
            respawnTime -= Engine.DeltaTime;
        }
    }
    
    public void OnPlayer(Player player)
    {
        
        //when player hits disco ball...
        if (respawnTime <= 0)
            {
                // set respawnTime to prevent hitting again right away
                respawnTime = 0.6f;

                // make player bounce
                Vector2 direction = player.ExplodeLaunch(Position);

                // screenshake
                SceneAs<Level>().DirectionalShake(direction, 0.15f);

                // disco ball wobble
                SceneAs<Level>().Displacement.AddBurst(Center, 0.3f, 8f, 32f, 0.8f);

                // With numberOfHits 2, the first hit plays "hit" and sets Flag1, the second plays
                // "lit" and sets Flag2, and Flag3 is never set; a limit of zero or less goes
                // straight to the else branch.
                if (counter < numberOfHits) { 
                    counter += 1;
                    if (counter == numberOfHits) {
                        discoSprite.Play("lit");
                        Audio.Play("event:/DiscoHelper/DiscoBallHitFinal", this.Position);
                    }
                    else
                    {
                        discoSprite.Play("hit");
                        Audio.Play("event:/DiscoHelper/DiscoBallHit", this.Position);
                    }
                    switch (counter) {
                        case 1:
                            SceneAs<Level>().Session.SetFlag(Flag1);
                            break;
                        case 2:
                            SceneAs<Level>().Session.SetFlag(Flag2);
                            break;
                        case 3:
                            SceneAs<Level>().Session.SetFlag(Flag3);
                            break;
                        default:
                            break;
                    }
                }
                
                else 
                {
                    // Touches after the limit only replay the final sound, with no animation or
                    // flag change.
                    Audio.Play("event:/DiscoHelper/DiscoBallHitFinal");
                }
            }
    }

    void Trigger()
    {
        if (!boom){
            boom = true;
        }
            
    }

   
}
