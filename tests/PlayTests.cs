using Microsoft.Xna.Framework.Input;
using Xunit;

namespace WindowsGame1.Tests
{
    public class PlayTests
    {
        // Type C on the player select; Enter starts the stage, and type C has one second jump
        // in the air before the hip drop.
        [Fact]
        public void Player_select_type_c_gets_a_second_jump()
        {
            using (var d = new GameDriver())
            {
                d.ToTitle();
                d.Press(Keys.Space);
                d.Until(() => d.State == AppState.MAIN_GAME_PLAYER_SELECT_LOOP, 3);
                d.Press(Keys.Right);
                d.Press(Keys.Right);
                d.Press(Keys.Enter);
                Assert.Equal(AppState.MAIN_STAGE_VIEW_LOOP, d.State);
                d.Until(() => d.State == AppState.MAIN_GAME_LOOP && d.Jump == 0, 200);
                d.Press(Keys.Space);
                d.Until(() => d.Player.getYj() < 0, 60);
                d.Press(Keys.Space);
                Assert.True(d.Player.getYj() > 0);
                Assert.Equal(0, d.Player.getHip());
                d.Until(() => d.Player.getYj() < 0, 60);
                d.Press(Keys.Space);
                Assert.Equal(1, d.Player.getHip());
            }
        }

        // "Stage NN" and the players left show for 90 frames, then play starts at the start.
        [Fact]
        public void Stage_view_lasts_ninety_frames_then_play_starts()
        {
            using (var d = new GameDriver())
            {
                d.ToTitle();
                d.Press(Keys.Space);
                d.Until(() => d.State == AppState.MAIN_GAME_PLAYER_SELECT_LOOP, 3);
                d.Frame(Keys.Enter);
                d.Frame();
                int frames = 1;
                for (; d.State == AppState.MAIN_STAGE_VIEW_LOOP && frames < 200; frames++)
                {
                    d.Frame();
                }
                Assert.InRange(frames, 88, 93);
                Assert.Equal(AppState.MAIN_GAME_LOOP, d.State);
                Assert.Equal(3, d.Player.getMyNumber());
                Assert.Equal(64, d.Player.getX(), 0.5);
            }
        }

        // Stage 1 played from the title: hip drops beat the norma, the goal crystal clears
        // the stage, the time left is recorded, and stage 2 follows.
        [Fact]
        public void Stage_one_is_played_to_the_goal_and_stage_two_follows()
        {
            using (var d = new GameDriver())
            {
                d.ToPlay(1);
                new PlayerBot(d).PlayUntil(() => d.Player.getStageClear_flag() == 1, 4000);
                Assert.Equal(1, d.Enemies.IsNormaClear());
                Assert.True(d.Player.getScore() > 0);
                d.Until(() => d.State == AppState.MAIN_STAGE_VIEW_LOOP, 200);
                Assert.Equal(2, d.Map.getStageNo());
                Assert.Equal(d.Player.getScore(), d.Player.getHiScore());
                Assert.InRange(d.Player.getStageTimeDiff(1, d.Player.getDifficulty()), 1, 9999);
                Assert.Equal(3, d.Player.getMyNumber());
            }
        }

        // A fall below the map is a miss; the player falls, one player is lost, and the
        // stage restarts from its start.
        [Fact]
        public void Falling_into_a_pit_loses_a_player_and_restarts_the_stage()
        {
            using (var d = new GameDriver())
            {
                d.ToPlay(4);
                d.Until(() => d.Jump == 0, 100);
                d.Player.setX(36 * 32);
                d.Until(() => d.Player.getMissFlag() == 1, 60);
                d.Until(() => d.State == AppState.MAIN_STAGE_VIEW_LOOP, 200);
                Assert.Equal(2, d.Player.getMyNumber());
                d.Until(() => d.State == AppState.MAIN_GAME_LOOP, 100);
                Assert.Equal(4, d.Map.getStageNo());
                Assert.Equal(0, d.Player.getMissFlag());
                Assert.Equal(3, d.Player.getMyLife());
                Assert.Equal(64, d.Player.getX(), 0.5);
            }
        }

        // Enter pauses; "Exit" returns to play, "Return to Title" to the title.
        [Fact]
        public void Pause_returns_to_play_or_to_the_title()
        {
            using (var d = new GameDriver())
            {
                d.ToPlay(1);
                d.Frames(2);
                d.Press(Keys.Enter);
                Assert.Equal(AppState.MAIN_GAME_PAUSE, d.State);
                d.Frames(5);
                Assert.Equal(AppState.MAIN_GAME_PAUSE, d.State);
                d.Press(Keys.Enter);
                Assert.Equal(AppState.MAIN_GAME_LOOP, d.State);
                d.Press(Keys.Enter);
                d.Frames(30, Keys.Up);
                d.Press(Keys.Enter);
                Assert.Equal(AppState.MAIN_TITLE_LOOP, d.State);
            }
        }

        // Stage 5 shuts its boss door behind the player until
        // the big enemy is beaten; clearing it shows the picture for 120 frames, then stage 6.
        [Fact]
        public void Boss_stage_five_is_cleared_and_the_picture_shows_before_stage_six()
        {
            using (var d = new GameDriver())
            {
                d.ToPlay(5);
                var bot = new PlayerBot(d);
                bot.PlayUntil(() => d.Map.GetCloseFlag() == 1, 4000);
                Assert.Equal(0, d.Map.GetOpenFlag());
                Assert.True(d.Enemies.getCurrentBigNum() > 0);
                bot.PlayUntil(() => d.State == AppState.MAIN_CLEAR_VIEW_LOOP, 4000);
                Assert.Equal(1, d.Map.GetOpenFlag());
                Assert.Equal(6, d.Map.getStageNo());
                d.Frames(100);
                Assert.Equal(AppState.MAIN_CLEAR_VIEW_LOOP, d.State);
                d.Until(() => d.State == AppState.MAIN_STAGE_VIEW_LOOP, 30);
                Assert.Equal(6, d.Map.getStageNo());
            }
        }
    }
}
