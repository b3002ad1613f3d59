using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using WindowsGame1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsGame1.Tests
{
    /// <summary>
    /// Runs the whole program (Game1) one frame at a time under the test's control: the keys held in
    /// a frame are handed to MonoGame's keyboard, and the saves go to a folder of the test's own.
    /// </summary>
    sealed class GameDriver : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public readonly Game1 Game;
        public readonly string SaveHome;
        readonly List<Keys> keys = new List<Keys>();

        public GameDriver(string saveHome = null)
        {
            SaveHome = saveHome ?? Directory.CreateTempSubdirectory("save").FullName;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", SaveHome);
            Game = new Game1();
            Game.IsFixedTimeStep = false;
            Game.InactiveSleepTime = TimeSpan.Zero;
            typeof(Keyboard).GetMethod("SetKeys", Any).Invoke(null, new object[] { keys });
        }

        public static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, Any).GetValue(o);
        public static void Set(object o, string field, object value) => o.GetType().GetField(field, Any).SetValue(o, value);

        public AppProcess App => Get<AppProcess>(Game, "appProcessObj");
        public Player Player => Get<Player>(Game, "playerObj");
        public MapRead Map => Get<MapRead>(Game, "mapObj");
        public Title Title => Get<Title>(Game, "titleObj");
        public CharaObjectManager Enemies => Get<CharaObjectManager>(Game, "enemyObj");
        public int State => App == null ? 0 : Get<int>(App, "pro_seigyo");
        /// <summary>1 while the player is in the air.</summary>
        public int Jump => Get<int>(Player, "jump");

        /// <summary>The marketplace stand-in says "not bought"; only tests may say otherwise.</summary>
        public static void SetTrial(bool trial) => typeof(Guide).GetProperty("IsTrialMode").SetValue(null, trial);

        public void Frame(params Keys[] held)
        {
            keys.Clear();
            keys.AddRange(held);
            Game.RunOneFrame();
        }

        public void Frames(int n, params Keys[] held)
        {
            for (int i = 0; i < n; i++)
            {
                Frame(held);
            }
        }

        /// <summary>Press a key for one frame and let it go for one.</summary>
        public void Press(Keys key)
        {
            Frame(key);
            Frame();
        }

        public void Until(Func<bool> done, int max, params Keys[] held)
        {
            for (int i = 0; i < max && !done(); i++)
            {
                Frame(held);
            }
            Assert.True(done(), "condition not reached in " + max + " frames (state " + State + ")");
        }

        /// <summary>From the start to the title menu: storage load, then Space on the pad select.</summary>
        public void ToTitle()
        {
            Until(() => State == AppState.MAIN_CONNECT_PAD_SELECT_LOOP, 10);
            Press(Keys.Space);
            Assert.Equal(AppState.MAIN_TITLE_LOOP, State);
        }

        /// <summary>From the start into play of a stage chosen on the title, with player type A.</summary>
        public void ToPlay(int stage)
        {
            ToTitle();
            for (int i = 1; i < stage; i++)
            {
                Press(Keys.Right);
            }
            Press(Keys.Space);
            Until(() => State == AppState.MAIN_GAME_PLAYER_SELECT_LOOP, 3);
            Press(Keys.Enter);
            Until(() => State == AppState.MAIN_GAME_LOOP, 100);
            Assert.Equal(stage, Map.getStageNo());
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }
}
