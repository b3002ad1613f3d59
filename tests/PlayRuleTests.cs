using System;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace WindowsGame1.Tests
{
    public class PlayRuleTests
    {
        static GameDriver Playing(int stage)
        {
            var d = new GameDriver();
            d.ToPlay(stage);
            d.Until(() => d.Jump == 0, 100);
            return d;
        }

        // The start falls onto the ground; a block stops the walk; a floor is passed from below and
        // stood on from above. An enemy falling from the top of the map keeps to 10 pixels a frame
        // and lands on the ground.
        [Fact]
        public void Player_lands_on_ground_stops_at_walls_and_stands_on_floors()
        {
            using (var d = Playing(1))
            {
                Assert.Equal(13 * 32, d.Player.getY());
                d.Frames(90, Keys.Right);
                Assert.InRange(d.Player.getX(), 15 * 32 - 20, 15 * 32 - 16);
                Assert.Equal(13 * 32, d.Player.getY());
                d.Until(() => d.Player.getX() < 12 * 32, 100, Keys.Left);
                d.Until(() => d.Player.getVx() == 0, 60);
                d.Press(Keys.Space);
                d.Until(() => d.Jump == 0, 120);
                Assert.Equal(9 * 32, d.Player.getY());
                CharaObjectManager e = d.Enemies;
                CharaObject enemy = e.charaObj[e.CharaObjectMake(e.CharaObjectSearch(), 1, 5 * 32, 0, 0)];
                float fastest = 0;
                for (int i = 0; i < 90; i++)
                {
                    float y = enemy.getY();
                    d.Frame();
                    fastest = Math.Max(fastest, enemy.getY() - y);
                }
                Assert.InRange(fastest, 9, 10);
                Assert.Equal(13 * 32, enemy.getY());
            }
        }

        // A hip drop landing shakes the screen: an enemy within reach is flipped and scores, one far
        // away is left alone.
        [Fact]
        public void Hip_drop_flips_the_enemy_in_reach_only()
        {
            using (var d = Playing(1))
            {
                float x = d.Player.getX();
                d.Press(Keys.Space);
                d.Until(() => d.Player.getYj() < 0, 60);
                CharaObjectManager e = d.Enemies;
                CharaObject near = e.charaObj[e.CharaObjectMake(e.CharaObjectSearch(), 1, x + 70, 13 * 32, 0)];
                CharaObject far = e.charaObj[e.CharaObjectMake(e.CharaObjectSearch(), 1, x + 400, 13 * 32, 0)];
                d.Press(Keys.Space);
                Assert.Equal(1, d.Player.getHip());
                d.Until(() => d.Jump == 0, 60);
                Assert.True(d.Map.GetVibrationFlagX() >= 60);
                d.Frames(5);
                Assert.Equal(1, near.getIsThrough());
                Assert.Equal(0, far.getIsThrough());
                Assert.Equal(10, d.Player.getScore());
                Assert.Equal(0, d.Player.getHip());
            }
        }

        // Time running out is a miss that restarts the stage with one player less; the last miss
        // shows Game Over and returns to the title.
        [Fact]
        public void Misses_restart_the_stage_until_the_last_ends_the_game()
        {
            using (var d = Playing(2))
            {
                for (int left = 2; left >= 0; left--)
                {
                    GameDriver.Set(d.Player, "myTime", 2);
                    d.Until(() => d.Player.getMissFlag() == 1, 5);
                    Assert.Equal(0, d.Player.getMyTime());
                    d.Until(() => d.State == AppState.MAIN_STAGE_VIEW_LOOP, 200);
                    Assert.Equal(left, d.Player.getMyNumber());
                    d.Until(() => d.State != AppState.MAIN_STAGE_VIEW_LOOP, 100);
                    if (left > 0)
                    {
                        Assert.Equal(AppState.MAIN_GAME_LOOP, d.State);
                        Assert.Equal(10000, d.Player.getMyTime());
                    }
                }
                Assert.Equal(AppState.MAIN_TITLE_LOOP, d.State);
                Assert.Equal(2, GameDriver.Get<int>(d.Title, "stageNo"));
            }
        }

        // The star item makes the player invincible for 500 frames; a hurting touch makes the player
        // blink until the damage count reaches 1000.
        [Fact]
        public void Star_and_damage_invincibility_run_out()
        {
            using (var d = Playing(1))
            {
                CharaObjectManager e = d.Enemies;
                e.CharaObjectMake(e.CharaObjectSearch(), 201, d.Player.getX(), d.Player.getY(), 0);
                d.Frames(2);
                Assert.Equal(2, d.Player.getMutekiFlag());
                d.Frames(490);
                Assert.Equal(2, d.Player.getMutekiFlag());
                d.Until(() => d.Player.getMutekiFlag() == 0, 20);
                Assert.Equal(0, d.Player.getMissCount());

                e.CharaObjectMake(e.CharaObjectSearch(), 2, d.Player.getX(), d.Player.getY(), 0);
                d.Until(() => d.Player.getMutekiFlag() == 1, 5);
                Assert.Equal(3, d.Player.getMyLife());
                d.Frames(50);
                Assert.Equal(1, d.Player.getMutekiFlag());
                d.Until(() => d.Player.getMutekiFlag() == 0, 20);
            }
        }

        // The goal crystal refuses before the norma is met; once met it clears the stage, and the
        // record keeps the best time left of each difficulty.
        [Fact]
        public void Goal_waits_for_the_norma_and_records_keep_the_best()
        {
            using (var d = Playing(1))
            {
                d.Player.setStageTimeDiff(1, 0, 9999);
                d.Player.setStageTimeDiff(1, 1, 5);
                d.Player.setX(76 * 32 + 16);
                d.Frames(5);
                Assert.Equal(0, d.Enemies.IsNormaClear());
                Assert.Equal(0, d.Player.getStageClear_flag());
                d.Enemies.setCurrentNum(0);
                d.Frame();
                Assert.Equal(1, d.Player.getStageClear_flag());
                d.Until(() => d.State == AppState.MAIN_STAGE_VIEW_LOOP, 200);
                Assert.Equal(9999, d.Player.getStageTimeDiff(1, 0));
                Assert.Equal(5, d.Player.getStageTimeDiff(1, 1));
                Assert.Equal(1, d.Player.getStagePerfectEnemy(1));
            }
        }

        // Clearing the last stage (9 in the trial) wraps the stage to 1 through the ending, which
        // shows for 300 frames.
        [Fact]
        public void Last_stage_leads_to_the_ending_then_stage_one()
        {
            using (var d = Playing(9))
            {
                new PlayerBot(d).PlayUntil(() => d.State == AppState.MAIN_ENDING_VIEW_LOOP, 4000);
                Assert.Equal(1, d.Map.getStageNo());
                d.Frames(290);
                Assert.Equal(AppState.MAIN_ENDING_VIEW_LOOP, d.State);
                d.Until(() => d.State == AppState.MAIN_STAGE_VIEW_LOOP, 20);
                Assert.Equal(1, d.Map.getStageNo());
            }
        }
    }
}
