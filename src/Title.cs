/*
 * Runs the title menu and the screens around gameplay: player-type select, the stage intro and
 * game-over card, pause, the stage-time ranking table, the clear and ending pictures, controller
 * selection, and save and load. The app's state machine calls each screen method once per frame,
 * and the method returns the AppState value for the next frame; the *Init methods reset their
 * counters and return the matching loop state. Fields such as tileOffsetX/Y, rightKey/leftKey and
 * stageNo are shared by several screens, so the scrolling background and the key latches carry
 * over from one screen to the next. Saving and loading open the XNA Guide storage selector once,
 * then poll flags that its callbacks set, while saveGameDataC holds the playerData record that is
 * copied to and from Player. TitleSet and waveSoundSet must be called before the drawing and voice
 * paths use the textures and audioBase.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace WindowsGame1
{
    /// <summary>
    /// Holds all per-screen state between frames; no method here blocks, so every timed effect is a
    /// frame counter stepped on each call.
    /// </summary>
    class Title
    {
        /// <summary>
        /// Edge latches: 1 means the key has already acted and must be released (which resets it to
        /// 0) before it acts again. startKey starts at 1, so a Start press held over from the
        /// previous screen is ignored.
        /// </summary>
        int startKey;
        int rightKey;
        int leftKey;
        /// <summary>
        /// Frames the right or left input has been held since it last fired; reaching 20 clears the
        /// latch, so a held key repeats every 20 frames.
        /// </summary>
        int rightKeyCount;
        int leftKeyCount;
        /// <summary>
        /// Pixel position of the title menu cursor. The Y value also picks the menu row (273..303
        /// difficulty, 305..335 stage, 337..367 quit), and TitleSelect clamps it to 289..351.
        /// </summary>
        int selectCursorX;
        int selectCursorY;
        /// <summary>
        /// Stage chosen on the title menu, from 1 up to the current maximum. MyStageView and
        /// MyPauseView copy the map's current stage back into it when they return to the title.
        /// </summary>
        int stageNo;
        /// <summary>
        /// Frame counters and the values they drive for the title's timed rotate and grow cycles,
        /// both stepped in TitleSpriteOn.
        /// </summary>
        int titleAngleCount;
        float titleAngle;
        int titleScaleCount;
        float titleScale;
        /// <summary>
        /// Scroll offset, 0..31, for the tiled backgrounds. Each background-drawing screen advances
        /// it once per call, so the scroll continues across screen changes.
        /// </summary>
        int tileOffsetX;
        int tileOffsetY;
        /// <summary>
        /// Extra X indent (0 or 16) for the title menu label whose row holds the cursor;
        /// TitleSelect sets it and TitleSpriteOn reads it.
        /// </summary>
        int titleDifficulty_X;
        int titleStage_X;
        int titleQuit_X;

        /// <summary>
        /// Highlighted player type, kept in 0..2 by MyPlayerSelect and applied to Player only on
        /// confirm.
        /// </summary>
        int selectPlayerType;
        /// <summary>
        /// Frames spent on the stage intro or game-over card; it is reset to 0 when that card ends.
        /// </summary>
        int stageViewCount;

        /// <summary>
        /// Same latch rule as startKey for the pause confirm; it starts at 1, so the Start press
        /// that opened pause must be released first.
        /// </summary>
        int pausePauseKey;
        int selectPauseCursorX;
        int selectPauseCursorY;

        /// <summary>
        /// Set to 1 only by MyStorageSaveEnd; callers read it through GetQuitFlag.
        /// </summary>
        int quitFlag;
        /// <summary>
        /// Cycles 0..400 and times the alternating prompt on the title and pad-select screens.
        /// </summary>
        int jp_eng_time;
        int rankIllustNo;
        int clearEventViewCount;
        /// <summary>
        /// Frame counters for the clear picture (ends after 120) and the ending picture (ends after
        /// 300).
        /// </summary>
        int endingCount;
        private Texture2D texture;
        private Texture2D textureTitle2;
        private Texture2D texturePlayer;
        private Texture2D textureIllust01;
        private Texture2D textureIllust02;
        /// <summary>
        /// Rank names indexed by RankFormTime, where 0 is the best (lowest total time). TitleInit
        /// fills indices 0-21 only.
        /// </summary>
        private string[] rankStr = new string[30];

        private AudioBase audioBase;

        /// <summary>
        /// GameData copy with its own array; the save and load paths below read and write
        /// saveGameDataC instead.
        /// </summary>
        public GameData saveGameData;
        /// <summary>
        /// The playerData record that is serialized to and from the save file.
        /// </summary>
        public playerData saveGameDataC;
        /// <summary>
        /// Load handshake: GameLoadRequested makes sure the selector opens once, the callback sets
        /// loadEndFlag when it finishes, and loadCompletion is true only after a successful
        /// deserialize.
        /// </summary>
        private bool GameLoadRequested;
        private int loadStateCounter;
        private bool loadCompletion;
        private bool loadEndFlag;
        private int loadStartCounter;
        private bool loadStartFlag;
        /// <summary>
        /// Save handshake with the same pattern; saveError makes MyStorageSave send the game back
        /// to the title instead of the quit path.
        /// </summary>
        private bool GameSaveRequested;
        private int saveStateCounter;
        private bool saveEndFlag;
        private bool saveError;
        private bool saveStartFlag;
        private DateTime saveDateTime = new DateTime();
        /// <summary>
        /// Filled by MyGetStorageDevice from the opened container.
        /// </summary>
        private string storageContainerName = "";
        private string storageContainerPath = "";

        /// <summary>
        /// Marked [Serializable]. Its two-dimensional stageTimeDiff is indexed [difficulty, stage].
        /// </summary>
        [Serializable]
        public struct GameData
        {
            public int hiScore;
            public int currentMaxStage;
            public int[,] stageTimeDiff;
        }


        /// <summary>
        /// Allocates the save buffers, then runs the same resets the title and pause screens use.
        /// TitleSet and waveSoundSet must still follow before any drawing or voice playback.
        /// </summary>
        public Title()
        {
            jp_eng_time = 0;
            saveGameDataC = new playerData();
            GameLoadRequested = false;
            loadStateCounter = 0;
            loadCompletion = false;
            loadEndFlag = false;
            loadStartCounter = 0;
            loadStartFlag = false;
            GameSaveRequested = false;
            saveStateCounter = 0;
            saveEndFlag = false;
            saveStartFlag = false;
            // GameData is a struct, so this field holds a null array until this allocation: 4
            // difficulty slots by 100 stages.
            this.saveGameData.stageTimeDiff = new int[4, 100];
            TitleInit();
            stageViewCount = 0;
            MyPauseViewInit();
        }

        /// <summary>
        /// Resets the menu cursor, animation counters, latches and rank names. Latches start at 1,
        /// so keys held at entry do nothing until released. It always returns 1.
        /// </summary>
        public int TitleInit()
        {
            startKey = 1;
            rightKey = 1;
            leftKey = 1;
            rightKeyCount = 0;
            leftKeyCount = 0;
            // Y 320 lies in the Stage row (305..335), so the menu opens on stage selection.
            selectCursorX=208;
            selectCursorY = 320;
            stageNo = 1;
            titleAngleCount=0;
            titleAngle=0.0f;
            titleScaleCount=0;
            titleScale=0.0f;
            tileOffsetX = 0;
            tileOffsetY = 0;
            titleDifficulty_X = 0;
            titleStage_X = 0;
            titleQuit_X = 0;

            selectPlayerType = 0;
            quitFlag = 0;
            rankIllustNo = 0;
            // Ordered from the best rank at index 0 to the worst at 18, matching the time bands in
            // RankFormTime.
            rankStr[0]="elephant";
            rankStr[1]="rhinoceros";
            rankStr[2]="hippopotamus";
            rankStr[3]="giraffe";
            rankStr[4]="tiger";
            rankStr[5]="lion";
            rankStr[6]="bear";
            rankStr[7]="jaguar";
            rankStr[8]="boar";
            rankStr[9]="leopard";
            rankStr[10]="gorilla";
            rankStr[11]="cheetah";
            rankStr[12]="wolf";
            rankStr[13]="hyena";
            rankStr[14]="dog";
            rankStr[15]="cat";
            rankStr[16]="hen";
            rankStr[17]="rabbit";
            rankStr[18]="rat";
            // Indices 19-21 print as placeholders; MyStageTimeViewInit clamps its lookups to 20.
            // Indices 22-29 are left null here.
            rankStr[19]="---";
            rankStr[20]="---";
            rankStr[21]="---";

            endingCount = 0;
            clearEventViewCount = 0;

            return (1);
        }

        /// <summary>
        /// Stores the textures used by every drawing method: texture is the shared sprite sheet,
        /// textureTitle2 the full-screen title, texturePlayer the player frames, and the two illust
        /// textures are stacked 640x480 pictures.
        /// </summary>
        public int TitleSet(
          Texture2D itexture,
          Texture2D itextureTitle2,
          Texture2D itexturePlayer,
          Texture2D itextureIllust01,
          Texture2D itextureIllust02
          )
        {
            texture = itexture;
            textureTitle2 = itextureTitle2;
            texturePlayer = itexturePlayer;
            textureIllust01 = itextureIllust01;
            textureIllust02 = itextureIllust02;
            return (1);
        }


        /// <summary>
        /// Draws one title frame and also steps its animation counters, so calling it more than
        /// once per frame speeds up the animation. The layer depths (0.35 background tiles, 0.34
        /// title image, 0.335 logo tiles, 0.3 sprites and text) only order these sprites when the
        /// caller's SpriteBatch.Begin uses a depth sort mode.
        /// </summary>
        public int TitleSpriteOn(SpriteBatch spriteBatch, StringView strObj, Player playerObj)
        {
            // Held at false, so the prompt below always takes the timed branch driven by
            // jp_eng_time.
            Boolean isSpaceKeyMessage = false;

            float jumpX = 192;
            float jumpY = 224;
            float hipX = 384;
            float hipY = 224;
            float clearX = 96;
            float clearY = 224;
            float moveX = 64;
            float moveY = 384;

            Vector2 gamenPos = new Vector2(0, 0);
            Rectangle gamenRectYoko = new Rectangle(0, 0, 640, 480);
            Vector2 backPos = new Vector2(0, 0);
            Rectangle backBlock = new Rectangle(32, 224, 32, 32);
            Color backColor = new Color(180, 180, 180, 180);

            Vector2 logoPos = new Vector2(0, 0);
            Rectangle logoRect = new Rectangle(128, 320, 32, 32);
            Vector2 jpMenuPos = new Vector2(48, 416);
            Rectangle jpMenu = new Rectangle(160, 224, 32, 32);
            Vector2 engMenuPos = new Vector2(80, 416);
            Rectangle engMenu = new Rectangle(288, 224, 192, 32);
            Vector2 jumpPos = new Vector2(jumpX, jumpY);
            Rectangle jump = new Rectangle(128, 256, 32, 32);
            Vector2 hipPos = new Vector2(hipX, hipY);
            Vector2 clearPos = new Vector2(clearX, clearY);
            Rectangle clear = new Rectangle(128, 224, 32, 32);
            Vector2 clearPos2 = new Vector2(clearX - 8, clearY - 96);
            Rectangle clear2 = new Rectangle(48, 0, 48, 80);
            Vector2 playerClearPos = new Vector2(clearX + 32, clearY);
            Rectangle playerClear = new Rectangle(32, 288, 32, 32);
            Vector2 playerClearPos2 = new Vector2(clearX - 32, clearY);
            Rectangle playerClear2 = new Rectangle(0, 288, 32, 32);
            Vector2 playerHipPos = new Vector2(jumpX + 32, jumpY - 96 - 16);
            Rectangle playerHip = new Rectangle(96, 80, 48, 80);
            Vector2 playerJumpPos = new Vector2(hipX + 32, hipY - 96);
            Rectangle playerJump = new Rectangle(240, 80, 48, 80);

            Vector2 movePos = new Vector2(moveX, moveY);
            Rectangle move = new Rectangle(0, 320, 32, 32);

            // Wraps at 32, one tile width, so the shifted grid tiles without a visible seam.
            tileOffsetX++;
            tileOffsetY++;
            if (tileOffsetX > 31)
            {
                tileOffsetX = 0;
            }
            if (tileOffsetY > 31)
            {
                tileOffsetY = 0;
            }
            int i;
            int j;
            // 21 columns by 16 rows of 32-px tiles starting at offset minus 32: x runs from
            // -32+off to 608+off and y from -32+off to 448+off, covering 640x480 at any offset
            // 0..31.
            for (i = 0; i < 21; i++)
            {
                for (j = 0; j < 16; j++)
                {
                    backPos.X = (i * 32) + (tileOffsetX - 32);
                    backPos.Y = (j * 32) + (tileOffsetY - 32);
                    spriteBatch.Draw(texture, backPos, backBlock, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1, SpriteEffects.None, 0.35f);
                }
            }
            // Full 640x480 title picture, drawn with a depth just in front of the scrolling tiles.
            spriteBatch.Draw(textureTitle2, gamenPos, gamenRectYoko, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1, SpriteEffects.None, 0.34f);

            String strStage = String.Format("{0:D2}", stageNo);
            // Cycle of 2000 frames: the angle grows by 1 per frame for counts 1..719, is held at 0
            // for counts 720..1999, and the counter then returns to 0.
            titleAngleCount++;
            if (titleAngleCount >= 0 && titleAngleCount < 720)
            {
                titleAngle = titleAngle + 1;
            }
            else
            {
                if (titleAngleCount >= 720 && titleAngleCount < 2000)
                {
                    titleAngle = 0;
                }
                else
                {
                    titleAngleCount = 0;
                }
            }
            // Cycle of 2000 frames: scale grows by 0.0025 for counts 1..399 (about 1.0 at the
            // top), holds for 400..1199, shrinks from 1200 and is clamped at 0 (it reaches 0 by
            // about 1599), and resets at 2000.
            titleScaleCount++;
            if (titleScaleCount >= 0 && titleScaleCount < 400)
            {
                titleScale = titleScale + 0.0025f;
            }
            else
            {
                if (titleScaleCount >= 400 && titleScaleCount < 800)
                {
                }
                else
                {
                    if (titleScaleCount >= 800 && titleScaleCount < 1200)
                    {
                    }
                    else
                    {
                        if (titleScaleCount >= 1200 && titleScaleCount < 2000)
                        {
                            titleScale = titleScale - 0.0025f;
                            if (titleScale < 0.0f)
                            {
                                titleScale = 0;
                            }
                        }
                        else
                        {
                            titleScaleCount = 0;
                            titleScale = 0;
                        }
                    }
                }
            }
            // Counts 1601..1999 come after the scale has shrunk back to 0, so the demonstration
            // panel (clear block, jump blocks, player poses and the logo tile field) shows for the
            // last 399 frames of each cycle.
            if (titleScaleCount > 1600)
            {
                spriteBatch.Draw(texture, clearPos, clear, Color.White, MathHelper.ToRadians(0),
                    Vector2.Zero, 1, SpriteEffects.None, 0.3f);
                spriteBatch.Draw(texture, playerClearPos, playerClear, Color.White, MathHelper.ToRadians(0),
                    Vector2.Zero, 1, SpriteEffects.None, 0.3f);
                spriteBatch.Draw(texture, playerClearPos2, playerClear2, Color.White, MathHelper.ToRadians(0),
                    Vector2.Zero, 1, SpriteEffects.None, 0.3f);
                spriteBatch.Draw(texturePlayer, clearPos2, clear2, Color.White, MathHelper.ToRadians(0),
                    Vector2.Zero, 1, SpriteEffects.None, 0.3f);
                spriteBatch.Draw(texture, jumpPos, jump, Color.White, MathHelper.ToRadians(0),
                    Vector2.Zero, 1, SpriteEffects.None, 0.3f);
                spriteBatch.Draw(texturePlayer, playerHipPos, playerHip, Color.White, MathHelper.ToRadians(0),
                    Vector2.Zero, 1, SpriteEffects.None, 0.3f);
                spriteBatch.Draw(texture, hipPos, jump, Color.White, MathHelper.ToRadians(0),
                    Vector2.Zero, 1, SpriteEffects.None, 0.3f);
                // The Hip demonstration uses two block sprites side by side, 32 px apart.
                hipPos.X = hipPos.X + 32;
                spriteBatch.Draw(texture, hipPos, jump, Color.White, MathHelper.ToRadians(0),
                    Vector2.Zero, 1, SpriteEffects.None, 0.3f);
                spriteBatch.Draw(texturePlayer, playerJumpPos, playerJump, Color.White, MathHelper.ToRadians(0),
                    Vector2.Zero, 1, SpriteEffects.None, 0.3f);
                strObj.DrawString("Jump", jumpX + 48, jumpY);
                strObj.DrawString("Hip", hipX+80, hipY);
                // Logo tile field: i 2..17 and j 2..8 give x 64..544 and y 64..256 in 32-px steps.
                for (i = 2; i < 18; i++)
                {
                    for (j = 2; j < 9; j++)
                    {
                        logoPos.X = i * 32;
                        logoPos.Y = j * 32;
                        spriteBatch.Draw(texture, logoPos, logoRect, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1, SpriteEffects.None, 0.335f);
                    }
                }
            }
            strObj.DrawString("Score", 32, 24);
            strObj.DrawString(playerObj.getScore().ToString("D8"), 130, 24);

            strObj.DrawString("Hi-Score", 288, 24);
            strObj.DrawString(playerObj.getHiScore().ToString("D8"), 432, 24);

            // Difficulty values 0, 1 and 2 have their own names; every other value prints as Very
            // Hard.
            if (playerObj.getDifficulty() == 0)
            {
                strObj.DrawString("Easy", 240+titleDifficulty_X, 288);
            }
            else if (playerObj.getDifficulty() == 1)
            {
                strObj.DrawString("Normal", 240 + titleDifficulty_X, 288);
            }
            else if (playerObj.getDifficulty() == 2)
            {
                strObj.DrawString("Hard", 240 + titleDifficulty_X, 288);
            }
            else
            {
                strObj.DrawString("Very Hard", 240 + titleDifficulty_X, 288);
            }
            strObj.DrawString("Stage", 240 + titleStage_X, 320);
            strObj.DrawString(strStage, 336 + titleStage_X, 320);
            strObj.DrawString("Quit", 240+titleQuit_X, 352);
            // Advances the shared prompt timer. Counts 1..99 show the Start text, 201..299 show
            // the two menu sprites, and the rest of the 401-frame cycle shows nothing.
            plus_Jp_eng_time();
            if (isSpaceKeyMessage)
            {
                strObj.DrawString("Push Space Key", 48,416);
            }
            else
            {
                if (jp_eng_time > 0 && jp_eng_time < 100)
                {
                    strObj.DrawString("Push Start Button",48,416);
                }
                else
                {
                    if (jp_eng_time > 200 && jp_eng_time < 300)
                    {
                        spriteBatch.Draw(texture, jpMenuPos,jpMenu,Color.White,MathHelper.ToRadians(0),Vector2.Zero,1,SpriteEffects.None,0.3f);
                        spriteBatch.Draw(texture, engMenuPos, engMenu, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1, SpriteEffects.None, 0.3f);
                    }
                }
            }

            strObj.DrawString("@ 2010 pelvitia", 352, 416);

            // The cursor is drawn at the raw selectCursorY, so it glides 2 px per frame between
            // rows instead of snapping.
            strObj.DrawString(">", selectCursorX, selectCursorY);

            spriteBatch.Draw(texture, movePos, move, Color.White, MathHelper.ToRadians(0),
    Vector2.Zero, 1, SpriteEffects.None, 0.3f);

            strObj.DrawString("Rank", 112, 384);

            if (playerObj.getDebugMode() == 1)
            {
                strObj.DrawString("DeBug", 32, 128);
            }

            // The trial label follows the Guide's trial flag each frame, so it disappears once
            // that flag becomes false.
            if (Guide.IsTrialMode == true)
            {
				//閲覧モードの場合の処理
                strObj.DrawString("Trial version", 336, 384);
			}

            return (1);
        }

        /// <summary>
        /// Shows the red-coin icon next to the rank area only while Player reports a positive
        /// red-coin count. It always returns 1.
        /// </summary>
        public int MyRedCoinSpriteOn(SpriteBatch spriteBatch, StringView strObj, Player playerObj)
        {
            Vector2 redCoinPos = new Vector2(496, 416);
            Rectangle redCoin = new Rectangle(0, 384, 16, 16);
            if (playerObj.getMyRedCoin() > 0)
            {
                spriteBatch.Draw(texture, redCoinPos, redCoin, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1, SpriteEffects.None, 0.3f);
            }

            return (1);
        }

        /// <summary>
        /// Reads the title input for one frame and returns MAIN_TITLE_LOOP unless Start (game or
        /// save path) or the Z/LB input selects another state. It also updates the cursor, the
        /// stage number, the difficulty and the label indents.
        /// </summary>
        public int TitleSelect(ControlState ControlStateObj, MapRead mapObj, Player playerObj)
        {
            int ret = AppState.MAIN_TITLE_LOOP;

            // The two unlocks replace the map's maximum: at least 25 red coins over the first 25
            // stages gives 28 stages, and 10 or more perfect-enemy marks on top of that gives 30.
            int maxStage = mapObj.getMaxStage();
            if(playerObj.getTotalStageRedCoin(25)>=25)
            {
                maxStage = 28;
                if(playerObj.getTotalStagePerfectEnemy(25)>=10)
                {
                    maxStage = 30;
                }
            }

			// Voice mode is rewritten every frame from whether X or pad B is held, so the value in
			// effect when the title is left is the one the game keeps.
			if(ControlStateObj.getXState()==1 || ControlStateObj.getPadBButton()== 1 )	{
                playerObj.setVoiceMode(1);
			} else {
                playerObj.setVoiceMode(0);
			}


		if( ControlStateObj.getSpaceState()==1 || ControlStateObj.getPadStartButton()== 1 ){
			if(startKey == 0){
				// Any cursor below 336 starts the game, the difficulty row included. Cursor 336
				// and above leads into the save flow, which ends in MyStorageSaveEnd setting the
				// quit flag.
				if( selectCursorY < 336 ){
					mapObj.setStageNo(stageNo);
					ret = AppState.MAIN_GAME_INIT;
				}else{
					ret = AppState.MAIN_STORAGE_SAVE_STATUS_INIT;
				}
				startKey = 1;
			}
		} else {
			startKey = 0;
		}
		// Checked after Start, so holding Z or LB in the same frame overrides a Start selection
		// and opens the stage-time table.
		if( ControlStateObj.getZState()==1 || ControlStateObj.getPadLBButton()== 1 ){
			ret = AppState.MAIN_STAGE_TIME_VIEW_INIT;
		}
		// Right steps the stage on the Stage row or raises the difficulty on the Difficulty row.
		// Example: maxStage 28 and stageNo 28 wraps to 1.
		if(ControlStateObj.getRightState() == 1 || ControlStateObj.getPadRightButton()== 1 || ControlStateObj.getPadLeftStickRightOn()== 1){
			if(rightKey == 0){
				if(selectCursorY>304 && selectCursorY<336){
					stageNo++;
					if(stageNo>maxStage){
						stageNo = 1;
					}
                    // In trial mode the stage is also capped at the trial maximum, and anything
                    // above it wraps to 1.
                    if (Guide.IsTrialMode == true)
                    {
                        if (stageNo > mapObj.getTrialMaxStage())
                        {
                            stageNo = 1;
                        }
                    }
				}else if(selectCursorY>272 && selectCursorY<304){
					playerObj.plusDifficulty();
				}
				rightKey = 1;
				rightKeyCount = 0;
			}
		} else {
				rightKey = 0;
		}

        // Left mirrors Right; going below 1 wraps to maxStage, or to the trial maximum in trial
        // mode.
        if (ControlStateObj.getLeftState() == 1 || ControlStateObj.getPadLeftButton() == 1 || ControlStateObj.getPadLeftStickLeftOn() == 1)
        {
			if(leftKey == 0){
				if(selectCursorY>304 && selectCursorY<336){
					stageNo--;
					if(stageNo<1){
						stageNo = maxStage;
                        if (Guide.IsTrialMode == true)
                        {
                            stageNo = mapObj.getTrialMaxStage();
                        }
					}
				}else if(selectCursorY>272 && selectCursorY<304){
					playerObj.minusDifficulty();
				}
				leftKey = 1;
				leftKeyCount = 0;
			}
		} else {
				leftKey = 0;
		}

        // Auto-repeat: the frame that fires sets the count to 0, this block then counts 1, and on
        // the 20th held frame the latch clears, so the next frame fires again.
        if (ControlStateObj.getRightState() == 1 || ControlStateObj.getPadRightButton() == 1 || ControlStateObj.getPadLeftStickRightOn() == 1)
        {
			rightKeyCount++;
			if(rightKeyCount == 20){
				rightKeyCount = 0;
				rightKey = 0;
			}				
		}
        if (ControlStateObj.getLeftState() == 1 || ControlStateObj.getPadLeftButton() == 1 || ControlStateObj.getPadLeftStickLeftOn() == 1)
        {
			leftKeyCount++;
			if(leftKeyCount == 20){
				leftKeyCount = 0;
				leftKey = 0;
			}				
		}
        // Up and Down move the cursor continuously by 2 px per frame while held, unlike the
        // latched left and right inputs. Once the cursor has hit the 289 clamp it stays on odd
        // values, which skip the 304 and 336 row gaps.
        if (ControlStateObj.getUpState() == 1 || ControlStateObj.getPadUpButton() == 1 || ControlStateObj.getPadLeftStickUpOn()== 1)
        {
            selectCursorY=selectCursorY-2;
            if(selectCursorY<289){
                selectCursorY = 289;
            }
		}
        if (ControlStateObj.getDownState() == 1 || ControlStateObj.getPadDownButton() == 1 || ControlStateObj.getPadLeftStickDownOn()== 1)
        {
            selectCursorY=selectCursorY+2;
            if(selectCursorY>351){
                selectCursorY = 351;
            }
		}
		// Only the row that contains the cursor gets the 16-px indent; at exactly 304 or 336 no
		// row is indented.
		titleDifficulty_X = 0;
		if(selectCursorY>272 && selectCursorY<304){
			titleDifficulty_X = 16;
		}
		titleStage_X = 0;
		if(selectCursorY>304 && selectCursorY<336){
			titleStage_X = 16;
		}
		titleQuit_X = 0;
		if(selectCursorY>336 && selectCursorY<368){
			titleQuit_X = 16;
		}

		return(ret);
	}

    /// <summary>
    /// Draws the player-type chooser: fixed stat text for types A, B and C, a caret and player
    /// sprite under the highlighted type, and the shared scrolling background in a dimmer tint. It
    /// always returns 1.
    /// </summary>
    public int MyPlayerSelectView(SpriteBatch spriteBatch, StringView strObj, Player playerObj)
    {
        int offsetX = 128;
        int offsetY = 32;
        int typeNameAX = 240;
        int typeNameBX = 368;
        int typeNameCX = 496;
        int typeNameY = 128;
        int rectAX = 48;
        int rectAY = 176;
        int rectBX = 48;
        int rectBY = 208;
        int rectCX = 48;
        int rectCY = 240;
        int cursorX = 0;
        int imgY = 288;
        int clearX = 368;
        int clearY = 384;

        Vector2 backPos = new Vector2(clearX + 80, clearY);
        Rectangle backBlock = new Rectangle(128, 256, 32, 32);

        Vector2 playerPos = new Vector2(typeNameAX - 16, imgY);
        Rectangle playerRect = new Rectangle(48, 0, 48, 80);

        Vector2 backPos2 = new Vector2(0, 0);
        Rectangle backBlock2 = new Rectangle(192, 320, 32, 32);

        Color backColor = new Color(180, 180, 180, 255);

        strObj.DrawString("= Select Player Type =", offsetX, offsetY);
        strObj.DrawString("Type A", typeNameAX, typeNameY);
        strObj.DrawString("Type B", typeNameBX, typeNameY);
        strObj.DrawString("Type C", typeNameCX, typeNameY);
        strObj.DrawString("Max Speed", rectAX, rectAY);
        strObj.DrawString("Acceleration", rectBX, rectBY);
        strObj.DrawString("Etc", rectCX, rectCY);
        // The stat values are fixed text and are not read from Player.
        strObj.DrawString("5", typeNameAX + 48, rectAY);
        strObj.DrawString("3", typeNameAX + 48, rectBY);
        strObj.DrawString("-", typeNameAX + 48, rectCY);
        strObj.DrawString("3", typeNameBX + 48, rectAY);
        strObj.DrawString("5", typeNameBX + 48, rectBY);
        strObj.DrawString("-", typeNameBX + 48, rectCY);
        strObj.DrawString("3", typeNameCX + 48, rectAY);
        strObj.DrawString("4", typeNameCX + 48, rectBY);
        strObj.DrawString("Jump2", typeNameCX + 16, rectCY);
        strObj.DrawString("Push    Button", clearX, clearY);

        spriteBatch.Draw(texture, backPos, backBlock, Color.White, MathHelper.ToRadians(0),
Vector2.Zero, 1, SpriteEffects.None, 0.3f);

        // Any value other than 0 or 1 falls to Type C, matching the clamp in MyPlayerSelect.
        if (selectPlayerType == 0)
        {
            cursorX = typeNameAX;
        }
        else if (selectPlayerType == 1)
        {
            cursorX = typeNameBX;
        }
        else
        {
            cursorX = typeNameCX;
        }

        playerPos.X = cursorX + 32;
        playerPos.Y = imgY;

        strObj.DrawString("^", cursorX+48, imgY-16);

        spriteBatch.Draw(texturePlayer, playerPos, playerRect, Color.White, MathHelper.ToRadians(0),
Vector2.Zero, 1, SpriteEffects.None, 0.3f);

        // Same wrap-at-32 scroll as the title, using the shared offsets so the motion continues
        // from the previous screen.
        tileOffsetX++;
        tileOffsetY++;
        if (tileOffsetX > 31)
        {
            tileOffsetX = 0;
        }
        if (tileOffsetY > 31)
        {
            tileOffsetY = 0;
        }

        int i;
        int j;
        for (i = 0; i < 21; i++)
        {
            for (j = 0; j < 16; j++)
            {
                backPos2.X = (i * 32) + (tileOffsetX - 32);
                backPos2.Y = (j * 32) + (tileOffsetY - 32);

                spriteBatch.Draw(texture, backPos2, backBlock2, backColor, MathHelper.ToRadians(0), Vector2.Zero, 1, SpriteEffects.None, 0.35f);
            }
        }

        return(1);
    }

    /// <summary>
    /// Handles input on the player-select screen. Enter or pad A stores the highlighted type and
    /// returns MAIN_GAME_STAGE_INIT; otherwise the screen stays in its loop.
    /// </summary>
    public int MyPlayerSelect(ControlState ControlStateObj, Player playerObj)
    {
        int ret = AppState.MAIN_GAME_PLAYER_SELECT_LOOP;
        // Confirm has no latch here, so an Enter or A press still held when this screen starts
        // takes effect on its first frame.
        if(ControlStateObj.getEnterState()==1 || ControlStateObj.getPadAButton() == 1 )
        {
            if(selectPlayerType==0)
            {
                playerObj.setMyType(0);
            }
            else if(selectPlayerType==1)
            {
                playerObj.setMyType(1);
            }
            else
            {
                playerObj.setMyType(2);
            }
            ret = AppState.MAIN_GAME_STAGE_INIT;
        }
        // Left and right clamp to 0..2 with no wrap and no auto-repeat, and they reuse the title's
        // latch fields.
        if (ControlStateObj.getRightState() == 1 || ControlStateObj.getPadRightButton() == 1 || ControlStateObj.getPadLeftStickRightOn() == 1)
        {
            if(rightKey == 0)
            {
                selectPlayerType=selectPlayerType+1;
                if(selectPlayerType>2)
                {
                    selectPlayerType=2;
                }
                rightKey = 1;
            }
        } else {
            rightKey = 0;
        }
        if (ControlStateObj.getLeftState() == 1 || ControlStateObj.getPadLeftButton() == 1 || ControlStateObj.getPadLeftStickLeftOn() == 1)
        {
            if(leftKey == 0)
            {
                selectPlayerType=selectPlayerType-1;
                if(selectPlayerType<0)
                {
                    selectPlayerType=0;
                }
                leftKey = 1;
            }
        } else {
            leftKey = 0;
        }
        return(ret);
    }

    /// <summary>
    /// Shows the stage number and remaining lives, or Game Over when none are left, for 91 frames.
    /// It then resets the player to the respawn point and returns MAIN_GAME_LOOP, or
    /// MAIN_TITLE_LOOP when no lives remain.
    /// </summary>
    public int MyStageView(SpriteBatch spriteBatch, StringView strObj, Player playerObj, MapRead mapObj)
    {
        int ret = AppState.MAIN_STAGE_VIEW_LOOP;

        int playerFlag = 0;
        int baseStage = 1;

        // playerFlag records whether lives remain, so the hint sprites below are drawn only on the
        // stage card and not on Game Over.
        if(playerObj.getMyNumber()>0)
        {
            strObj.DrawString("Stage", 232, 144);
            strObj.DrawString(mapObj.getStageNo().ToString("D2"), 336, 144);
            strObj.DrawString("Player  x", 200, 208);
            strObj.DrawString(playerObj.getMyNumber().ToString("D2"), 400, 208);
            playerFlag = 1;
        }
        else
        {
            strObj.DrawString("Game Over", 248, 176);
        }

        Vector2 backPos = new Vector2(0, 0);
        Rectangle backBlock = new Rectangle(160, 320, 32, 32);
        Color backColor = new Color(180, 180, 180, 180);

        tileOffsetX++;
        tileOffsetY++;
        if (tileOffsetX > 31)
        {
            tileOffsetX = 0;
        }
        if (tileOffsetY > 31)
        {
            tileOffsetY = 0;
        }

        int i;
        int j;
        for (i = 0; i < 21; i++)
        {
            for (j = 0; j < 16; j++)
            {
                backPos.X = (i * 32) + (tileOffsetX - 32);
                backPos.Y = (j * 32) + (tileOffsetY - 32);
                spriteBatch.Draw(texture, backPos, backBlock, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1, SpriteEffects.None, 0.35f);
            }
        }

        Vector2 playerPos = new Vector2(224, 352);
        Rectangle playerRect = new Rectangle(48, 0, 48, 80);

        Vector2 jumpPos = new Vector2(352, 384);
        Rectangle jumpRect = new Rectangle(128, 256, 32, 32);

        Vector2 jump2Pos = new Vector2(352, 384);
        Rectangle jump2Rect = new Rectangle(128, 224, 32, 32);

        // The stage number mod 3 picks the hint: 0 Jump, 1 Hip (two blocks), 2 Move. For example,
        // stage 4 gives 1 and shows Hip with the player frame at (240, 80).
        baseStage = mapObj.getStageNo() % 3;

        if(playerFlag == 1)
        {
            if(baseStage == 0)
            {
                spriteBatch.Draw(texture, jumpPos, jumpRect, Color.White, MathHelper.ToRadians(0),
                    Vector2.Zero, 1, SpriteEffects.None, 0.3f);
                strObj.DrawString("Jump", 448, 384);
                playerRect.X = 96;
                playerRect.Y = 80;
            }
            else if(baseStage == 1)
            {
                spriteBatch.Draw(texture, jumpPos, jumpRect, Color.White, MathHelper.ToRadians(0),
    Vector2.Zero, 1, SpriteEffects.None, 0.3f);
                jumpPos.X = jumpPos.X + 32;
                spriteBatch.Draw(texture, jumpPos, jumpRect, Color.White, MathHelper.ToRadians(0),
    Vector2.Zero, 1, SpriteEffects.None, 0.3f);
                strObj.DrawString("Hip", 448, 384);
                playerRect.X = 240;
                playerRect.Y = 80;
            }
            else
            {
                spriteBatch.Draw(texture, jump2Pos, jump2Rect, Color.White, MathHelper.ToRadians(0),
                    Vector2.Zero, 1, SpriteEffects.None, 0.3f);
                strObj.DrawString("Move", 448, 384);
            }
            spriteBatch.Draw(texturePlayer, playerPos, playerRect, Color.White, MathHelper.ToRadians(0),
                Vector2.Zero, 1, SpriteEffects.None, 0.3f);
        }

        // The counter runs whether or not lives remain; each voice line plays once, on its exact
        // frame (88 for the stage call, 10 for game over).
        stageViewCount++;
        if (stageViewCount == 88 && playerObj.getMyNumber() > 0)
        {
            if (playerObj.getVoiceMode() == 1)
            {
                // audioBase is set only by waveSoundSet, so that call must come before any stage
                // card is shown with voice mode on.
                audioBase.PlayVgamesta();
            }
        }

        if (stageViewCount == 10 && playerObj.getMyNumber() <= 0)
        {
            if (playerObj.getVoiceMode() == 1)
            {
                audioBase.PlayVgameove();
            }
        }
        // Frame 91 ends the card. The reset, respawn copy and camera follow run before the state
        // changes, so the next screen starts from the respawn point.
        if(stageViewCount>90)
        {
            stageViewCount=0;
            playerObj.playerReStageInit();

            playerObj.setX(playerObj.getReX());
            playerObj.setY(playerObj.getReY());
            mapObj.setFollowMapX((int)playerObj.getReX());
            mapObj.setFollowMapY((int)playerObj.getReY());

            if(playerObj.getMyNumber()>0)
            {
                ret = AppState.MAIN_GAME_LOOP;
            }
            else
            {
                // After a game over the title menu resumes at the stage where the game ended.
                stageNo = mapObj.getStageNo();
                ret = AppState.MAIN_TITLE_LOOP;
            }
        }
        return(ret);
    }

    /// <summary>
    /// Sets the pause cursor on the Exit row (176) and latches confirm, so the press that opened
    /// pause is ignored. It always returns 1.
    /// </summary>
    public int MyPauseViewInit()
    {
        pausePauseKey = 1;
        selectPauseCursorX = 176;
        selectPauseCursorY = 176;
        return(1);
    }

    /// <summary>
    /// Draws the pause menu and moves its cursor 2 px per frame between 128 and 176. A latched
    /// Enter or Start returns MAIN_TITLE_LOOP from the top row or MAIN_GAME_LOOP from the bottom
    /// row; otherwise it returns MAIN_GAME_PAUSE.
    /// </summary>
    public int MyPauseView(ControlState ControlStateObj, StringView strObj, Player playerObj, MapRead mapObj)
    {
        int ret = AppState.MAIN_GAME_PAUSE;
        int ret2 = 0;
        int cursorX = 0;
        int cursorY = 0;

        strObj.DrawString("= Pause =", 240, 80);
        if (ControlStateObj.getUpState() == 1 || ControlStateObj.getPadUpButton() == 1 || ControlStateObj.getPadLeftStickUpOn() == 1)
        {
            selectPauseCursorY = selectPauseCursorY - 2;
            if (selectPauseCursorY < 128)
            {
                selectPauseCursorY = 128;
            }
        }
        if (ControlStateObj.getDownState() == 1 || ControlStateObj.getPadDownButton() == 1 || ControlStateObj.getPadLeftStickDownOn() == 1)
        {
            selectPauseCursorY = selectPauseCursorY + 2;
            if (selectPauseCursorY > 176)
            {
                selectPauseCursorY = 176;
            }
        }
        strObj.DrawString(">", selectPauseCursorX, selectPauseCursorY);

        // Rows are cursor 128..149 for Return to Title and 170..176 for the Exit label, which
        // resumes the game. Between 150 and 169 neither row is chosen, so confirm only sets the
        // latch.
        if (selectPauseCursorY >= 128 && selectPauseCursorY < 150)
        {
            cursorX = cursorX + 16;
            ret2 = 1;
        }
        if (selectPauseCursorY >= 170 && selectPauseCursorY <= 176)
        {
            cursorY = cursorY + 16;
            ret2 = 2;
        }
        // Both choices put the cursor back on 176, so the next pause opens on the resume row
        // again.
        if (ControlStateObj.getEnterState() == 1 || ControlStateObj.getPadStartButton() == 1)
        {
            if (pausePauseKey == 0)
            {
                if (ret2 == 1)
                {
                    selectPauseCursorY = 176;
                    stageNo = mapObj.getStageNo();
                    ret = AppState.MAIN_TITLE_LOOP;
                }
                else if (ret2 == 2)
                {
                    selectPauseCursorY = 176;
                    ret = AppState.MAIN_GAME_LOOP;
                }
                pausePauseKey = 1;
            }
        }
        else
        {
            pausePauseKey = 0;
        }
        // cursorX and cursorY are just the 16-px indents for the two labels, not positions.
        strObj.DrawString("Return to Title", 208 + cursorX, 128);
        strObj.DrawString("Exit", 208 + cursorY, 176);
        return(ret);
    }

    /// <summary>
    /// Lists the best time for stages 1-25 at the current difficulty along with red-coin and
    /// perfect-enemy stamps, then shows the total, its rank name and a matching picture. X or pad
    /// RB returns to the title.
    /// </summary>
    public int MyStageTimeView(SpriteBatch spriteBatch, ControlState ControlStateObj, StringView strObj, Player playerObj, MapRead mapObj)
    {
        int i;
        int ret = AppState.MAIN_STAGE_TIME_VIEW_LOOP;
        int setRankX = 128;
        int setRankY = 384;

        Vector2 backPos = new Vector2(432, 416);
        Rectangle backBlock = new Rectangle(32, 320, 32, 32);

        Vector2 gamenPos = new Vector2(0, 0);
        Rectangle gamenRectIllust = new Rectangle(0, 0, 640, 480);

        Vector2 clearStamp = new Vector2(0,0);
        Rectangle redCoinRect = new Rectangle(0,384,16,16);
        Vector2 limitOverStamp = new Vector2(0,0);
        Rectangle perfectEnemyRect = new Rectangle(0,416,16,16);

        int iOffsetX = 0;
        int iOffsetY = 0;
        // Lays out 10 rows per column and then shifts 12 character cells (192 px) to the right.
        // Example: stage 11 has iOffsetX 12 and iOffsetY 0, so "S" is drawn at x 224, the number
        // at 240 and the time at 304, all at y 32.
        for (i = 1; i < 26; i++)
        {
            strObj.DrawString("S", (iOffsetX + 2) * 16, (iOffsetY + 1) * 32);
            strObj.DrawString(i.ToString("D2"),(iOffsetX + 1+2)*16,(iOffsetY+1)*32);
            strObj.DrawString(playerObj.getStageTimeDiff(i,playerObj.getDifficulty()).ToString("D5"),(iOffsetX+5+2)*16,(iOffsetY+1)*32);

            // The stamps sit 64 px right of the row's "S": the red coin at the row's y, the
            // perfect-enemy mark 16 px lower.
            if (playerObj.getStageRedCoin(i) > 0)
            {
                clearStamp.X = (iOffsetX+2)*16+64;
                clearStamp.Y = (iOffsetY + 1) * 32+0;
                spriteBatch.Draw(texture, clearStamp, redCoinRect, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1, SpriteEffects.None, 0.3f);
            }
            if(playerObj.getStagePerfectEnemy(i)>0)
            {
                limitOverStamp.X = (iOffsetX+2)*16+64;
                limitOverStamp.Y = (iOffsetY + 1) * 32+16;
                spriteBatch.Draw(texture, limitOverStamp, perfectEnemyRect, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1, SpriteEffects.None, 0.3f);
            }
            iOffsetY++;
            if (iOffsetY > 9)
            {
                iOffsetY = 0;
					iOffsetX = iOffsetX+12;
            }
		}

        strObj.DrawString("Rank:", setRankX, setRankY);
        // The total over 25 stages at the current difficulty drives both the rank name and the
        // picture band below.
        int totalTimeDiff = playerObj.getTotalStageTimeDiff(25, playerObj.getDifficulty());
        strObj.DrawString(rankStr[RankFormTime(totalTimeDiff)], setRankX + (6 * 16), setRankY);

        spriteBatch.Draw(texture, backPos, backBlock, Color.White, MathHelper.ToRadians(0),
    Vector2.Zero, 1, SpriteEffects.None, 0.3f);

        strObj.DrawString("Title", 480, 416);
        strObj.DrawString("Total", 416, 256);
        strObj.DrawString(totalTimeDiff.ToString("D6"), 416 + 64, 256 + 48);

        // Each rank picture is one 640x480 band of textureIllust01, so the band index times 480
        // gives the source Y. For example, a total of 75000 gives band 2, which is Y 960.
        gamenRectIllust.Y = RankCGFormTime(totalTimeDiff) * 480;
        spriteBatch.Draw(textureIllust01, gamenPos, gamenRectIllust, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1, SpriteEffects.None, 0.35f);

        if (ControlStateObj.getXState() == 1 || ControlStateObj.getPadRBButton() == 1)
        {
            ret = AppState.MAIN_TITLE_LOOP;
        }

        return(ret);
    }

    /// <summary>
    /// Creates two text objects through StringView that show the names of the next two ranks above
    /// the player's current one. Example: rank 5 (lion) yields 6 (bear) and 7 (jaguar).
    /// </summary>
    public int MyStageTimeViewInit(StringView strObj, Player playerObj)
    {
        int num_rank = RankFormTime(playerObj.getTotalStageTimeDiff(25,playerObj.getDifficulty()));

        int rank_num = num_rank+1;
        int rank_num2 = num_rank+2;
        // Clamped to 20 so that the lookups never go past the filled placeholder entries; rank 18
        // and above yields the placeholder for both lines.
        if(rank_num > 20)
        {
            rank_num = 20;
        }
        if(rank_num2 > 20)
        {
            rank_num2 = 20;
        }

		strObj.CharaObjectMake(strObj.CharaObjectSearch(), 5, rankStr[rank_num], 224, 384+32, 100, 100, 120);
		strObj.CharaObjectMake(strObj.CharaObjectSearch(), 5, rankStr[rank_num2], 224, 384+64, 100, 100, 60);

        return(AppState.MAIN_STAGE_TIME_VIEW_LOOP);
    }

    /// <summary>
    /// Only restarts the clear-picture timer; the parameters are not used.
    /// </summary>
    public int MyClearViewInit(StringView strObj, Player playerObj)
    {
        int ret = AppState.MAIN_CLEAR_VIEW_LOOP;

        clearEventViewCount = 0;

        return(ret);
    }

    /// <summary>
    /// Shows a clear picture for 121 frames, then returns MAIN_GAME_STAGE_INIT. The picture is a
    /// band of textureIllust02 chosen by stage.
    /// </summary>
    public int MyClearView(SpriteBatch spriteBatch,ControlState ControlStateObj, StringView strObj, Player playerObj, MapRead mapObj)
    {
        int ret = AppState.MAIN_CLEAR_VIEW_LOOP;

        Vector2 movePos = new Vector2(0, 0);
        Rectangle moveRect = new Rectangle(0, 0, 640, 480);

        // Stage 6 uses band 0 and stage 16 uses band 480; any other stage keeps the initial Y of
        // 0.
        if (mapObj.getStageNo() == 6)
        {
            moveRect.Y = 0;
        }
        else if (mapObj.getStageNo() == 16)
        {
            moveRect.Y = 480;
        }
        spriteBatch.Draw(textureIllust02, movePos, moveRect, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1, SpriteEffects.None, 0.35f);

        clearEventViewCount++;
        if (clearEventViewCount > 120)
        {
            ret = AppState.MAIN_GAME_STAGE_INIT;
            clearEventViewCount = 0;
        }

        return(ret);
    }

    /// <summary>
    /// Only restarts the ending timer and returns the ending loop state.
    /// </summary>
    public int MyEndingViewInit(StringView strObj, Player playerObj)
    {
        int ret = AppState.MAIN_ENDING_VIEW_LOOP;

        endingCount = 0;

        return(ret);
    }

    /// <summary>
    /// Shows the ending picture for 301 frames, then returns MAIN_GAME_STAGE_INIT.
    /// </summary>
    public int MyEndingView(SpriteBatch spriteBatch, ControlState ControlStateObj, StringView strObj, Player playerObj, MapRead mapObj)
    {
        int ret = AppState.MAIN_ENDING_VIEW_LOOP;

        Vector2 movePos = new Vector2(0, 0);
        // Y 1920 is band 4 of textureIllust01, below the rank bands 0..3 used by MyStageTimeView.
        Rectangle moveRect = new Rectangle(0, 1920, 640, 480);
        spriteBatch.Draw(textureIllust01, movePos, moveRect, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1,                                SpriteEffects.None, 0.35f);


        endingCount++;
        if (endingCount > 300)
        {
            ret = AppState.MAIN_GAME_STAGE_INIT;
            endingCount = 0;
        }

        return(ret);
    }

    /// <summary>
    /// Waits for a Start press on any of the four pads, or Space, and binds that pad as the game's
    /// controller. On leaving it copies loaded save data into Player if a load succeeded.
    /// </summary>
    public int PadSelect(ControlState ControlStateObj, SpriteBatch spriteBatch, StringView strObj, Player playerObj, MapRead mapObj)
    {
        int ret = AppState.MAIN_CONNECT_PAD_SELECT_LOOP;

        Vector2 pad1Pos = new Vector2(0, 176);
        Rectangle pad1 = new Rectangle(64, 224, 64, 32);
        Color backColor = new Color(180, 180, 180, 180);
        Color backColor2 = new Color(80, 80, 80, 80);

        Vector2 jpMenuPos = new Vector2(208, 240);
        Rectangle jpMenu = new Rectangle(160, 224, 32, 32);
        Vector2 engMenuPos = new Vector2(240, 240);
        Rectangle engMenu = new Rectangle(288, 224, 192, 32);
        strObj.DrawString("Select Pad", 240, 64);
        strObj.DrawString("Pad1", 96, 128);
        strObj.DrawString("Pad2", 224, 128);
        strObj.DrawString("Pad3", 352, 128);
        strObj.DrawString("Pad4", 480, 128);

        // Shares the title's prompt timer and cycle, so the prompt phase continues from where the
        // title left it.
        plus_Jp_eng_time();
            if (jp_eng_time > 0 && jp_eng_time < 100)
            {
                strObj.DrawString("Push Start Button",176,240);
            }
            else
            {
                if (jp_eng_time > 200 && jp_eng_time < 300)
                {
                    spriteBatch.Draw(texture, jpMenuPos, jpMenu, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1, SpriteEffects.None, 0.35f);
                    spriteBatch.Draw(texture, engMenuPos, engMenu, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1, SpriteEffects.None, 0.35f);
                }
            }

        // Reports the outcome of the load flow that ran before this screen.
        if (loadCompletion == true)
        {
            strObj.DrawString("LOAD OK", 480, 400);
        }
        else
        {
            strObj.DrawString("NO LOAD", 480, 400);

        }

        pad1Pos.X = 288;
        spriteBatch.Draw(texture, pad1Pos, pad1, backColor, MathHelper.ToRadians(0),
Vector2.Zero, 1, SpriteEffects.None, 0.35f);

        // Pads are checked in order 1 to 4, so if several Start buttons are down the
        // lowest-numbered pad wins. Space binds pad one.
        if(ControlStateObj.getPad1StartButton()==1)
        {
            ControlStateObj.setUseControlPad(PlayerIndex.One);
            ret = AppState.MAIN_TITLE_LOOP;
        }
        else if(ControlStateObj.getPad2StartButton()==1)
        {
            ControlStateObj.setUseControlPad(PlayerIndex.Two);
            ret = AppState.MAIN_TITLE_LOOP;
        }
        else if(ControlStateObj.getPad3StartButton()==1)
        {
            ControlStateObj.setUseControlPad(PlayerIndex.Three);
            ret = AppState.MAIN_TITLE_LOOP;
        }
        else if(ControlStateObj.getPad4StartButton()==1)
        {
            ControlStateObj.setUseControlPad(PlayerIndex.Four);
            ret = AppState.MAIN_TITLE_LOOP;
        }
        else if (ControlStateObj.getSpaceState() == 1)
        {
            ControlStateObj.setUseControlPad(PlayerIndex.One);
            ret = AppState.MAIN_TITLE_LOOP;
        }

        // The copy happens only on the frame that leaves for the title, so the loaded records
        // overwrite Player exactly once.
        if(ret == AppState.MAIN_TITLE_LOOP)
        {
            if(loadCompletion == true)
            {
                MyPlayerDataFromSaveData(playerObj,mapObj);
            }
        }
        // Debug mode turns on only when X, B, LB and Down are held together while Y, A and RB are
        // released; nothing here turns it off.
        if (ControlStateObj.getPadXButton() == 1 && ControlStateObj.getPadYButton() == 0 && ControlStateObj.getPadBButton() == 1 && ControlStateObj.getPadAButton() == 0 && ControlStateObj.getPadLBButton() == 1 && ControlStateObj.getPadRBButton() == 0 && ControlStateObj.getPadDownButton() == 1)
        {
            playerObj.setDebugMode(1);
        }

        return(ret);
    }

    /// <summary>
    /// Returns the storage-select loop state and changes nothing.
    /// </summary>
    public int MyStorageSelectInit(StringView strObj, Player playerObj)
    {
        int ret = AppState.MAIN_STORAGE_SELECT_LOOP;

        return(ret);
    }

    /// <summary>
    /// Keeps returning the storage-select loop state and draws nothing.
    /// </summary>
    public int MyStorageSelect(SpriteBatch spriteBatch, ControlState ControlStateObj, StringView strObj, Player playerObj, MapRead mapObj)
    {
        int ret = AppState.MAIN_STORAGE_SELECT_LOOP;

        return(ret);
    }

    /// <summary>
    /// Clears every load flag so that MyStorageLoad opens a fresh selector; it must run before
    /// MyStorageLoad each time.
    /// </summary>
    public int MyStorageLoadInit(StringView strObj, Player playerObj, MapRead mapObj)
    {
        int ret = AppState.MAIN_STORAGE_LOAD_STATUS_LOOP;

        GameLoadRequested = false;
        loadStateCounter = 0;
        loadCompletion = false;
        loadEndFlag = false;
        loadStartCounter = 0;
        loadStartFlag = false;

        return(ret);
    }

    /// <summary>
    /// Polls the asynchronous load. It opens the Guide storage selector once, with
    /// MyLoadStorageDevice as the callback, then returns MAIN_CONNECT_PAD_SELECT_LOOP after the
    /// callback sets loadEndFlag.
    /// </summary>
    public int MyStorageLoad(SpriteBatch spriteBatch, ControlState ControlStateObj, StringView strObj, Player playerObj, MapRead mapObj)
    {
        int ret = AppState.MAIN_STORAGE_LOAD_STATUS_LOOP;

        loadStateCounter++;
        // The counter is set to 20 right after the increment, so the condition below depends only
        // on the Guide and request flags and can pass on the first frame.
        loadStateCounter = 20;
        // GameLoadRequested keeps the selector from opening again on later frames while the
        // callback is pending.
        if (loadStateCounter == 20 && !Guide.IsVisible && !GameLoadRequested)
        {
            GameLoadRequested = true;
            Guide.BeginShowStorageDeviceSelector(MyLoadStorageDevice, null);
        }

		// Counts frames after the callback has set loadStartFlag; nothing in this class reads the
		// count.
		if(loadStartFlag)
		{
			loadStartCounter++;
		}

		if(loadEndFlag == true)
		{
			ret = AppState.MAIN_CONNECT_PAD_SELECT_LOOP;
		}

        return(ret);
    }

    /// <summary>
    /// Copies the current Player records into saveGameDataC before the selector opens, so the file
    /// holds the state at the moment Quit was chosen. It then clears the save flags.
    /// </summary>
    public int MyStorageSaveInit(StringView strObj, Player playerObj, MapRead mapObj)
    {
        int ret = AppState.MAIN_STORAGE_SAVE_STATUS_LOOP;

        MySaveDataFromPlayerData(playerObj,mapObj);
        GameSaveRequested = false;
        saveStateCounter = 0;
        saveEndFlag = false;
        saveError = false;
        saveStartFlag = false;

        return(ret);
    }

    /// <summary>
    /// Polls the asynchronous save. On the 20th call the selector opens with MySaveStorageDevice as
    /// the callback; once saveEndFlag is set, an error returns to the title and success moves to
    /// MAIN_STORAGE_SAVE_STATUS_END.
    /// </summary>
    public int MyStorageSave(SpriteBatch spriteBatch, ControlState ControlStateObj, StringView strObj, Player playerObj, MapRead mapObj)
    {
        int ret = AppState.MAIN_STORAGE_SAVE_STATUS_LOOP;

        saveStateCounter++;
        // The 20-frame wait is counted once only: if the Guide is visible on exactly that frame,
        // the counter moves past 20 and the selector is not opened.
        if (saveStateCounter == 20 && !Guide.IsVisible && !GameSaveRequested)
        {
            GameSaveRequested = true;
            Guide.BeginShowStorageDeviceSelector(MySaveStorageDevice, null);
        }
 		if(saveEndFlag == true)
		{
			ret = saveError ? AppState.MAIN_TITLE_LOOP : AppState.MAIN_STORAGE_SAVE_STATUS_END;
		}
        return(ret);
    }

    /// <summary>
    /// Marks the program for quitting and stays in the end state; the caller acts on GetQuitFlag.
    /// </summary>
    public int MyStorageSaveEnd(SpriteBatch spriteBatch, ControlState ControlStateObj, StringView strObj, Player playerObj, MapRead mapObj)
    {
        int ret = AppState.MAIN_STORAGE_SAVE_STATUS_END;

        quitFlag = 1;

        return(ret);
    }

    /// <summary>
    /// Selector callback that opens the container only to record its title name and path in the
    /// fields; no file is read or written.
    /// </summary>
    public void MyGetStorageDevice(IAsyncResult result)
    {
        StorageDevice device = Guide.EndShowStorageDeviceSelector(result);

        if (device != null && device.IsConnected)
        {
            // Open a container.
            using (StorageContainer container =
                device.OpenContainer("DossunWorld"))
            {
                // Remember this data for when the container is disposed.
                storageContainerName = container.TitleName;
                storageContainerPath = container.Path;
            }
        }
    }

    /// <summary>
    /// Selector callback for saving: it writes saveGameDataC as XML to SaveData2.txt in the
    /// container, replacing any existing file. Every path sets saveEndFlag, and any exception sets
    /// saveError.
    /// </summary>
    public void MySaveStorageDevice(IAsyncResult result)
    {
        StorageDevice device = Guide.EndShowStorageDeviceSelector(result);

        if (device != null && device.IsConnected)
        {
			try{
            // Open a container.
            using (StorageContainer container =
                device.OpenContainer("DossunWorld"))
            {
                string filename = Path.Combine(container.Path, "SaveData2.txt");

                // FileMode.Create truncates an existing save, so a failure partway through the
                // serialization can leave a partial file.
                using (FileStream writer = File.Open(filename, FileMode.Create))
                {
                XmlSerializer stats_writer = new XmlSerializer(typeof(playerData));
				stats_writer.Serialize(writer, saveGameDataC);
                }
                container.Dispose();

                saveEndFlag = true;
            }
			}catch (IOException){
                saveError = true;
            }catch (ArgumentException){
                saveError = true;
            }catch (InvalidCastException){
                saveError = true;
            }catch (UnauthorizedAccessException){
                saveError = true;
            }catch (Exception){
                saveError = true;
            }
            // Reached after success and after a caught exception alike, so MyStorageSave always
            // stops waiting.
            saveEndFlag = true;
        }
		else
		{
			// With no device chosen, saveError stays false, so MyStorageSave still moves to
			// SAVE_STATUS_END and the quit path runs without a file being written.
			saveEndFlag = true;
		}
    }

    /// <summary>
    /// Selector callback for loading: it deserializes SaveData2.txt into saveGameDataC.
    /// loadCompletion ends up true only when that succeeds, and loadEndFlag is set on every path so
    /// MyStorageLoad can move on.
    /// </summary>
    public void MyLoadStorageDevice(IAsyncResult result)
    {
        StorageDevice device = Guide.EndShowStorageDeviceSelector(result);

        if (device != null && device.IsConnected)
        {
			try{
            // Open a container.
            using (StorageContainer container =
                device.OpenContainer("DossunWorld"))
            {
                string filename = Path.Combine(container.Path, "SaveData2.txt");

				// With no save file, the method returns right away, so loadStartFlag is not set on
				// this path, although loadEndFlag still lets the load screen finish.
				if( !File.Exists(filename) )
				{
					loadCompletion = false;
                	loadEndFlag = true;
					return;
				}
                    // An exception here leaves saveGameDataC as it was or as the assignment left
                    // it; loadCompletion stays false, so PadSelect does not copy it into Player.
                    using (FileStream reader = File.Open(filename, FileMode.Open, FileAccess.Read))
                    using (XmlReader xmlReader = XmlReader.Create(reader))
                    {
                    XmlSerializer stats_reader = new XmlSerializer(typeof(playerData));
                    saveGameDataC = (playerData)stats_reader.Deserialize(xmlReader);
                    }

                    container.Dispose();
                    loadCompletion = true;
            }
			}catch (IOException){
                loadCompletion = false;
            }catch (ArgumentException){
                loadCompletion = false;
            }catch (InvalidCastException){
                loadCompletion = false;
            }catch (UnauthorizedAccessException){
                loadCompletion = false;
            }catch (Exception){
                loadCompletion = false;
            }
            // Set after success and after every caught exception, so the load screen never waits
            // forever once a device was chosen.
            loadEndFlag = true;
        }
		else
		{
			loadEndFlag = true;
		}

		// Runs for a missing device and for a finished read, but not after the early return for a
		// missing file.
		loadStartFlag = true;
    }

    /// <summary>
    /// Copies the high score and, for stages 0-99, the four per-difficulty times, red coins and
    /// perfect-enemy counts from Player into saveGameDataC. The playerData arrays must have at
    /// least 100 entries each. It always returns 1.
    /// </summary>
    public int MySaveDataFromPlayerData(Player playerObj, MapRead mapObj)
    {
        int i;
        saveGameDataC.hiScore = playerObj.getHiScore();
        // Always saved as 0, and MyPlayerDataFromSaveData does not restore it.
        saveGameDataC.currentMaxStage = 0;
        for (i = 0; i < 100; i++)
        {
            saveGameDataC.stageTime0[i] = playerObj.getStageTimeDiff(i, 0);
            saveGameDataC.stageTime1[i] = playerObj.getStageTimeDiff(i, 1);
            saveGameDataC.stageTime2[i] = playerObj.getStageTimeDiff(i, 2);
            saveGameDataC.stageTime3[i] = playerObj.getStageTimeDiff(i, 3);
            saveGameDataC.stageRedCoin[i] = playerObj.getStageRedCoin(i);
            saveGameDataC.stagePerfectEnemy[i] = playerObj.getStagePerfectEnemy(i);
        }
        return (1);
    }

    /// <summary>
    /// Reverse of MySaveDataFromPlayerData, writing the same 100 stages and high score back into
    /// Player; it assumes saveGameDataC came from a successful load.
    /// </summary>
    public int MyPlayerDataFromSaveData(Player playerObj, MapRead mapObj)
    {
        int i;
        playerObj.setHiScore(saveGameDataC.hiScore);
        for (i = 0; i < 100; i++)
        {
            playerObj.setStageTimeDiff(i, 0, saveGameDataC.stageTime0[i]);
            playerObj.setStageTimeDiff(i, 1, saveGameDataC.stageTime1[i]);
            playerObj.setStageTimeDiff(i, 2, saveGameDataC.stageTime2[i]);
            playerObj.setStageTimeDiff(i, 3, saveGameDataC.stageTime3[i]);
            playerObj.setStageRedCoin(i, saveGameDataC.stageRedCoin[i]);
            playerObj.setStagePerfectEnemy(i, saveGameDataC.stagePerfectEnemy[i]);
        }
        return (1);
    }

    /// <summary>
    /// Returns 1 after the save-and-quit flow has reached MyStorageSaveEnd, and 0 otherwise.
    /// </summary>
    public int GetQuitFlag()
    {
        return (quitFlag);
    }

    /// <summary>
    /// Steps the shared prompt timer and wraps it after 400, which gives a 401-frame cycle
    /// (0..400). It always returns 1.
    /// </summary>
    public int plus_Jp_eng_time()
    {
        jp_eng_time++;
        if (jp_eng_time > 400)
        {
            jp_eng_time = 0;
        }
        return 1;
    }

 		/// <summary>
 		/// Maps a 25-stage total time to a rankStr index: lower totals give better (lower) ranks.
 		/// Example: 12000 is below 15000, which gives 5 (lion). Negative totals give 0.
 		/// </summary>
 		public int RankFormTime(int iTotalTime)
		{
			// Totals of 250000 or more match no band and keep this default, so they share rank 18
			// with the 240000..249999 band.
			int rank_no = 18;
			if( iTotalTime < 1000 )
			{
				rank_no = 0;
			}
			else if( iTotalTime < 2000 )
			{
				rank_no = 1;
			}
			else if( iTotalTime < 3000 )
			{
				rank_no = 2;
			}
			else if( iTotalTime < 5000 )
			{
				rank_no = 3;
			}
			else if( iTotalTime < 10000 )
			{
				rank_no = 4;
			}
			else if( iTotalTime < 15000 )
			{
				rank_no = 5;
			}
			else if( iTotalTime < 20000 )
			{
				rank_no = 6;
			}
			else if( iTotalTime < 30000 )
			{
				rank_no = 7;
			}
			else if( iTotalTime < 50000 )
			{
				rank_no = 8;
			}
			else if( iTotalTime < 80000 )
			{
				rank_no = 9;
			}
			else if( iTotalTime < 100000 )
			{
				rank_no = 10;
			}
			else if( iTotalTime < 130000 )
			{
				rank_no = 11;
			}
			else if( iTotalTime < 160000 )
			{
				rank_no = 12;
			}
			else if( iTotalTime < 200000 )
			{
				rank_no = 13;
			}
			else if( iTotalTime < 210000 )
			{
				rank_no = 14;
			}
			else if( iTotalTime < 220000 )
			{
				rank_no = 15;
			}
			else if( iTotalTime < 230000 )
			{
				rank_no = 16;
			}
			else if( iTotalTime < 240000 )
			{
				rank_no = 17;
			}
			else if( iTotalTime < 250000 )
			{
				rank_no = 18;
			}

			return( rank_no );

		}

		/// <summary>
		/// Maps the total time to a picture band of textureIllust01: under 50000 gives 3, under
		/// 100000 gives 2, under 200000 gives 1, and anything else gives 0, including 250000 and
		/// above.
		/// </summary>
		public int RankCGFormTime(int iTotalTime)
		{
			int rank_cg_no = 0;
			if( iTotalTime < 50000 )
			{
				rank_cg_no = 3;
			}
			else if( iTotalTime < 100000 )
			{
				rank_cg_no = 2;
			}
			else if( iTotalTime < 200000 )
			{
				rank_cg_no = 1;
			}
			else if( iTotalTime < 250000 )
			{
				rank_cg_no = 0;
			}

			return( rank_cg_no );

		}

    /// <summary>
    /// Stores the audio object that MyStageView uses for voice lines; it must run before the first
    /// stage card. It always returns 1.
    /// </summary>
    public int waveSoundSet(AudioBase iaudioBase)
    {
        audioBase = iaudioBase;
        return(1);
    }
}
}
