/*
 * Hosts the game on the XNA Game loop. The constructor asks for a 640x480 back buffer. Initialize
 * builds the shared objects and loads the XACT audio, and LoadContent loads the textures and wires
 * everything into AppProcess. Update only handles quitting and advances the audio engine. Draw
 * clears to a stage-dependent color and runs one AppProcess frame inside a single SpriteBatch
 * Begin/End pair. Game logic and input therefore advance once per Draw call rather than once per
 * Update call.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WindowsGame1
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        Texture2D texturePlayer;

        Texture2D textureBG;
        Texture2D textureBG2;

        Texture2D textureStr;
        Texture2D textureEnemy;

        Texture2D textureTitle;
        Texture2D textureTitle2;
        Texture2D textureIllust01;
        Texture2D textureIllust02;
        ControlState controlStateObj = new ControlState();

        // AppProcessObj
        AppProcess appProcessObj;

        Player playerObj;

        /// <summary>
        /// Created at field initialization, so the map already exists when Initialize runs and when
        /// LoadContent passes it on.
        /// </summary>
        MapRead mapObj = new MapRead(20, 15);

        StringView strObj;

        /// <summary>
        /// Built at field initialization, like the map, before LoadContent hands it to AppProcess.
        /// </summary>
        CharaObjectManager enemyObj = new CharaObjectManager(256);

        AudioBase audioObj;
        AudioEngine audioEngine;
        WaveBank waveBank;
        SoundBank soundBank;
        /// <summary>
        /// Reused as a scratch variable while each named cue is fetched and handed to AudioBase.
        /// </summary>
        Cue cue;

        Title titleObj;

        /// <summary>
        /// Constructor
        /// </summary>
        public Game1()
        {
            // Created in the constructor so that the graphics device is ready before Initialize
            // and LoadContent run.
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            // The preferred size is applied when the device is created.
            graphics.PreferredBackBufferWidth = 640;
            graphics.PreferredBackBufferHeight = 480;
            Components.Add(new GamerServicesComponent(this));
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // アプリ初期化
            appProcessObj = new AppProcess();
            // Player, StringView and Title are created here, before LoadContent passes them to
            // AppProcess.
            playerObj = new Player();
            strObj = new StringView(512);
            titleObj = new Title();

            // オーディオをロード＆初期化
            audioEngine = new AudioEngine("Content\\Audio\\Audio.xgs");
            waveBank = new WaveBank(audioEngine, "Content\\Audio\\Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, "Content\\Audio\\Sound Bank.xsb");

            // オーディオを初期化
            audioObj = new AudioBase();
            // AudioBase gets the engine and banks before any cue setter runs.
            audioObj.SetAudioBase(audioEngine, waveBank, soundBank);
            // Cueを引き出して、初期化
            cue = soundBank.GetCue("attack");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueAttack(cue);

            cue = soundBank.GetCue("brake");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueBrake(cue);

            cue = soundBank.GetCue("field");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueField(cue);

            cue = soundBank.GetCue("warning");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueWarning(cue);

            cue = soundBank.GetCue("boss");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueBoss(cue);

            cue = soundBank.GetCue("muteki");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueMuteki(cue);

            cue = soundBank.GetCue("clear");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueClear(cue);

            cue = soundBank.GetCue("itemget");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueItemGet(cue);

            cue = soundBank.GetCue("kote");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueKote(cue);

            cue = soundBank.GetCue("miss");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueMiss(cue);


            cue = soundBank.GetCue("damage");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueDamage(cue);

            cue = soundBank.GetCue("mushi1");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueMushi1(cue);

            cue = soundBank.GetCue("mushi2");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueMushi2(cue);

            cue = soundBank.GetCue("piyo1");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCuePiyo1(cue);

            cue = soundBank.GetCue("piyo2");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCuePiyo2(cue);

            cue = soundBank.GetCue("bird1");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueBird1(cue);

            cue = soundBank.GetCue("bird2");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueBird2(cue);

            cue = soundBank.GetCue("bird3");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueBird3(cue);

            cue = soundBank.GetCue("crow1");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueCrow1(cue);

            cue = soundBank.GetCue("crow2");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueCrow2(cue);

            cue = soundBank.GetCue("suzume1");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueSuzume1(cue);

            cue = soundBank.GetCue("suzume2");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueSuzume2(cue);

            cue = soundBank.GetCue("pingpong");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCuePingpong(cue);

            cue = soundBank.GetCue("kikiki1");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueKikiki1(cue);

            cue = soundBank.GetCue("kikiki2");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueKikiki2(cue);

            cue = soundBank.GetCue("damage2");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueDamage2(cue);

            cue = soundBank.GetCue("kokoko");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueKokoko(cue);

            cue = soundBank.GetCue("renew");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueRenew(cue);

            cue = soundBank.GetCue("vatata");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueVatata(cue);

            cue = soundBank.GetCue("vbossda");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueVbossda(cue);

            cue = soundBank.GetCue("vclear");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueVclear(cue);

            cue = soundBank.GetCue("vdossun");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueVdossun(cue);

            cue = soundBank.GetCue("vgameove");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueVgameove(cue);

            cue = soundBank.GetCue("vgamesta");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueVgamesta(cue);

            cue = soundBank.GetCue("vikkuzo");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueVikkuzo(cue);

            cue = soundBank.GetCue("vita");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueVita(cue);

            cue = soundBank.GetCue("vkkya");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueVkkya(cue);

            cue = soundBank.GetCue("vikkuzo");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueVikkuzo(cue);

            cue = soundBank.GetCue("vtaoshi");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueVtaoshi(cue);

            cue = soundBank.GetCue("vyarare");
            cue.Stop(AudioStopOptions.AsAuthored);
            audioObj.SetCueVyarare(cue);

            // Called after the audio setup. The base Initialize then triggers LoadContent, which
            // needs audioObj to be set.
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Asset names resolve under the Content root set in the constructor.
            texturePlayer = Content.Load<Texture2D>("player");
            textureBG = Content.Load<Texture2D>("backgcg");
            textureBG2 = Content.Load<Texture2D>("backgcg2");

            textureStr = Content.Load<Texture2D>("fonty");

            textureEnemy = Content.Load<Texture2D>("enemy");

            textureTitle = Content.Load<Texture2D>("title");
            textureTitle2 = Content.Load<Texture2D>("title2");
            textureIllust01 = Content.Load<Texture2D>("illust01");
            textureIllust02 = Content.Load<Texture2D>("illust02");

            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // アプリ全体の初期化
            appProcessObj.setAppProcessPlayer(spriteBatch, playerObj, texturePlayer);
            // Order matters: setAppProcessAudio uses the player set just before it, and the enemy
            // and title setters pass on audioObj, so they come after it.
            appProcessObj.setAppProcessMap(mapObj, textureBG, textureBG2);
            appProcessObj.setAppProcessString(strObj, textureStr);
            appProcessObj.setAppProcessAudio(audioObj);
            appProcessObj.setAppProcessEnemy(enemyObj, textureEnemy);
            // After wiring, stage 0's map and background are loaded and the font texture is handed
            // to StringView, so the first frames have data to draw.
            appProcessObj.setAppProcessTitle(titleObj, textureTitle, textureTitle2, texturePlayer, textureIllust01, textureIllust02);

            // マップ読み込み
            mapObj.stageRead(0);

            // 背景読み込み
            mapObj.stageBGRead(0);
            // 文字テクスチャのセット
            strObj.ChangeString(spriteBatch, textureStr);
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // A quit flag of 1 reported by titleObj ends the game from the next Update.
            if (titleObj.GetQuitFlag() == 1)
            {
                this.Exit();
            }
            // Called every frame to keep XACT cue and engine state advancing.
            audioEngine.Update();
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Default color, kept when stageNo % 5 is 3 or negative. For example, stage 7 gives 2
            // and CornflowerBlue, stage 9 gives 4 and DeepPink, and stage 10 gives 0 and Black.
            Color BG_COLORBASE = Color.CornflowerBlue;

            if(mapObj.getStageNo() % 5 == 1)
            {
                BG_COLORBASE = Color.Aquamarine;
            }
            if (mapObj.getStageNo() % 5 == 2)
            {
                BG_COLORBASE = Color.CornflowerBlue;
            }
            if (mapObj.getStageNo() % 5 == 4)
            {
                BG_COLORBASE = Color.DeepPink;
            }
            if (mapObj.getStageNo() % 5 == 0)
            {
                BG_COLORBASE = Color.Black;
            }
            graphics.GraphicsDevice.Clear(BG_COLORBASE);

            // SpriteBatchの開始
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.NonPremultiplied);

            // All AppProcess drawing happens inside this open batch. With BackToFront, sprites are
            // sorted by layer depth when End is called, and NonPremultiplied blends textures with
            // straight alpha.
            appProcessObj.mainAppProcess();

            // SpriteBatchの終了
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
