using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace WindowsGame1.Tests
{
    /// <summary>
    /// Plays a stage through the keyboard as a player would: walks to the nearest counted enemy and
    /// hip-drops beside it until the norma is met, then does the same to the big enemies, then walks
    /// to the goal crystal, jumping over blocks and pits on the way.
    /// </summary>
    sealed class PlayerBot
    {
        readonly GameDriver d;
        int phase;          // 0 walking, 1 rising before the hip drop, 2 hip-dropping
        int wait;

        public PlayerBot(GameDriver driver)
        {
            d = driver;
        }

        /// <summary>The nearest enemy still to beat, or else the goal crystal.</summary>
        Vector2 Target()
        {
            CharaObjectManager e = d.Enemies;
            bool norma = e.IsNormaClear() == 1;
            Vector2 best = new Vector2(float.MaxValue, 0);
            float px = d.Player.getX();
            for (int i = 0; i < e.GetMaxObj(); i++)
            {
                CharaObject c = e.charaObj[i];
                int k = c.getKind();
                bool counted = k == 1 || k == 2 || k == 3 || k == 81 || k == 82 || k == 83;
                bool big = k >= 101 && k <= 106;
                if (c.getIsCollision() == 1 && (norma ? big : counted) && Math.Abs(c.getX() - px) < Math.Abs(best.X - px))
                {
                    best = new Vector2(c.getX(), c.getY());
                }
            }
            if (best.X != float.MaxValue)
            {
                return best;
            }
            for (int i = 0; i < d.Map.getWorldMapWidth() * d.Map.getWorldMapHeight(); i++)
            {
                if (d.Map.getRealMap(i) == 93)
                {
                    return new Vector2(i % d.Map.getWorldMapWidth() * 32 + 16, d.Player.getY());
                }
            }
            return new Vector2(px, d.Player.getY());
        }

        /// <summary>The keys to hold this frame.</summary>
        public Keys[] Next()
        {
            Player p = d.Player;
            Vector2 target = Target();
            float dx = target.X - p.getX();
            bool counting = d.Enemies.IsNormaClear() == 0;
            bool enemy = counting || d.Enemies.getCurrentBigNum() > 0;
            bool above = p.getY() < target.Y - 16;
            bool outsideRoom = false;
            for (int i = 0; i < d.Map.getWorldMapWidth() * d.Map.getWorldMapHeight(); i++)
            {
                outsideRoom |= d.Map.getRealMap(i) == 103 && i % d.Map.getWorldMapWidth() * 32 + 32 > p.getX() - 16;
            }
            float reach = counting ? 100 : 120;
            int dir = dx > 0 || (above && Math.Abs(dx) < 64) || (outsideRoom && !counting) ? 1 : -1;
            wait++;
            if (phase == 1)
            {
                // A second press soon after the jump: the hip drop lands where it started.
                if (wait > 1)
                {
                    phase = 2;
                    return new[] { Keys.Space };
                }
                return new Keys[0];
            }
            if (phase == 2)
            {
                phase = d.Jump == 0 ? 0 : 2;
                return new Keys[0];
            }
            if (d.Jump == 1 || wait < 2)
            {
                return new[] { dir > 0 ? Keys.Right : Keys.Left };
            }
            if (enemy && !above && Math.Abs(dx) < reach && !(outsideRoom && !counting))
            {
                if (Math.Abs(p.getVx()) >= 3)
                {
                    return new Keys[0];
                }
                phase = 1;
                wait = 0;
                return new[] { Keys.Space };
            }
            int ahead = (int)(p.getX() + dir * 40);
            if (d.Map.GetMapPartsNo(ahead, (int)p.getY() + 8) == 0 ||
                d.Enemies.CharaMapCollision(ahead, (int)p.getY() - 16, d.Map) == 1 ||
                d.Enemies.CharaMapCollision(ahead, (int)p.getY() - 48, d.Map) == 1)
            {
                wait = 0;
                return new[] { dir > 0 ? Keys.Right : Keys.Left, Keys.Space };
            }
            return new[] { dir > 0 ? Keys.Right : Keys.Left };
        }

        /// <summary>Plays until the condition holds, failing after max frames.</summary>
        public void PlayUntil(Func<bool> done, int max)
        {
            for (int i = 0; i < max && !done(); i++)
            {
                d.Frame(d.State == AppState.MAIN_GAME_LOOP ? Next() : new Keys[0]);
            }
            Assert.True(done(), "not reached in " + max + " frames (state " + d.State + ")");
        }
    }
}
