/*
 * Slime is an enemy that paces left and right between its starting x and that x plus range. At
 * each bound it turns and mirrors its sprite. Every 200 updates it picks a new random speed.
 * Touching a Player puts it in the ATTACK animation and requests 5 damage, and after 20 updates in
 * ATTACK it goes back to MOVE. A Fireball or Flameball contact marks it for destruction. All
 * animation switching goes through the StatefulActor's state names.
 */
using System;
using crystalnet;
using crystalnet.Abstract;
using crystalnet.Core;
using crystalnet.Interfaces;
using System.Collections.Generic;
using ShadowOdyssey.Components;

namespace ShadowOdyssey.Elements
{
    internal class Slime : Entity
    {
        protected int Velocity;
        protected int Range;
        /// <summary>
        /// OgX is the left patrol bound; the right bound is OgX + Range.
        /// </summary>
        protected int OgX;
        protected int OgY;

        /// <summary>
        /// HitCounter counts updates spent in ATTACK and is reset when it reaches HitMax.
        /// </summary>
        protected int HitCounter;
        protected int HitMax;

        /// <summary>
        /// VelocityChangerCounter counts updates between speed re-rolls.
        /// </summary>
        protected int VelocityChangerCounter;
        protected int VelocityChangerMax;

        public Slime(int x, int y, int range, Direction direction) : base(x, y)
        {
            Velocity = 7;
            Z = 1;

            Range = range;
            OgX = x;
            OgY = y;

            HitMax = 20;

            VelocityChangerMax = 200;

            // The names pair with the actors by position, so SetCurrentState("MOVE") selects the
            // second actor.
            Actor = new StatefulActor(new IActor[] 
            {
                new AnimateActor(Resource.SlimeTextures_Idle, 5), // index 0
                new AnimateActor(Resource.SlimeTextures_Move, 2), // index 1
                new AnimateActor(Resource.SlimeTextures_Attack, 5), // index 2
                new AnimateActor(Resource.SlimeTextures_Die, 5), // index 3
                new AnimateActor(Resource.SlimeTextures_Hurt, 3), // index 4
            },
            new string[] { "IDLE", "MOVE", "ATTACK", "DIE", "HURT" });

            Face = direction;
            ((StatefulActor)Actor).SetCurrentState("MOVE");

            SetTexture();
        }

        public override bool HandleCollision(List<BaseComponent> components)
        {
            foreach (BaseComponent component in components)
            {
                // Damage is requested on every update while the contact lasts; whether it lands is
                // decided by Player.TakeDamageIfNotHit.
                if (component is Player)
                {
                    ((StatefulActor)Actor).SetCurrentState("ATTACK");
                    ((Player)component).TakeDamageIfNotHit(5);
                }

                if (component is Fireball || component is Flameball)
                {
                    // The loop keeps going after this, so a Player in the same list is still
                    // attacked on the update the slime is marked.
                    Destroy = true;
                }
            }

            return false;
        }

        public override void Update()
        {
            base.Update();

            // The counter is not reset when ATTACK is set again, so ATTACK ends 20 counted updates
            // after it began even if contact continues. Movement below still runs during ATTACK.
            if (((StatefulActor)Actor).GetCurrentState() == "ATTACK")
            {
                HitCounter++;
                if (HitCounter >= HitMax)
                {
                    HitCounter = 0;
                    ((StatefulActor)Actor).SetCurrentState("MOVE");
                }
            }

            VelocityChangerCounter++;
            if (VelocityChangerCounter >= VelocityChangerMax)
            {
                VelocityChangerCounter = 0;
                // Random.Next(2, 11) excludes the upper bound, giving speeds from 2 to 10.
                Velocity = new Random().Next(2, 11);
            }

            // The bound check comes after the move, so the slime can overshoot by up to Velocity
            // pixels. With OgX 100 and Range 300 it turns once x drops below 100 or passes 400. A
            // Face value other than LEFT or RIGHT leaves it standing still.
            if (Face == Direction.LEFT)
            {
                Move(Direction.LEFT, Velocity);
                if (GetX() < OgX)
                {
                    Face = Direction.RIGHT;
                    FlipHorizontally();
                }

                return;
            }
            else if (Face == Direction.RIGHT)
            {
                Move(Direction.RIGHT, Velocity);
                if (GetX() > (OgX + Range))
                {
                    Face = Direction.LEFT;
                    FlipHorizontally();
                }
            }
        }
    }
}
