using System;
using System.Collections.Generic;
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

        int Ground => GameDriver.Get<int>(d.Player, "jump") == 0 ? 1 : 0;

        float TargetX()
        {
            CharaObjectManager e = d.Enemies;
            bool norma = e.IsNormaClear() == 1;
            float best = float.MaxValue, px = d.Player.getX();
            for (int i = 0; i < e.GetMaxObj(); i++)
            {
                CharaObject c = e.charaObj[i];
                int k = c.getKind();
                bool counted = k == 1 || k == 2 || k == 3 || k == 81 || k == 82 || k == 83;
                bool big = k >= 101 && k <= 106;
                if (c.getIsCollision() == 1 && (norma ? big : counted) && Math.Abs(c.getX() - px) < Math.Abs(best - px))
                {
                    best = c.getX();
                }
            }
            if (best != float.MaxValue)
            {
                return best;
            }
            for (int i = 0; i < d.Map.getWorldMapWidth() * d.Map.getWorldMapHeight(); i++)
            {
                if (d.Map.getRealMap(i) == 93)
                {
                    return i % d.Map.getWorldMapWidth() * 32 + 16;
                }
            }
            return px;
        }

        /// <summary>The keys to hold this frame.</summary>
        public Keys[] Next()
        {
            Player p = d.Player;
            float tx = TargetX();
            float dx = tx - p.getX();
            bool enemy = d.Enemies.IsNormaClear() == 0 || d.Enemies.getCurrentBigNum() > 0;
            var keys = new List<Keys>();
            wait++;
            if (phase == 1)
            {
                if (p.getYj() < 0 && wait > 1)
                {
                    keys.Add(Keys.Space);
                    phase = 2;
                }
                return keys.ToArray();
            }
            if (phase == 2)
            {
                if (Ground == 1)
                {
                    phase = 0;
                }
                return keys.ToArray();
            }
            if (Ground == 0 || wait < 2)
            {
                keys.Add(dx > 0 ? Keys.Right : Keys.Left);
                return keys.ToArray();
            }
            float reach = d.Enemies.IsNormaClear() == 1 ? 170 : 100;
            if (enemy && Math.Abs(dx) < reach && Math.Abs(p.getVx()) < 3)
            {
                keys.Add(Keys.Space);
                phase = 1;
                wait = 0;
                return keys.ToArray();
            }
            if (enemy && Math.Abs(dx) < reach)
            {
                return keys.ToArray();
            }
            int dir = dx > 0 ? 1 : -1;
            keys.Add(dir > 0 ? Keys.Right : Keys.Left);
            int ahead = (int)(p.getX() + dir * 40);
            if (d.Map.GetMapPartsNo(ahead, (int)p.getY() + 8) == 0 ||
                d.Enemies.CharaMapCollision(ahead, (int)p.getY() - 16, d.Map) == 1 ||
                d.Enemies.CharaMapCollision(ahead, (int)p.getY() - 48, d.Map) == 1)
            {
                keys.Add(Keys.Space);
                wait = 0;
            }
            return keys.ToArray();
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
