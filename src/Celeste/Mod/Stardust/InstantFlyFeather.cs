/*
 * Makes a feather variant that skips the usual star-fly transformation and flies under its own
 * timing rules. It does this by hooking the feather pickup and the player's star-fly begin,
 * coroutine, update and collision methods. The pickup hook records in one static flag whether the
 * last feather touched was this variant, and every other hook reads that flag to either defer to
 * the base method or run its own logic. The flag is shared by all players and ignores the player
 * argument. OnLoad must run before any of this takes effect, and OnUnload removes the same six
 * hooks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Celeste.Mod.Entities;
using Monocle;
using static On.Celeste.Player;

namespace Celeste.Mod.Stardust {
    [Tracked(false)]
    [CustomEntity("InstantFlyFeather")]
    public class InstantFlyFeather : FlyFeather {
        /// <summary>
        /// Read from the map data; when false, a fresh pickup by a player not already flying clears
        /// the player's last fly direction.
        /// </summary>
        private bool oldBehaviour;
        /// <summary>
        /// Written on every feather pickup hook call and left unchanged after a flight ends, until
        /// another feather is touched.
        /// </summary>
        private static bool isInstantFly;
        public InstantFlyFeather(Vector2 position, bool shielded, bool singleUse, bool oldBehaviour) : base(position, shielded, singleUse) {
            this.oldBehaviour = oldBehaviour;
        }

        public InstantFlyFeather(EntityData data, Vector2 offset) : base(data, offset) {
            oldBehaviour = data.Bool("oldBehaviour");
        }

        public static void OnLoad() {
            On.Celeste.FlyFeather.OnPlayer += FlyFeatherOnPlayer;
            On.Celeste.Player.StarFlyBegin += myStarFlyBegin;
            On.Celeste.Player.StarFlyCoroutine += myStarFlyCoroutine;
            On.Celeste.Player.StarFlyUpdate += myStarFlyUpdate;
            On.Celeste.Player.OnCollideH += myCollideH;
            On.Celeste.Player.OnCollideV += myCollideV;
        }

        public static void OnUnload() {
            On.Celeste.FlyFeather.OnPlayer -= FlyFeatherOnPlayer;
            On.Celeste.Player.StarFlyBegin -= myStarFlyBegin;
            On.Celeste.Player.StarFlyCoroutine -= myStarFlyCoroutine;
            On.Celeste.Player.StarFlyUpdate -= myStarFlyUpdate;
            On.Celeste.Player.OnCollideH -= myCollideH;
            On.Celeste.Player.OnCollideV -= myCollideV;
        }

        private static bool isInstantFlyFeather(Player pla) {
            return isInstantFly;
        }

        private static void setIsInstantFlyFeather(Player pla, bool val) {
            isInstantFly = val;
        }

        /// <summary>
        /// Takes over the pickup only for exact InstantFlyFeather instances; a subclass would take
        /// the base path. Shielded feathers bounce a player who is not dash-attacking. Otherwise a
        /// successful StartStarFly plays the get or renew sound, disables the feather and starts
        /// its collect routine with the pre-pickup speed. Unless single use, it also shows the
        /// outline and arms a 3 second respawn.
        /// </summary>
        private static void FlyFeatherOnPlayer(On.Celeste.FlyFeather.orig_OnPlayer orig, FlyFeather self, Player player) {
            if (self.GetType() == typeof(InstantFlyFeather)) {
                setIsInstantFlyFeather(player, true);
                // Captured before StartStarFly can change the speed, so the collect routine gets
                // the speed at contact.
                Vector2 speed = player.Speed;
                if (self.shielded && !player.DashAttacking) {
                    customPlayerPointBounce(player, self.Center);
                    self.moveWiggle.Start();
                    self.shieldRadiusWiggle.Start();
                    self.moveWiggleDir = (self.Center - player.Center).SafeNormalize(Vector2.UnitY);
                    Audio.Play("event:/game/06_reflection/feather_bubble_bounce", self.Position);
                    Input.Rumble(RumbleStrength.Medium, RumbleLength.Medium);
                } else {
                    // True when the player is already in state 19, the state the update hook
                    // returns to keep flying, so this pickup counts as a renewal.
                    bool flag = player.StateMachine.State == 19;
                    if (player.StartStarFly()) {
                        if (!flag && !((InstantFlyFeather)self).oldBehaviour) {
                            player.starFlyLastDir = Vector2.Zero;
                        }
                        // A dash into a shielded feather redirects speed along the corrected aim
                        // at 240. A faster horizontal speed in the same direction from before the
                        // dash is kept, e.g. aiming right with 300 beforehand keeps X at 300.
                        // Touching water scales the result by 0.75.
                        if (player.StartedDashing && self.shielded) {
                            Vector2 vector = player.lastAim;
                            if (player.OverrideDashDirection != null) {
                                vector = player.OverrideDashDirection.Value;
                            }
                            vector = player.CorrectDashPrecision(vector);
                            Vector2 vector2 = vector * 240f;
                            if (Math.Sign(player.beforeDashSpeed.X) == Math.Sign(vector2.X) && Math.Abs(player.beforeDashSpeed.X) > Math.Abs(vector2.X)) {
                                vector2.X = player.beforeDashSpeed.X;
                            }
                            player.Speed = vector2;
                            if (player.CollideCheck<Water>()) {
                                player.Speed *= 0.75f;
                            }
                        }
                        if (!flag) {
                            Audio.Play(self.shielded ? "event:/game/06_reflection/feather_bubble_get" : "event:/game/06_reflection/feather_get", self.Position);
                        } else {
                            Audio.Play(self.shielded ? "event:/game/06_reflection/feather_bubble_renew" : "event:/game/06_reflection/feather_renew", self.Position);
                        }
                        self.Collidable = false;
                        self.Add(new Coroutine(self.CollectRoutine(player, speed)));
                        if (!self.singleUse) {
                            self.outline.Visible = true;
                            self.respawnTimer = 3f;
                        }
                    }
                }
            } else {
                setIsInstantFlyFeather(player, false);
                orig(self, player);
            }
        }

        /// <summary>
        /// Bounces the player away from the point and refills dash and stamina. Directions with Y
        /// in (-0.2, 0.4] are lifted to Y = -0.2, and speed is at least 220. X is then scaled by
        /// 1.5 and forced to at least 100 in magnitude. Example: a player directly above gets
        /// direction (0,-1) and speed (0,-220); X is 0, so it becomes -(int)Facing * 100.
        /// </summary>
        private static void customPlayerPointBounce(Player player, Vector2 from) {
            if (player.StateMachine.State == 2) {
                player.StateMachine.State = 0;
            }
            if (player.StateMachine.State == 4 && player.CurrentBooster != null) {
                player.CurrentBooster.PlayerReleased();
            }
            player.RefillDash();
            player.RefillStamina();
            Vector2 vector = (player.Center - from).SafeNormalize();
            if (vector.Y > -0.2f && vector.Y <= 0.4f) {
                vector.Y = -0.2f;
            }
            player.Speed = vector * Math.Max(220f, player.Speed.Length());
            player.Speed.X = player.Speed.X * 1.5f;
            if (Math.Abs(player.Speed.X) < 100f) {
                if (player.Speed.X == 0f) {
                    player.Speed.X = -(int)player.Facing * 100f;
                    return;
                }
                player.Speed.X = (float)Math.Sign(player.Speed.X) * 100f;
            }
        }

        /// <summary>
        /// Clears the transforming flag for this variant, so the update hook never takes its
        /// braking branch.
        /// </summary>
        private static void myStarFlyBegin(orig_StarFlyBegin flybegin, Player pla) {
            flybegin(pla);
            if (isInstantFlyFeather(pla)) {
                pla.starFlyTransforming = false;
            }
        }

        /// <summary>
        /// Other feathers get the base coroutine, relayed step by step. This variant applies the
        /// flight look and effects at once, sets a 2 second timer and refills dash and stamina. It
        /// takes the direction from the current speed or, when still, from Facing. It then waits
        /// for the update hook to run the timer below 0.5 and plays the warning sound.
        /// </summary>
        private static IEnumerator myStarFlyCoroutine(orig_StarFlyCoroutine orig, Player pla) {
            if (!isInstantFlyFeather(pla)) {
                IEnumerator enm = orig(pla);
                while (enm.MoveNext()) {
                    yield return enm.Current;
                }
                yield break;
            }

            pla.Sprite.Color = pla.starFlyColor;
            pla.Sprite.HairCount = 7;
            pla.Hair.DrawPlayerSpriteOutline = true;
            pla.level.Displacement.AddBurst(pla.Center, 0.25f, 8f, 32f, 1f, null, null);
            pla.starFlyTransforming = false;
            pla.starFlyTimer = 2f;
            pla.RefillDash();
            pla.RefillStamina();
            Vector2 vector = pla.Speed.SafeNormalize(Vector2.Zero);
            if (vector == Vector2.Zero) {
                vector = Vector2.UnitX * (float)pla.Facing;
            }
            pla.starFlyLastDir = vector;
            pla.level.Particles.Emit(FlyFeather.P_Boost, 12, pla.Center, Vector2.One * 4f, vector.Angle());
            Input.Rumble(RumbleStrength.Medium, RumbleLength.Short);
            pla.level.DirectionalShake(pla.starFlyLastDir, 0.3f);
            while (pla.starFlyTimer > 0.5f) {
                yield return null;
            }
            pla.starFlyWarningSfx.Play("event:/game/06_reflection/feather_state_warning", null, 0f);
            yield break;
        }
        
        /// <summary>
        /// Per-frame flight logic for this variant; returning 19 keeps the player flying, and any
        /// other return switches state.
        /// </summary>
        private static int myStarFlyUpdate(orig_StarFlyUpdate orig, Player pla) {

            if (!isInstantFlyFeather(pla)) {
                return orig(pla);
            }

            pla.starFlyBloom.Alpha = Calc.Approach(pla.starFlyBloom.Alpha, 0.7f, Engine.DeltaTime * 2f);
            Input.Rumble(RumbleStrength.Climb, RumbleLength.Short);
            if (pla.starFlyTransforming) {
                pla.Speed = Calc.Approach(pla.Speed, Vector2.Zero, 1000f * Engine.DeltaTime);
            } else {
                Vector2 value = Input.Feather.Value;
                bool flag = false;
                // With no feather input, the flight keeps its last direction and counts as
                // coasting.
                if (value == Vector2.Zero) {
                    flag = true;
                    value = pla.starFlyLastDir;
                }
                Vector2 normalized = pla.Speed.SafeNormalize();
                // Direction turns toward the input by at most 5.5850534 radians per second; from
                // zero speed it snaps straight to the input.
                Vector2 to = pla.starFlyLastDir = ((!(normalized == Vector2.Zero)) ? Calc.RotateTowards(normalized, value.Angle(), 5.5850534f * Engine.DeltaTime) : value);
                float target;
                // Above 190, speed eases back to 190 at 200 per second when coasting or 100 when
                // steering. Coasting targets 91. Steering within the dot-0.45 cone ramps the
                // target from 140 to 190 over one second; a sharper turn resets it to 140.
                // Example: after steering steadily for 0.5 s, the target is 165.
                float num = 1000f;
                if (pla.Speed.Length() > 190f) {
                    num = (flag ? 200f : 100f);
                    target = 190f;
                } else if (flag) {
                    pla.starFlySpeedLerp = 0f;
                    target = 91f;
                } else if (to != Vector2.Zero && Vector2.Dot(to, value) >= 0.45f) {
                    pla.starFlySpeedLerp = Calc.Approach(pla.starFlySpeedLerp, 1f, Engine.DeltaTime / 1f);
                    target = MathHelper.Lerp(140f, 190f, pla.starFlySpeedLerp);
                } else {
                    pla.starFlySpeedLerp = 0f;
                    target = 140f;
                }
                pla.starFlyLoopSfx.Param("feather_speed", (!flag ? 1 : 0));
                float num2 = pla.Speed.Length();
                num2 = Calc.Approach(num2, target, num * Engine.DeltaTime);
                pla.Speed = to * num2;
                if (pla.level.OnInterval(0.02f)) {
                    pla.level.Particles.Emit(FlyFeather.P_Flying, 1, pla.Center, Vector2.One * 2f, (-pla.Speed).Angle());
                }
                // Jump leaves flight: a ground jump when OnGround(3) holds, else a wall jump away
                // from whichever side passes WallJumpCheck.
                if (Input.Jump.Pressed) {
                    if (pla.OnGround(3)) {
                        pla.Jump();
                        return Player.StNormal;
                    }
                    if (pla.WallJumpCheck(-1)) {
                        pla.WallJump(1);
                        return Player.StNormal;
                    }
                    if (pla.WallJumpCheck(1)) {
                        pla.WallJump(-1);
                        return Player.StNormal;
                    }
                }
                // Grab next to a climbable wall enters climbing, unless input points away from
                // that wall. With the no-grabbing assist, it instead stops the player, calls
                // ClimbTrigger and returns to normal.
                if (Input.GrabCheck) {
                    bool flag2 = false;
                    int num3 = 0;
                    if (Input.MoveX.Value != -1 && pla.ClimbCheck(1, 0)) {
                        pla.Facing = Facings.Right;
                        num3 = 1;
                        flag2 = true;
                    } else if (Input.MoveX.Value != 1 && pla.ClimbCheck(-1, 0)) {
                        pla.Facing = Facings.Left;
                        num3 = -1;
                        flag2 = true;
                    }
                    if (flag2) {
                        if (SaveData.Instance.Assists.NoGrabbing) {
                            pla.Speed = Vector2.Zero;
                            pla.ClimbTrigger(num3);
                        } else {
                            return Player.StClimb;
                        }
                        return Player.StNormal;
                    }
                }
                // When CanDash holds, the dash starts at once and its state replaces flight.
                if (pla.CanDash) {
                    return pla.StartDash();
                }
                // Timer expiry returns to normal. Under 0.5 s, the sprite alternates between fly
                // color and normal hair color every 0.05 s.
                pla.starFlyTimer -= Engine.DeltaTime;
                if (pla.starFlyTimer <= 0f) { 
                    Input.Rumble(RumbleStrength.Medium, RumbleLength.Medium);
                    return Player.StNormal;
                }
                if (pla.starFlyTimer < 0.5f && pla.Scene.OnInterval(0.05f)) {
                    if (pla.Sprite.Color == pla.starFlyColor) {
                        pla.Sprite.Color = Player.NormalHairColor;
                    } else {
                        pla.Sprite.Color = pla.starFlyColor;
                    }
                }
            }
            return 19;
        }

        /// <summary>
        /// While this variant's flight has at least 0.2 s left, the horizontal speed left by the
        /// base handler is multiplied by 1.6.
        /// </summary>
        private static void myCollideH(orig_OnCollideH orig, Player pla, CollisionData data) {
            orig(pla, data);
            if (pla.StateMachine.State == 19 && isInstantFlyFeather(pla) && pla.starFlyTimer >= 0.2f) {
                pla.Speed.X *= 1.6f;
            }
        }
        /// <summary>
        /// Same rule as the horizontal hook, for vertical speed.
        /// </summary>
        private static void myCollideV(orig_OnCollideV orig, Player pla, CollisionData data) {
            orig(pla, data);
            if (pla.StateMachine.State == 19 && isInstantFlyFeather(pla) && pla.starFlyTimer >= 0.2f) {
                pla.Speed.Y *= 1.6f;
            }
        }
    }
}
