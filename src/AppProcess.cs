/*
 * Runs the game's per-frame state machine. The host wires in the player, map, text, audio, enemy
 * and title objects once through the setAppProcess methods, then calls mainAppProcess every frame.
 * The int pro_seigyo holds the current AppState value. Each call runs at most one init branch and
 * then at most one loop branch, and each handler returns the next state. Gameplay frames move the
 * player and enemies against the shared map, scroll and draw it, and draw the HUD through the
 * shared StringView. Menu, result and storage screens are handed to Title. All handlers share the
 * one SpriteBatch and ControlState held here.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WindowsGame1
{
    class AppProcess
    {
        /// アプリケーションプロセス制御用

        Player playerObj;
        /// <summary>
        /// Only setAppProcessPlayer sets this batch. It is passed to Title, the map and the enemy
        /// manager, so that setter must run before the first frame is processed.
        /// </summary>
        SpriteBatch spriteBatch;
        Texture2D texturePlayer;

        MapRead mapObj;
        Texture2D textureBG;
        Texture2D textureBG2;

        StringView strObj;
        Texture2D textureStr;

        CharaObjectManager enemyObj;
        Texture2D textureEnemy;

        AudioBase audioObj;

        Title titleObj;
        Texture2D textureTitle;
        Texture2D textureTitle2;
        Texture2D textureIllust01;
        Texture2D textureIllust02;
        /// <summary>
        /// Input state passed to every Title handler and to playerControl. It is a separate
        /// instance from the ControlState that Game1 creates.
        /// </summary>
        ControlState appControlStateObj = new ControlState();

        /// <summary>
        /// Holds one AppState value. A value matched by neither branch chain in mainAppProcess
        /// makes the frame do nothing.
        /// </summary>
        int pro_seigyo; // プロセス管理用
        /// 
        /// コンストラクタ
        /// 
        public AppProcess()
        {
            // The first frame therefore runs the storage-load init, and the state returned from
            // there decides what follows.
            pro_seigyo = AppState.MAIN_STORAGE_LOAD_STATUS_INIT;
        }

        /// アプリの初期化
        public int setAppProcessPlayer(SpriteBatch ispriteBatch, Player iplayerObj, Texture2D itexture)
        {
            // 変数コピー
            playerObj = iplayerObj;
            spriteBatch = ispriteBatch;
            texturePlayer = itexture;
            // The player receives the batch and its texture here, and keeps them for its own later
            // draws.
            playerObj.spriteBitMapSet(spriteBatch, texturePlayer);
            return (1);
        }

        /// アプリの初期化
        public int setAppProcessMap(MapRead imapObj, Texture2D itextureBG, Texture2D itextureBG2) 
        {
            // 変数コピー
            mapObj = imapObj;
            textureBG = itextureBG;
            textureBG2 = itextureBG2;

            return (1);
        }

        /// アプリの初期化
        public int setAppProcessString(StringView istrObj, Texture2D itextureStr)
        {
            // 変数コピー
            strObj = istrObj;
            textureStr = itextureStr;

            return (1);
        }

        /// アプリの初期化
        public int setAppProcessAudio(AudioBase iaudioObj)
        {
            // 変数コピー
            audioObj = iaudioObj;

            // Reads playerObj, so setAppProcessPlayer must be called before this method.
            playerObj.waveSoundSet(audioObj);
            return (1);
        }


        /// アプリの初期化
        public int setAppProcessEnemy(CharaObjectManager ienemyObj, Texture2D itextureEnemy)
        {
            // 変数コピー
            enemyObj = ienemyObj;
            textureEnemy = itextureEnemy;

            // Passes audioObj on, so setAppProcessAudio must run first. Otherwise the enemy
            // manager receives the field's default null.
            enemyObj.waveSoundSet(audioObj);
            return (1);
        }

        /// アプリの初期化
        public int setAppProcessTitle(Title ititleObj, Texture2D itextureTitle, Texture2D itextureTitle2,
            Texture2D itexturePlayer, Texture2D itextureIllust01, Texture2D itextureIllust02)
        {
            // 変数コピー
            titleObj = ititleObj;
            textureTitle = itextureTitle;
            textureTitle2 = itextureTitle2;
            textureIllust01 = itextureIllust01;
            textureIllust02 = itextureIllust02;

            // The player texture goes straight from the argument to the title; this method does
            // not store it in texturePlayer.
            titleObj.TitleSet(itextureTitle, itextureTitle2, itexturePlayer, itextureIllust01, itextureIllust02);
            // Like the enemy setter, this needs setAppProcessAudio to have run first.
            titleObj.waveSoundSet(audioObj);
            return (1);
        }

        /// アプリの実行
        public int mainAppProcess()
        {
            // Init chain. It is else-if, so only one init branch runs per call, even when a branch
            // sets pro_seigyo to another init state.
            if (pro_seigyo == AppState.MAIN_GAME_INIT)
            {
                // Stage視聴を初期化
                playerObj.playerGameStartInit();
                // キャラ画像の読み込み
                enemyObj.CharaObjectLoad(spriteBatch, textureEnemy);

                // 文字表示を初期化
                strObj.CharaObjectInit();
                strObj.CharaObjectMake(strObj.CharaObjectSearch(), 1, "Test", 50, 50, 100, 100, 300);
                // プロセスカイ！
                pro_seigyo = AppState.MAIN_GAME_PLAYER_SELECT_INIT;
            }
            else if (pro_seigyo == AppState.MAIN_GAME_PLAYER_SELECT_INIT)
            {
                // プロセスカイ！
                pro_seigyo = AppState.MAIN_GAME_PLAYER_SELECT_LOOP;
            }
            else if (pro_seigyo == AppState.MAIN_GAME_STAGE_INIT)
            {
                // マップ読み込み
                mapObj.stageRead(0);
                // 背景読み込み
                mapObj.stageBGRead(0);

                // Enemies listed in the map are read in before miniCharaPut adds the random ones.
                enemyObj.CharaObjectReadFromMap(mapObj, 1);

                mapObj.SetCloseFlag(0);
                mapObj.SetOpenFlag(0);

                // ミニキャラ設置
                miniCharaPut();

                // プレイヤーを初期化
                playerObj.playerStageInit();
                // プレイヤーと文字表示を初期化
                stageInitCommon();
                // The loop chain below is checked after this chain, so mainMyStageViewLoop also
                // runs in this same call.
                pro_seigyo = AppState.MAIN_STAGE_VIEW_LOOP;
            }
            else if (pro_seigyo == AppState.MAIN_GAME_RESTAGE_INIT)
            {
                // マップ読み込み
                mapObj.stageRead(0);
                // 背景読み込み
                mapObj.stageBGRead(0);

                enemyObj.CharaObjectReadFromMap(mapObj, 1);
                mapObj.SetCloseFlag(0);
                mapObj.SetOpenFlag(0);
                // ミニキャラ設置
                miniCharaPut();

                // プレイヤーを初期化
                playerObj.playerReStageInit();
                // プレイヤーと文字表示を初期化
                stageInitCommon();
                // Same as the stage init above, except that the player is reset with
                // playerReStageInit.
                pro_seigyo = AppState.MAIN_STAGE_VIEW_LOOP;
            }
            else if (pro_seigyo == AppState.MAIN_STAGE_TIME_VIEW_INIT)
            {
                // プレイヤーと文字表示を初期化
                strObj.CharaObjectInit();
                // Text objects are cleared before Title's time-view init, so it starts from an
                // empty set. If the state it returns is a loop state, that loop runs in this same
                // call.
                pro_seigyo = mainStageTimeViewInit();
            }
            else if (pro_seigyo == AppState.MAIN_CLEAR_VIEW_INIT)
            {
                // プロセスカイ！
                pro_seigyo = mainClearViewInit();
            }
            else if (pro_seigyo == AppState.MAIN_ENDING_VIEW_INIT)
            {
                // プロセスカイ！
                pro_seigyo = mainEndingViewInit();
            }
            else if (pro_seigyo == AppState.MAIN_STORAGE_LOAD_STATUS_INIT)
            {
                // プロセスカイ！
                pro_seigyo = mainLoadStatusInit();
            }
            else if (pro_seigyo == AppState.MAIN_STORAGE_SAVE_STATUS_INIT)
            {
                // プロセスカイ！
                pro_seigyo = mainSaveStatusInit();
            }

            // Loop chain, checked after the init chain with no else between them. A state set
            // above is therefore handled in the same call: MAIN_GAME_STAGE_INIT becomes
            // MAIN_STAGE_VIEW_LOOP, and its loop runs at once. MAIN_GAME_INIT becomes
            // MAIN_GAME_PLAYER_SELECT_INIT, which has no loop branch, so that call draws nothing
            // here.
            if (pro_seigyo == AppState.MAIN_CONNECT_PAD_SELECT_LOOP)
            {
                pro_seigyo = mainPadSelectLoop();
            }
            else if (pro_seigyo == AppState.MAIN_TITLE_LOOP)
            {
                pro_seigyo = mainTitleLoop();
            }
            else if (pro_seigyo == AppState.MAIN_GAME_PLAYER_SELECT_LOOP)
            {
                pro_seigyo = mainMyPlayerSelectLoop();
            }
            else if (pro_seigyo == AppState.MAIN_STAGE_VIEW_LOOP)
            {
                pro_seigyo = mainMyStageViewLoop();
            }
            else if (pro_seigyo == AppState.MAIN_GAME_LOOP)
            {
                pro_seigyo = mainGameLoop();
            }
            else if (pro_seigyo == AppState.MAIN_GAME_PAUSE)
            {
                pro_seigyo = mainMyPauseViewLoop();
            }
            else if (pro_seigyo == AppState.MAIN_STAGE_TIME_VIEW_LOOP)
            {
                pro_seigyo = mainStageTimeViewLoop();
            }
            else if (pro_seigyo == AppState.MAIN_CLEAR_VIEW_LOOP)
            {
                pro_seigyo = mainClearViewLoop();
            }
            else if (pro_seigyo == AppState.MAIN_ENDING_VIEW_LOOP)
            {
                pro_seigyo = mainEndingViewLoop();
            }
            else if (pro_seigyo == AppState.MAIN_STORAGE_LOAD_STATUS_LOOP)
            {
                pro_seigyo = mainLoadStatusLoop();
            }
            else if (pro_seigyo == AppState.MAIN_STORAGE_SAVE_STATUS_LOOP)
            {
                pro_seigyo = mainSaveStatusLoop();
            }
            else if (pro_seigyo == AppState.MAIN_STORAGE_SAVE_STATUS_END)
            {
                pro_seigyo = mainSaveStatusEnd();
            }
            // Always returns 1; the state is kept only in pro_seigyo.
            return (1);
        }

        /// <summary>
        /// Each loop and init helper below returns the next state from Title, and mainAppProcess
        /// stores it in pro_seigyo.
        /// </summary>
        public int mainPadSelectLoop()
        {
            // プレイ選択ループ
            return (titleObj.PadSelect(appControlStateObj, spriteBatch, strObj, playerObj, mapObj));
        }

        public int mainTitleLoop()
        {
            // プレイ選択ループ
            int seigyo;
            titleObj.TitleSpriteOn(spriteBatch, strObj, playerObj);
            seigyo = titleObj.TitleSelect(appControlStateObj, mapObj, playerObj);
            // Stage BGM is stopped on every title frame, after the selection step.
            audioObj.BGMStageStop();
            return (seigyo);
        }

        public int mainMyPlayerSelectLoop()
        {
            // Input is handled before drawing, so the view shows this frame's selection.
            int seigyo = titleObj.MyPlayerSelect(appControlStateObj, playerObj);
            titleObj.MyPlayerSelectView(spriteBatch, strObj, playerObj);
            return (seigyo);
        }

        public int mainMyStageViewLoop()
        {
            // プレイ選択ループ
            int seigyo = titleObj.MyStageView(spriteBatch, strObj, playerObj, mapObj);
            // Stage BGM is also stopped every frame while the stage view is shown.
            audioObj.BGMStageStop();
            return (seigyo);
        }

        public int mainGameLoop()
        {
            // Starts as MAIN_GAME_LOOP. playerControl and then playerStateCount may replace it,
            // and the value left after playerStateCount is returned.
            int seigyo = AppState.MAIN_GAME_LOOP;    // 分岐する可能性のある制御
            // Input and movement run before any drawing, so the map and the player are drawn at
            // this frame's position.
            seigyo = playerObj.playerControl(seigyo, appControlStateObj, mapObj);
            playerObj.playerSpriteMove(mapObj, strObj, enemyObj);
            mapObj.GetMapPartsNo((int)(playerObj.getX()), (int)(playerObj.getY()));
            mapObj.MapBGSpriteOnScroll(spriteBatch, textureBG2, (int)(playerObj.getX()), (int)(playerObj.getY()));
            mapObj.MapSpriteOnScroll(spriteBatch, textureBG, (int)(playerObj.getX()), (int)(playerObj.getY()), playerObj, enemyObj);
            // Drawn at the map's follow coordinates, which are read after this frame's map scroll
            // draw.
            playerObj.playerSpriteOn(mapObj.getFollowMapX(), mapObj.getFollowMapY());
            mapObj.EffectSpriteOn(spriteBatch, textureBG, (int)(playerObj.getX()), (int)(playerObj.getY()));

            // 敵を実際に動かす
            enemyObj.CharaObjectVibrationJudge(playerObj, mapObj, strObj);
            // Enemies react, move, then check collisions against the player position already
            // updated this frame.
            enemyObj.CharaObjectMove(playerObj, mapObj);
            enemyObj.CharaObjectCollision(playerObj, mapObj, strObj);
            enemyObj.CharaObjectSpriteOn(mapObj.getFollowMapX(), mapObj.getFollowMapY());

            mainGameStr();
            playerObj.playerLifeSpriteOn(strObj);
            playerObj.playerPowerSpriteOn();
            titleObj.MyRedCoinSpriteOn(spriteBatch, strObj, playerObj);

            // Integer math, for example: a miss count of 60500 gives (61000 - 60500) / 10 = 50,
            // drawn as "50". A count of 60000 gives 100, which is outside 0..99, so "00" is drawn.
            // Counts above 61000 give negative values, which are also drawn as "00".
            int mutekiTime = (61000 - playerObj.getMissCount()) / 10;
            // The counter is drawn only when getMutekiFlag returns exactly 2.
            if (playerObj.getMutekiFlag() == 2)
            {
                if (mutekiTime < 0 || mutekiTime > 99)
                {
                    mutekiTime = 0;
                }
                strObj.DrawString(mutekiTime.ToString("D2"), 512, 416);
            }
            // Text objects made with CharaObjectMake are drawn after the HUD strings.
            strObj.CharaObjectSpriteOn();
            playerObj.upDateHiScore();
            // Runs after the drawing and the hi-score update. Its result is the state this frame
            // returns.
            seigyo = playerObj.playerStateCount(seigyo, mapObj);
            // BGM is updated last, after the state count for this frame.
            audioObj.BGMStagePlay(playerObj, mapObj);
            return (seigyo);
        }

        public int mainMyPauseViewLoop()
        {
            // The pause screen redraws both map layers at the player's current position without
            // moving anything, so the stage stays visible behind the pause view.
            mapObj.MapBGSpriteOnScroll(spriteBatch, textureBG2, (int)(playerObj.getX()), (int)(playerObj.getY()));
            mapObj.MapSpriteOnScroll(spriteBatch, textureBG, (int)(playerObj.getX()), (int)(playerObj.getY()), playerObj, enemyObj);
            // プレイ選択ループ
            return (titleObj.MyPauseView(appControlStateObj, strObj, playerObj, mapObj));
        }

        /// <summary>
        /// Title's result is returned unchanged. If it is a loop state, that loop runs in the same
        /// mainAppProcess call.
        /// </summary>
        public int mainStageTimeViewInit()
        {
            // プレイ選択ループ
            return (titleObj.MyStageTimeViewInit(strObj, playerObj));
        }
        public int mainStageTimeViewLoop()
        {
            // プレイ選択ループ
            int seigyo = titleObj.MyStageTimeView(spriteBatch, appControlStateObj, strObj, playerObj, mapObj);
            // Text objects are drawn after Title's time view.
            strObj.CharaObjectSpriteOn();
            return (seigyo);
        }

        public int mainClearViewInit()
        {
            // プレイ選択ループ
            return (titleObj.MyClearViewInit(strObj, playerObj));
        }
        public int mainClearViewLoop()
        {
            // プレイ選択ループ
            return (titleObj.MyClearView(spriteBatch, appControlStateObj, strObj, playerObj, mapObj));
        }
        public int mainEndingViewInit()
        {
            // プレイ選択ループ
            return (titleObj.MyEndingViewInit(strObj, playerObj));
        }

        public int mainEndingViewLoop()
        {
            // プレイ選択ループ
            return (titleObj.MyEndingView(spriteBatch, appControlStateObj, strObj, playerObj, mapObj));
        }

        public int mainLoadStatusInit()
        {
            // プレイ選択ループ
            return (titleObj.MyStorageLoadInit(strObj, playerObj, mapObj));
        }

        public int mainLoadStatusLoop()
        {
            // プレイ選択ループ
            return (titleObj.MyStorageLoad(spriteBatch, appControlStateObj, strObj, playerObj, mapObj));
        }

        public int mainSaveStatusInit()
        {
            // プレイ選択ループ
            return (titleObj.MyStorageSaveInit(strObj, playerObj, mapObj));
        }

        public int mainSaveStatusLoop()
        {
            // プレイ選択ループ
            return (titleObj.MyStorageSave(spriteBatch, appControlStateObj, strObj, playerObj, mapObj));
        }

        public int mainSaveStatusEnd()
        {
            // プレイ選択ループ
            return (titleObj.MyStorageSaveEnd(spriteBatch, appControlStateObj, strObj, playerObj, mapObj));
        }

        /// <summary>
        /// Shared by stage init and restage init. It moves the player and the map follow point to
        /// the stored restart coordinates, truncating them to int for the map. It then clears all
        /// text objects and queues the norma label.
        /// </summary>
        public int stageInitCommon()
        {
            // プレイヤーの座標再設定
            playerObj.setX(playerObj.getReX());
            playerObj.setY(playerObj.getReY());
            mapObj.setFollowMapX((int)playerObj.getReX());
            mapObj.setFollowMapY((int)playerObj.getReY());

            // オブジェクトマネージャを初期化
            strObj.CharaObjectInit();
            // ノルマを出す
            strObj.CharaObjectMake(strObj.CharaObjectSearch(), 6, "]Norma", 512, 88, 100, 100, 300 // 画面表示まで調整
            );
            // Only stage number 1 gets the two tutorial lines.
            if (mapObj.getStageNo() == 1)
            {
                // チュートリアルを出す
                strObj.CharaObjectMake(strObj.CharaObjectSearch(), 5, "A   Button: Jump", 80, 128, 100, 100, 360 // 画面表示まで調整
                );
                strObj.CharaObjectMake(strObj.CharaObjectSearch(), 5, "A+A Button: Hip", 80, 160, 100, 100, 360 // 画面表示まで調整
                );
            }
            return (1);
        }
        /// <summary>
        /// Scatters randomly placed enemies over the map. Every stage gets 20 with the value 10,
        /// plus a set chosen by stage number range. Stages outside 0..20 get only those first 20.
        /// </summary>
        public int miniCharaPut()
        {
            // 乱数設定
            Random rand = new Random();

            // 敵
            for (int i = 0; i < 20; i++)
            {
                // X falls in [800, width*32). For example, a width of 100 gives rand.Next(0, 2400)
                // + 800, that is 800..3199, and Y falls in 0..319. The map width must be at least
                // 25, because Random.Next throws when its upper bound is below its lower bound. A
                // width of exactly 25 always gives x = 800.
                enemyObj.CharaObjectMake(enemyObj.CharaObjectSearch(), 10, rand.Next(0, mapObj.getWorldMapWidth() * 32 - 800) + 800, rand.Next(0, 320), 0);
            }
            // Stages 0..5 get 15 each with the values 61 and 62, 30 in all. Each later range of
            // five stages gets 20 with a single value.
            if (mapObj.getStageNo() >= 0 && mapObj.getStageNo() <= 5)
            {
                for (int i = 0; i < 15; i++)
                {
                    enemyObj.CharaObjectMake(enemyObj.CharaObjectSearch(), 61, rand.Next(0, mapObj.getWorldMapWidth() * 32 - 800) + 800, rand.Next(0, 320), 0);
                }
                for (int i = 0; i < 15; i++)
                {
                    enemyObj.CharaObjectMake(enemyObj.CharaObjectSearch(), 62, rand.Next(0, mapObj.getWorldMapWidth() * 32 - 800) + 800, rand.Next(0, 320), 0);
                }
            }

            if (mapObj.getStageNo() >= 6 && mapObj.getStageNo() <= 10)
            {
                for (int i = 0; i < 20; i++)
                {
                    enemyObj.CharaObjectMake(enemyObj.CharaObjectSearch(), 63, rand.Next(0, mapObj.getWorldMapWidth() * 32 - 800) + 800, rand.Next(0, 320), 0);
                }
            }

            if (mapObj.getStageNo() >= 11 && mapObj.getStageNo() <= 15)
            {
                for (int i = 0; i < 20; i++)
                {
                    enemyObj.CharaObjectMake(enemyObj.CharaObjectSearch(), 64, rand.Next(0, mapObj.getWorldMapWidth() * 32 - 800) + 800, rand.Next(0, 320), 0);
                }
            }

            if (mapObj.getStageNo() >= 16 && mapObj.getStageNo() <= 20)
            {
                for (int i = 0; i < 20; i++)
                {
                    enemyObj.CharaObjectMake(enemyObj.CharaObjectSearch(), 65, rand.Next(0, mapObj.getWorldMapWidth() * 32 - 800) + 800, rand.Next(0, 320), 0);
                }
            }

            return (1);
        }

        /// <summary>
        /// Draws the HUD text on each game frame. Numbers are zero-padded: a score of 1234 with D8
        /// becomes "00001234", and 7 coins with D3 become "007".
        /// </summary>
        public int mainGameStr()
        {
            // スコアを出す
            strObj.DrawString("Score", 32, 24);
            strObj.DrawString(playerObj.getScore().ToString("D8"), 130, 24);

            // myhiスコアを出す
            strObj.DrawString("Hi-Score", 288, 24);
            strObj.DrawString(playerObj.getHiScore().ToString("D8"), 432, 24);

            // myコイン数を出す
            strObj.DrawString("Coin", 32, 416);
            strObj.DrawString(playerObj.getMyCoin().ToString("D3"), 130, 416);

            // When getMaxObjNum is 0, the beaten/norma counter is replaced by the word Boss.
            if (enemyObj.getMaxObjNum() != 0)
            {
                // ノルマ
                strObj.DrawString(enemyObj.getBeatNum().ToString("D3"), 448, 56);
                strObj.DrawString("/", 496, 56);
                strObj.DrawString(enemyObj.getNormaNum().ToString("D3"), 512, 56);
            }
            else
            {
                strObj.DrawString("Boss", 480, 56);
            }
            // The prompt appears only when IsNormaClear returns exactly 1.
            if (enemyObj.IsNormaClear() == 1)
            {
                // Go Crystal or ドアを開けろ
                strObj.DrawString("Go Crystal!", 400, 344);
            }
            // タイムを出す
            strObj.DrawString(playerObj.getMyTime().ToString("D5"), 336, 416);

            return (1);
        }
    }
}
