/*
 * Places a bloom point and a light on each of the 40 snow flakes of the level's foreground
 * StarSnow backdrop. Added looks the backdrop up once. Update then wraps each flake's next
 * position into the 320 by 180 view, the same way the backdrop renders it. If there is no such
 * backdrop, every light and bloom is hidden.
 */
using Celeste;
using Celeste.Mod.Entities;
using Microsoft.Xna.Framework;
using Monocle;
using Celeste.Mod.Backdrops;
using MonoMod.ModInterop;

namespace Celeste.Mod.Stardust.Celeste.Mod.Stardust {
    [CustomEntity("StarSnowBloom")]
    public class StarSnowBloom : Entity {

        private VertexLight[] lights;

        private BloomPoint[] blooms;


        /// <summary>
        /// Must not exceed the StarSnow particle count, which is also 40, or the particle lookup in
        /// Update indexes past the end.
        /// </summary>
        private const int numParticles = 40;
        private StarSnow starSnow;
        public StarSnowBloom(EntityData data, Vector2 offset) : base(data.Position + offset) {
            lights = new VertexLight[numParticles];
            blooms = new BloomPoint[numParticles];

            for (int i = 0; i < blooms.Length; ++i) {
                Add(blooms[i] = new BloomPoint(1f, 4f));
                blooms[i].Visible = true;
                Add(lights[i] = new VertexLight(Color.Lerp(Color.Black, Color.White, 1f), 1f, 6, 10));
                lights[i].Visible = true;
            }

            Depth = 0;
        }

        public override void Added(Scene scene) {
            base.Added(scene);
            starSnow = SceneAs<Level>().Foreground.Get<StarSnow>();
        }

        public override void Update() {
            base.Update();
            Monocle.Camera camera = SceneAs<Level>().Camera;
            for (int i = 0; i < numParticles; ++i) {
                if (starSnow is null) {
                    lights[i].Visible = false;
                    blooms[i].Visible = false;
                    continue;
                }
                Vector2 p = new Vector2(mod(starSnow.particles[i].NextPos.X - camera.X, 320), mod(starSnow.particles[i].NextPos.Y - camera.Y, 180));
                // Components are positioned relative to the entity, so the world point camera + p
                // has the entity position subtracted.
                blooms[i].Position = camera.Position + p - this.Position;
                blooms[i].Visible = true;
                lights[i].Position = camera.Position + p - this.Position;
                lights[i].Visible = true;
            }
        }

        private float mod(float x, float m) {
            var r = (x % m + m) % m;
            return r;
        }
    }
}
