/*
 * Draws a backdrop of 40 drifting snow flakes, each a pixel with up to three jittering neighbor
 * pixels, plus short-lived sparks the flakes shed. Flakes live in a 320 by 180 space wrapped
 * around the camera, so the same flakes always fill the view; sparks live in world coordinates and
 * fall away. Update advances flakes, spawns and ages sparks, and eases the fades that Render
 * multiplies into the flake color. StarSnowBloom reads the public particle array, so its length is
 * shared with that entity.
 */
using Celeste.Mod.Backdrops;
using Monocle;
using Microsoft.Xna.Framework;
using System;
using System.Runtime.CompilerServices;
using MonoMod.ModInterop;
using On.Celeste;


namespace Celeste.Mod.Stardust {
    [CustomBackdrop("StarSnow")]
    public class StarSnow : Backdrop {
        public struct Particle {
            public Vector2 Position;

            /// <summary>
            /// Update moves this value; Position copies it at the start of each Update, so Position
            /// trails by one step.
            /// </summary>
            public Vector2 NextPos;

            public int Color;

            public float Speed;

            public float Sin;

            public int SparkleTimer;

            public Vector2 offset1;

            public Vector2 offset2;

            public Vector2 offset3;

            public void Init(int maxColors, float speedMin, float speedMax, int sparkleTime) {
                Position = new Vector2(Calc.NextFloat(Calc.Random, 320f), Calc.NextFloat(Calc.Random, 180f));
                NextPos = Position;
                Color = Calc.Random.Next(maxColors);
                Speed = Calc.Range(Calc.Random, speedMin, speedMax);
                Sin = Calc.NextFloat(Calc.Random, (float) Math.PI * 2f);
                SparkleTimer = Calc.Random.Next(sparkleTime);
                UpdateOffset();
            }

            /// <summary>
            /// Each offset component is -1, 0 or 1, and the second and third offsets are each
            /// zeroed half the time, so a flake shows one to four distinct pixels.
            /// </summary>
            public void UpdateOffset() {
                offset1 = new Vector2(Calc.Random.Next(3) - 1, Calc.Random.Next(3) - 1);
                offset2 = new Vector2(Calc.Random.Next(3) - 1, Calc.Random.Next(3) - 1);
                offset3 = new Vector2(Calc.Random.Next(3) - 1, Calc.Random.Next(3) - 1);
                if (Calc.Chance(Calc.Random, 0.5f))
                {
                    offset2 = Vector2.Zero;
                }
                if (Calc.Chance(Calc.Random, 0.5f))
                {
                    offset3 = Vector2.Zero;
                }
            }
        }

        public struct Particle2 {
            public Vector2 Position;
            public Vector2 Dir;
            public bool Active;
            public float fade;

            /// <summary>
            /// Array elements never run this constructor, but their default values are the same:
            /// inactive, with zero fade.
            /// </summary>
            public Particle2() {
                Position = Vector2.Zero;
                Dir = Vector2.Zero;
                Active = false;
                fade = 0f;
            }

            /// <summary>
            /// Starts moving right and up, with Dir X from 0.25 to 1.25 and Y from -0.25 to -1.0
            /// per frame, and fade from 1.0 to 1.2.
            /// </summary>
            public void Reset(Vector2 pos) {
                Position = pos;
                Dir = new Vector2(Calc.NextFloat(Calc.Random, 1) + 0.25f, -0.25f - Calc.NextFloat(Calc.Random, 0.75f));
                Active = true;
                fade = Calc.NextFloat(Calc.Random, 0.2f) + 1.0f;
            }

            /// <summary>
            /// Counted in frames, not DeltaTime: the spark drifts left and falls as Dir changes. A
            /// fade of 1.2 lasts 100 frames.
            /// </summary>
            public void Update() {
                if (!Active) {
                    return;
                }

                Position += Dir;
                Dir.X -= 0.025f;
                Dir.Y += 0.025f;
                fade -= 0.012f;
                if (fade < 0) {
                    Active = false;
                }

            }
        }
        
        private Color[] blendedColors;
        private Color[] colors = {Color.White};
        public Particle[] particles = new Particle[40];
        private Particle2[] sparks = new Particle2[240];
        private int sparkInd = 0;
        public float Alpha = 1f;

        private float visibleFade = 1f;
        private float linearFade = 1f;

        private int sparkleFrames = 3;

        public StarSnow(BinaryPacker.Element data) {
            this.blendedColors = new Color[this.colors.Length];
            int scf = 40;
            int scl = 80;
            for (int i = 0; i < this.particles.Length; ++i) {
                this.particles[i].Init(this.colors.Length, scf, scl, sparkleFrames);
            }
        }

        public override void Update(Scene scene) {
            base.Update(scene);
            if (scene.Tracker.GetEntities<Player>().Count == 0)
                return;
            // Eases at 2 per second, so a full fade takes half a second. FadeX is sampled at the
            // camera's horizontal center, 160 being half the 320 width.
            visibleFade = Calc.Approach(visibleFade, IsVisible(scene as Level) ? 1f : 0f, Engine.DeltaTime * 2f);
            if (FadeX != null)
                linearFade = FadeX.Value((scene as Level).Camera.X + 160f);
            Monocle.Camera camera = (scene as Level).Camera;
            for (int i = 0; i < particles.Length; ++i) {
                particles[i].Position = particles[i].NextPos;
                // Each flake has a 4% chance per frame to shed a spark at its wrapped on-screen
                // position. If the next ring slot is still active, the spark is dropped and the
                // index stays put.
                if (Calc.Chance(Calc.Random, 0.04f)) {
                    if (sparks[this.sparkInd].Active == false) {
                        Vector2 p = (new Vector2(mod(particles[i].Position.X - camera.X, 320f), mod(particles[i].Position.Y - camera.Y, 180f))) + camera.Position;
                        sparks[this.sparkInd].Reset(p);
                        this.sparkInd = (this.sparkInd + 1) % sparks.Length;
                    }
                }
                // Cycles 0, 1, 2, so the offsets are re-rolled every third frame.
                particles[i].SparkleTimer = (particles[i].SparkleTimer + 1) % sparkleFrames;
                if (particles[i].SparkleTimer == 0)
                    particles[i].UpdateOffset();
                particles[i].NextPos.X -= particles[i].Speed * Engine.DeltaTime;
                // Vertical sway follows the sine of the flake's phase, which advances one radian
                // per second, scaled by 0.2 times Speed.
                particles[i].NextPos.Y += (float) Math.Sin(particles[i].Sin) * particles[i].Speed * 0.2f * Engine.DeltaTime;
                particles[i].Sin += Engine.DeltaTime;
            }
            for (int i = 0; i < sparks.Length; ++i) {
                sparks[i].Update();
            }
        }


        public override void Render(Scene scene) {
            Monocle.Camera camera = (scene as Level).Camera;
            if (!(Alpha <= 0f || (double) this.visibleFade <= 0.0 || (double) this.linearFade <= 0.0)) {
                for (int index = 0; index < this.blendedColors.Length; ++index)
                    this.blendedColors[index] = this.colors[index] * (this.Alpha * this.visibleFade * this.linearFade);
                for (int index = 0; index < this.particles.Length; ++index) {

                    // Wraps into the view: a flake 5 units left of the camera gives -5, which
                    // draws at 315.
                    Vector2 p = new Vector2(mod(particles[index].Position.X - camera.X, 320f), mod(particles[index].Position.Y - camera.Y, 180f));
                    Color color = this.blendedColors[this.particles[index].Color];
                    Draw.Pixel.DrawCentered(p, color);
                    Draw.Pixel.DrawCentered(p + this.particles[index].offset1, color);
                    Draw.Pixel.DrawCentered(p + this.particles[index].offset2, color);
                    Draw.Pixel.DrawCentered(p + this.particles[index].offset3, color);
                }
            }

            // Sparks ignore Alpha and the fades; brightness is min(1, fade), so a spark stays full
            // until its fade drops below 1.
            for (int i = 0; i < sparks.Length; ++i) {
                if (sparks[i].Active) {
                    Vector2 p = sparks[i].Position - camera.Position;
                    Draw.Pixel.DrawCentered(p, Color.White * Math.Min(1f, sparks[i].fade));
                }
            }
        }

        /// <summary>
        /// Stays in [0, m) for negative x, where C# % alone would return a negative result.
        /// </summary>
        private float mod(float x, float m) {
            var r = (x%m + m)%m;
            return r;
        }
    }
}
