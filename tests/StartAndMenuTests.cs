using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace WindowsGame1.Tests
{
    public class StartAndMenuTests
    {
        // The window opens, the content and sound banks load, the save is looked for, and the
        // pad select follows with NO LOAD on a first start.
        [Fact]
        public void Start_reaches_the_pad_select_with_no_save()
        {
            using (var d = new GameDriver())
            {
                d.Frame();
                Assert.Equal(640, d.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(480, d.Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
                d.Until(() => d.State == AppState.MAIN_CONNECT_PAD_SELECT_LOOP, 10);
                Assert.False(GameDriver.Get<bool>(d.Title, "loadCompletion"));
            }
        }

        // Space picks pad one and opens the title; with no save nothing is copied.
        [Fact]
        public void Pad_select_opens_the_title_on_space()
        {
            using (var d = new GameDriver())
            {
                d.Until(() => d.State == AppState.MAIN_CONNECT_PAD_SELECT_LOOP, 10);
                d.Frames(5);
                Assert.Equal(AppState.MAIN_CONNECT_PAD_SELECT_LOOP, d.State);
                d.Press(Keys.Space);
                Assert.Equal(AppState.MAIN_TITLE_LOOP, d.State);
                Assert.Equal(PlayerIndex.One, GameDriver.Get<ControlState>(d.App, "appControlStateObj").getUseControlPad());
                Assert.Equal(0, d.Player.getHiScore());
            }
        }

        // The cursor moves over the rows, left/right change the difficulty and the stage,
        // X held chooses voice mode, and Space on the Stage row begins a new game.
        [Fact]
        public void Title_menu_changes_difficulty_and_stage_and_starts_a_game()
        {
            using (var d = new GameDriver())
            {
                d.ToTitle();
                d.Frames(10, Keys.Up);
                d.Press(Keys.Right);
                d.Press(Keys.Right);
                d.Press(Keys.Right);
                Assert.Equal(3, d.Player.getDifficulty());
                d.Press(Keys.Left);
                Assert.Equal(2, d.Player.getDifficulty());
                d.Frames(10, Keys.Down);
                d.Press(Keys.Right);
                Assert.Equal(2, GameDriver.Get<int>(d.Title, "stageNo"));
                d.Frame(Keys.X);
                Assert.Equal(1, d.Player.getVoiceMode());
                d.Press(Keys.Space);
                Assert.Equal(0, d.Player.getVoiceMode());
                d.Until(() => d.State == AppState.MAIN_GAME_PLAYER_SELECT_LOOP, 3);
                Assert.Equal(2, d.Map.getStageNo());
            }
        }

        // Z opens the records (best time left per stage at the current difficulty, total and
        // rank); X returns to the title.
        [Fact]
        public void Records_open_on_z_and_close_on_x()
        {
            using (var d = new GameDriver())
            {
                d.ToTitle();
                d.Player.setStageTimeDiff(1, 0, 9000);
                d.Player.setStageTimeDiff(2, 0, 8000);
                d.Player.setStageTimeDiff(2, 1, 7000);
                d.Press(Keys.Z);
                Assert.Equal(AppState.MAIN_STAGE_TIME_VIEW_LOOP, d.State);
                Assert.Equal(17000, d.Player.getTotalStageTimeDiff(25, d.Player.getDifficulty()));
                Assert.Equal(6, d.Title.RankFormTime(17000));
                d.Frames(3);
                Assert.Equal(AppState.MAIN_STAGE_TIME_VIEW_LOOP, d.State);
                d.Press(Keys.X);
                Assert.Equal(AppState.MAIN_TITLE_LOOP, d.State);
            }
        }

        // Quit writes SaveData2.txt and ends the program; the next
        // start shows LOAD OK and Space copies the hi-score and records into the player.
        [Fact]
        public void Quit_saves_and_exits_and_the_next_start_loads_the_save()
        {
            string home;
            using (var d = new GameDriver())
            {
                home = d.SaveHome;
                d.ToTitle();
                d.Player.setHiScore(1500);
                d.Player.setStageTimeDiff(2, 1, 555);
                d.Player.setStageRedCoin(3, 1);
                bool exiting = false;
                d.Game.Exiting += (sender, e) => exiting = true;
                d.Until(() => GameDriver.Get<int>(d.Title, "selectCursorY") > 336, 20, Keys.Down);
                // A save that can't be written leaves the game on the title; Quit tries again.
                string blocked = Directory.CreateDirectory(Path.Combine(home, "DossunWorld", "SaveData2.txt")).FullName;
                d.Press(Keys.Space);
                d.Frames(60);
                Assert.False(exiting);
                Assert.Equal(AppState.MAIN_TITLE_LOOP, d.State);
                Directory.Delete(blocked);
                d.Press(Keys.Space);
                d.Until(() => exiting, 60);
                Assert.Equal(1, d.Title.GetQuitFlag());
            }
            Assert.Single(Directory.GetFiles(home, "SaveData2.txt", SearchOption.AllDirectories));

            using (var d = new GameDriver(home))
            {
                d.Until(() => d.State == AppState.MAIN_CONNECT_PAD_SELECT_LOOP, 10);
                Assert.True(GameDriver.Get<bool>(d.Title, "loadCompletion"));
                d.Press(Keys.Space);
                Assert.Equal(1500, d.Player.getHiScore());
                Assert.Equal(555, d.Player.getStageTimeDiff(2, 1));
                Assert.Equal(1, d.Player.getStageRedCoin(3));
            }
        }

        // The marketplace stand-in answers "not bought": stages stop at 9 on the title and in
        // MapRead; bought (set by the test alone), the title goes on to 25.
        [Fact]
        public void Trial_stops_the_stages_at_nine()
        {
            using (var d = new GameDriver())
            {
                d.ToTitle();
                d.Press(Keys.Left);
                Assert.Equal(9, GameDriver.Get<int>(d.Title, "stageNo"));
                d.Press(Keys.Right);
                Assert.Equal(1, GameDriver.Get<int>(d.Title, "stageNo"));
                d.Map.setStageNo(12);
                Assert.Equal(1, d.Map.getStageNo());
                d.Map.setStageNo(9);
                d.Map.plusStageNo(0, 0);
                Assert.Equal(1, d.Map.getStageNo());
                try
                {
                    GameDriver.SetTrial(false);
                    d.Press(Keys.Left);
                    Assert.Equal(25, GameDriver.Get<int>(d.Title, "stageNo"));
                }
                finally
                {
                    GameDriver.SetTrial(true);
                }
            }
        }
    }
}
