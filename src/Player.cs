/*
 * The player character, the player's score and records, and the per-frame rules of play. x is the
 * centre and y the feet, as for the enemies of CharaObjectManager, and the vertical motion follows
 * the same law: each frame t rises by 2 and the player moves up by yj = (v0 - 15 t) / 100, so the
 * enemy code bounces the player by setting v0 (and t). playerControl reads the pad and keyboard,
 * playerSpriteMove moves the player against the map, and playerStateCount runs the counters (star,
 * damage, time, miss, clear) and returns the next AppState code when one of them ends.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WindowsGame1
{
    /// <summary>
    /// Flags are ints used as 0 or 1, and setters return 1, as in CharaObject.
    /// </summary>
    class Player
    {
        /// <summary>
        /// With t rising by 2 each frame, this start speed gives yj = (950 - 30) / 100 = 9.2 px up
        /// on the first frame. The rise stops near t = 63, about 32 frames later, so the cap of
        /// MaxYj is never reached on the way up.
        /// </summary>
        const float JumpV0 = 950.0f;        //ジャンプ初速度
        const float Jump2V0 = 800.0f;       //２段ジャンプ初速度（タイプC）
        /// <summary>
        /// A negative start speed makes the drop fall from its first frame: (-800 - 30) / 100 =
        /// -8.3 px. It reaches the -16 cap once t passes about 53, which is the 27th frame.
        /// </summary>
        const float HipV0 = -800.0f;        //ヒップドロップの初速度
        /// <summary>
        /// Bounds yj both ways in playerSpriteMove, so the player never moves more than half a 32
        /// px tile per frame vertically.
        /// </summary>
        const float MaxYj = 16.0f;          //Y方向の速度の上限
        const int VibrationBaseX = 100;     //ヒップドロップで起こす画面振動(x)
        const int VibrationBaseY = 40;      //ヒップドロップで起こす画面振動(y)
        /// <summary>
        /// Counted down by one per frame in playerStateCount. The warning sound plays at 1000, 800,
        /// 600, 400, 200 and 0, and the miss follows at 0.
        /// </summary>
        const int StartTime = 10000;        //ステージの持ち時間
        const int StartLife = 3;            //ライフ
        const int StartNumber = 3;          //プレイヤー数
        /// <summary>
        /// missCount and stageClearCount must exceed this, so both the miss and the clear last 181
        /// frames before the next AppState is returned.
        /// </summary>
        const int StateEndCount = 180;      //ミス、クリアの演出時間

        private SpriteBatch spriteBatch;
        private Texture2D texture;
        private AudioBase audioBase;

        float x, y;                 //プレイヤーの位置（xは中心、yは足元）
        float reX, reY;             //再スタート位置
        float xWidthHalf;           //当たり判定の幅の半分
        float yHeight;              //当たり判定の高さ
        float vx;                   //X方向の速度
        float maxSpeed;             //最高速度
        float accel;                //加速度
        float v0;                   //ジャンプ初速度
        float t;                    //自由落下時間
        float yj;                   //Y方向の速度
        int jump;                   //空中にいるか
        int jump2;                  //２段ジャンプを使ったか
        int hip;                    //ヒップドロップ中か
        int hipT;                   //ヒップドロップの経過フレーム
        /// <summary>
        /// Added to x every frame in playerSpriteMove on top of vx. It keeps its value until
        /// setOnFloor changes it.
        /// </summary>
        int onFloor;                //動く床に運ばれる量
        int direct;                 //向き 1:右 -1:左
        int jumpKey;                //ジャンプキーの押しっぱなし判定
        int startKey;               //ポーズキーの押しっぱなし判定
        int myType;                 //プレイヤーのタイプ 0:A 1:B 2:C

        /// <summary>
        /// While missFlag is 0, a value of 60500 or more set through setMissCount runs the item
        /// timer up to 61000, which is 500 frames. playerMiss resets it to 0, which also ends that
        /// timer.
        /// </summary>
        int missFlag, missCount;    //ミス（missCountは無敵アイテムの時間にも使う）
        /// <summary>
        /// Value 1 lasts 1000 frames in playerStateCount and makes the sprite blink. Value 2 is set
        /// only by the item timer and does not blink.
        /// </summary>
        int mutekiFlag, mutekiCount;//無敵 1:ダメージ後 2:無敵アイテム
        int myLife;                 //ライフ
        int myNumber;               //残りプレイヤー数
        int myTime;                 //残り時間
        int stageClear_flag;        //ステージクリア
        int stageClearCount;        //ステージクリア後の経過フレーム
        int perfectFlag;            //クリア時に数える敵を全部倒していたか
        int normaFlag;              //ノルマ達成音を鳴らしたか
        int animation;              //点滅用のカウント

        int score, hiScore;
        int myCoin, myRedCoin;
        int difficulty;
        int voiceMode;
        int debugMode;
        int vibrationX, vibrationY; //ヒップドロップの振動の強さ

        /// <summary>
        /// Indexed [difficulty, stage], with difficulty 0 to 3 and stage 0 to 99. The totals add
        /// stages 1 to n, so stage 0 is never summed.
        /// </summary>
        int[,] stageTimeDiff = new int[4, 100];    //難易度ごとのステージの残りタイム記録
        int[] stageRedCoin = new int[100];         //赤コインを取ったステージ
        int[] stagePerfectEnemy = new int[100];    //敵を全部倒したステージ

        /// <summary>
        /// setMyType must come before the init calls so that maxSpeed and accel are set.
        /// playerStageInit then sets the restart point and runs the full restage reset. difficulty
        /// starts at 0.
        /// </summary>
        public Player()
        {
            xWidthHalf = 16;
            yHeight = 64;
            setMyType(0);
            playerGameStartInit();
            playerStageInit();
        }

        //--------------------------------------
        //画像を設定
        //--------------------------------------
        public int spriteBitMapSet(SpriteBatch ispriteBatch, Texture2D itexture)
        {
            spriteBatch = ispriteBatch;
            texture = itexture;
            return 1;
        }

        //--------------------------------------
        //音を設定
        //--------------------------------------
        public int waveSoundSet(AudioBase iaudioBase)
        {
            audioBase = iaudioBase;
            return 1;
        }

        //--------------------------------------
        //ゲーム開始時の初期化（記録、ハイスコア、難易度、タイプは残す）
        //--------------------------------------
        public int playerGameStartInit()
        {
            // Lives, coins and score reset here. Records, hiScore, voiceMode and myType are
            // untouched. Vibration strengths go back to 1.
            score = 0;
            myNumber = StartNumber;
            myCoin = 0;
            DefSetVibrationX();
            DefSetVibrationY();
            // Keeps difficulty a valid first index of stageTimeDiff (0 to 3) even if it was set
            // out of range.
            difficulty = Math.Min(Math.Max(difficulty, 0), 3);
            return 1;
        }

        //--------------------------------------
        //ステージ開始時の初期化
        //--------------------------------------
        public int playerStageInit()
        {
            // The restart point is set only here, so playerReStageInit after a miss puts the
            // player back at this same spot.
            reX = 64;
            reY = 64;
            return playerReStageInit();
        }

        //--------------------------------------
        //ステージ再開時の初期化
        //--------------------------------------
        public int playerReStageInit()
        {
            // A restart gives back full life and time and drops red coins taken in the failed
            // attempt. score, myCoin and myNumber carry over.
            myLife = StartLife;
            myTime = StartTime;
            myRedCoin = 0;
            missFlag = 0;
            missCount = 0;
            mutekiFlag = 0;
            mutekiCount = 0;
            stageClear_flag = 0;
            stageClearCount = 0;
            perfectFlag = 0;
            normaFlag = 0;
            hip = 0;
            hipT = 0;
            vx = 0;
            v0 = 0;
            t = 0;
            yj = 0;
            // Starting airborne with v0 = 0 and t = 0 lets the first playerSpriteMove drop the
            // player 0.3 px and find the floor below the restart point.
            jump = 1;
            jump2 = 0;
            onFloor = 0;
            direct = 1;
            // A key still held from the menus does not jump or pause.
            jumpKey = 1;
            startKey = 1;
            x = reX;
            y = reY;
            return 1;
        }

        //--------------------------------------
        //操作（次のAppStateを返す）
        //--------------------------------------
        public int playerControl(int seigyo, ControlState ControlStateObj, MapRead mapObj)
        {
            // The AppState passed in is returned unchanged unless pause is pressed. During a miss
            // or a clear all input is ignored, and the held-key flags keep their old values.
            int ret = seigyo;
            if (missFlag == 1 || stageClear_flag == 1)
            {
                return ret;
            }

            //ポーズ
            if (ControlStateObj.getPadStartButton() == 1 || ControlStateObj.getEnterState() == 1)
            {
                // Pause fires only on the frame the button goes from up to down, so holding it
                // does not pause again after resuming.
                if (startKey == 0)
                {
                    ret = AppState.MAIN_GAME_PAUSE;
                }
                startKey = 1;
            }
            else
            {
                startKey = 0;
            }

            //左右
            int right = ControlStateObj.getRightState() | ControlStateObj.getPadRightButton() | ControlStateObj.getPadLeftStickRightOn();
            int left = ControlStateObj.getLeftState() | ControlStateObj.getPadLeftButton() | ControlStateObj.getPadLeftStickLeftOn();
            if (hip == 1)
            {
                // During a hip drop horizontal control is locked and any sideways speed is
                // dropped.
                vx = 0;
            }
            else if (right == 1 && left == 0)
            {
                vx = accelerate(vx);
                direct = 1;
            }
            else if (left == 1 && right == 0)
            {
                // accelerate only handles the positive direction, so moving left negates vx going
                // in and coming out. For example, vx = 5 with left held gives accelerate(-5) for
                // type A: the brake adds 0.3 twice to make -4.4, and vx becomes 4.4.
                vx = -accelerate(-vx);
                direct = -1;
            }
            else
            {
                //慣性
                vx = vx * 0.85f;
                // From type A's top speed of 9, multiplying by 0.85 each frame falls below 0.2
                // after 24 frames, and vx then snaps to exactly 0.
                if (vx < 0.2f && vx > -0.2f)
                {
                    vx = 0;
                }
            }

            //ジャンプ、２段ジャンプ、ヒップドロップ
            if (ControlStateObj.getPadAButton() == 1 || ControlStateObj.getSpaceState() == 1)
            {
                // Edge triggered like pause. One press chooses one action: a ground jump if
                // standing, else a type 2 double jump once per airtime, else a hip drop. Types 0
                // and 1 go straight to the hip drop on their first press in the air.
                if (jumpKey == 0)
                {
                    // jump is the airborne flag that playerSpriteMove last set.
                    if (jump == 0)
                    {
                        setJump(1);
                        setV0(JumpV0);
                        setT(0);
                    }
                    else if (hip == 0 && myType == 2 && jump2 == 0)
                    {
                        jump2 = 1;
                        setV0(Jump2V0);
                        setT(0);
                    }
                    else if (hip == 0)
                    {
                        setHip(1);
                        setHipT(0);
                        vx = 0;
                        // Restarting t with a negative v0 turns the arc into an immediate fall,
                        // whatever the upward speed was.
                        setV0(HipV0);
                        setT(0);
                        if (voiceMode == 1)
                        {
                            audioBase.PlayVatata();
                        }
                    }
                }
                jumpKey = 1;
            }
            else
            {
                jumpKey = 0;
            }

            return ret;
        }

        //--------------------------------------
        //進む向きの速度speedを加速する（逆向きに速ければブレーキ）
        //--------------------------------------
        private float accelerate(float speed)
        {
            // A speed below -3 means moving the opposite way fast. accel is then added twice that
            // frame, so braking is twice as strong as speeding up. Only the upper limit is
            // clamped.
            if (speed < -3)
            {
                audioBase.PlayBrake();
                speed += accel;
            }
            speed += accel;
            if (speed > maxSpeed)
            {
                speed = maxSpeed;
            }
            return speed;
        }

        //--------------------------------------
        //マップに対して動かす
        //--------------------------------------
        public int playerSpriteMove(MapRead mapObj, StringView strObj, CharaObjectManager enemyObj)
        {
            // Map sizes are in 32 px tiles; converting them to pixels gives the bounds for the
            // clamp and the fall-out test.
            int mapWidth = mapObj.getWorldMapWidth() * 32;
            int mapHeight = mapObj.getWorldMapHeight() * 32;

            //X移動
            if (missFlag == 0)
            {
                float moveX = vx + onFloor;
                x += moveX;
                if (moveX != 0)
                {
                    // Only the leading edge of the hitbox is tested for a wall.
                    float side = moveX > 0 ? xWidthHalf : -xWidthHalf;
                    // The player is pushed back one pixel at a time against the motion until the
                    // leading edge is clear, for at most 16 steps. Any contact cancels vx.
                    for (int i = 0; i < 16 && wallCollision(x + side, enemyObj, mapObj) == 1; i++)
                    {
                        x -= Math.Sign(moveX);
                        vx = 0;
                    }
                }
                // Keeps the whole hitbox inside the map horizontally, so x stays between 16 and
                // mapWidth - 16.
                x = MathHelper.Clamp(x, xWidthHalf, mapWidth - xWidthHalf);
            }

            //Y移動（CharaObjectMoveと同じ落下の式）
            float oldY = y;
            // Starting from rest (v0 = 0), yj is -0.3 on the first frame, grows by 0.3 each frame,
            // and hits the -16 cap at about the 54th frame.
            t += 2;
            yj = MathHelper.Clamp((v0 - 15.0f * t) / 100.0f, -MaxYj, MaxYj);
            // Screen y grows downward, so a positive yj moves the player up.
            y -= yj;
            if (hip == 1)
            {
                hipT++;
            }
            // During a miss, x stays frozen and y keeps falling from rest with no collision.
            // Landing, the door, norma and goal checks are all skipped.
            if (missFlag == 1)
            {
                return 1;
            }

            // A standing player goes through this branch every frame. yj = -0.3 moves the feet
            // slightly into the floor, and the snap below puts them back.
            if (yj <= 0)
            {
                //着地
                int row = (int)(y / 32);
                // Probes the feet at the centre and at both edges, each moved 1 px inward so that
                // a wall tile just beside the player is not taken as floor.
                int l = footCollision(x, y, oldY, enemyObj, mapObj);
                int l1 = footCollision(x - (xWidthHalf - 1), y, oldY, enemyObj, mapObj);
                int l2 = footCollision(x + (xWidthHalf - 1), y, oldY, enemyObj, mapObj);
                if (l == 1 || l1 == 1 || l2 == 1)
                {
                    // Snaps the feet to the top of the tile row that holds them. For example, y =
                    // 100.4 gives row 3 and y = 96.
                    y = row * 32;
                    if (hip == 1)
                    {
                        // Only a real landing ends a hip drop and shakes the screen. Hitting a
                        // ceiling does not.
                        hipLanding(mapObj);
                    }
                    jump = 0;
                    jump2 = 0;
                    v0 = 0;
                    t = 0;
                }
                else
                {
                    // Walking off a ledge sets the airborne flag, so the next press gives a double
                    // jump or hip drop instead of a ground jump. The fall starts from the rest
                    // values set at the last landing.
                    jump = 1;
                }
            }
            else
            {
                //頭をぶつける
                int row = (int)((y - yHeight) / 32);
                // The same three columns are tested at the top of the hitbox.
                if (enemyObj.CharaMapCollision((int)x, (int)(y - yHeight), mapObj) == 1 ||
                    enemyObj.CharaMapCollision((int)(x - (xWidthHalf - 1)), (int)(y - yHeight), mapObj) == 1 ||
                    enemyObj.CharaMapCollision((int)(x + (xWidthHalf - 1)), (int)(y - yHeight), mapObj) == 1)
                {
                    // Puts the head at the bottom of the tile it hit and falls from rest. For
                    // example, a head at 70 gives row 2, and the head moves to 96, so y becomes
                    // 160.
                    y = row * 32 + 32 + yHeight;
                    v0 = 0;
                    t = 0;
                }
                jump = 1;
            }

            //マップの下に落ちたらミス
            if (y > mapHeight)
            {
                // playerMiss ignores repeat calls, so falling and running out of time in the same
                // frame count as one miss.
                playerMiss();
            }

            //ボス部屋の扉を閉める
            if (mapObj.GetCloseFlag() == 0 && enemyObj.getCurrentBigNum() > 0 &&
                mapObj.GetMapPartsNo((int)(x - xWidthHalf - 1), (int)(y - yHeight / 2)) == 103)
            {
                mapObj.ChangeMapParts(103, 50);
                mapObj.SetCloseFlag(1);
                if (voiceMode == 1)
                {
                    audioBase.PlayVbossda();
                }
            }

            //ノルマ達成
            if (enemyObj.IsNormaClear() == 1 && normaFlag == 0)
            {
                // The sound plays once per attempt, because playerReStageInit clears normaFlag.
                normaFlag = 1;
                audioBase.PlayPingpong();
            }

            //ゴールのクリスタル
            if (stageClear_flag == 0 && enemyObj.IsNormaClear() == 1 && touchMapParts(mapObj, 93) == 1)
            {
                stageClear_flag = 1;
                stageClearCount = 0;
                vx = 0;
                perfectFlag = enemyObj.getBeatNum() >= enemyObj.getMaxObjNum() ? 1 : 0;
                if (voiceMode == 1)
                {
                    audioBase.PlayVclear();
                }
                else
                {
                    audioBase.PlayClear();
                }
            }

            return 1;
        }

        //--------------------------------------
        //横の壁の判定（足元、腰、頭）
        //--------------------------------------
        private int wallCollision(float ix, CharaObjectManager enemyObj, MapRead mapObj)
        {
            // Tests 1 px above the feet, mid height and 1 px below the top of the hitbox. The 1 px
            // insets stop the floor the player stands on, or a ceiling just touched, from counting
            // as a wall.
            if (enemyObj.CharaMapCollision((int)ix, (int)(y - 1), mapObj) == 1 ||
                enemyObj.CharaMapCollision((int)ix, (int)(y - yHeight / 2), mapObj) == 1 ||
                enemyObj.CharaMapCollision((int)ix, (int)(y - yHeight + 1), mapObj) == 1)
            {
                return 1;
            }
            return 0;
        }

        //--------------------------------------
        //足元の判定（床は上から乗った時だけ）
        //--------------------------------------
        private int footCollision(float ix, float iy, float ioldY, CharaObjectManager enemyObj, MapRead mapObj)
        {
            int collision = enemyObj.CharaMapCollision((int)ix, (int)iy, mapObj);
            // Result 1 is always solid. Result 2 holds only if the feet were at or above the top
            // of the tile they are now in. For example, iy = 100 gives a top of 96, so oldY = 95
            // lands, while oldY = 98 passes through.
            if (collision == 1 || (collision == 2 && ioldY <= (int)(iy / 32) * 32))
            {
                return 1;
            }
            return 0;
        }

        //--------------------------------------
        //指定したパーツに触れているか
        //--------------------------------------
        private int touchMapParts(MapRead mapObj, int partsNo)
        {
            for (int i = -1; i <= 1; i++)
            {
                // Three columns (centre and both edges inset 1 px) at two heights: 1 px above the
                // feet and mid body. The top of the hitbox is not tested.
                int ix = (int)(x + i * (xWidthHalf - 1));
                if (mapObj.GetMapPartsNo(ix, (int)(y - 1)) == partsNo || mapObj.GetMapPartsNo(ix, (int)(y - yHeight / 2)) == partsNo)
                {
                    return 1;
                }
            }
            return 0;
        }

        //--------------------------------------
        //ヒップドロップの着地（画面振動）
        //--------------------------------------
        private int hipLanding(MapRead mapObj)
        {
            // With the default strength of 1 this passes 100 and 40. setvibrationX and
            // setvibrationY multiply them.
            mapObj.SetVibrationFlagX(VibrationBaseX * vibrationX);
            mapObj.SetVibrationFlagY(VibrationBaseY * vibrationY);
            if (voiceMode == 1)
            {
                audioBase.PlayVdossun();
            }
            else
            {
                audioBase.PlayAttack();
            }
            // Clearing hip here lets the next landing be an ordinary one and gives control back to
            // playerControl.
            hip = 0;
            hipT = 0;
            return 1;
        }

        //--------------------------------------
        //ミスにする（時間切れ、落下）
        //--------------------------------------
        private int playerMiss()
        {
            // Returns 0 on a repeat call so the sound and the counters are not restarted.
            if (missFlag == 1)
            {
                return 0;
            }
            missFlag = 1;
            // missCount is reused as the miss timer, so resetting it also ends any running item
            // invincibility. mutekiFlag is cleared to match.
            missCount = 0;
            mutekiFlag = 0;
            v0 = 0;
            t = 0;
            if (voiceMode == 1)
            {
                audioBase.PlayVita();
            }
            else
            {
                audioBase.PlayMiss();
            }
            return 1;
        }

        //--------------------------------------
        //敵の位置(ex, ey)から弾き飛ばす
        //--------------------------------------
        public int playerBoundX(float ex, float ey, float power)
        {
            // Speed grows with power and is capped at 12. For example, power 20 gives 8, while
            // power 40 would give 13 and is capped. Only vx changes here; the inertia in
            // playerControl then slows it by 0.85 a frame.
            float speed = Math.Min(3.0f + power / 4.0f, 12.0f);
            // When x equals ex, the player is pushed to the right.
            if (x < ex)
            {
                vx = -speed;
            }
            else
            {
                vx = speed;
            }
            return 1;
        }

        //--------------------------------------
        //毎フレームのカウント（次のAppStateを返す）
        //--------------------------------------
        public int playerStateCount(int seigyo, MapRead mapObj)
        {
            int ret = seigyo;
            // animation has no other use shown here; playerSpriteOn reads it for the blink.
            animation++;

            //ダメージ後の無敵
            if (mutekiFlag == 1)
            {
                mutekiCount++;
                if (mutekiCount >= 1000)
                {
                    mutekiFlag = 0;
                    mutekiCount = 0;
                }
            }

            //無敵アイテム
            if (missFlag == 0 && missCount >= 60500)
            {
                mutekiFlag = 2;
                missCount++;
                if (missCount >= 61000)
                {
                    missCount = 0;
                    mutekiFlag = 0;
                }
            }

            //時間
            if (missFlag == 0 && stageClear_flag == 0)
            {
                // The clock stops during a miss or a clear.
                myTime--;
                if (myTime <= 1000 && myTime % 200 == 0)
                {
                    audioBase.PlayWarning();
                }
                if (myTime <= 0)
                {
                    myTime = 0;
                    playerMiss();
                }
            }

            //ミス（クリアした後は数えない）
            if (missFlag == 1 && stageClear_flag == 0)
            {
                missCount++;
                // Once past 181 frames, every later call takes another life from myNumber and
                // returns the restage state again. The caller must run playerReStageInit, which
                // clears missFlag, before calling again. myNumber is not checked against zero
                // here.
                if (missCount > StateEndCount)
                {
                    myNumber--;
                    ret = AppState.MAIN_GAME_RESTAGE_INIT;
                }
            }

            //ステージクリア
            if (stageClear_flag == 1)
            {
                stageClearCount++;
                // Like the miss, this returns a new state on every call once past 181 frames, so
                // the caller must run playerStageInit before calling again.
                if (stageClearCount > StateEndCount)
                {
                    int stageNo = mapObj.getStageNo();
                    // A higher remaining time is better, so only a larger value replaces the
                    // stored record for this stage and difficulty.
                    if (myTime > getStageTimeDiff(stageNo, difficulty))
                    {
                        setStageTimeDiff(stageNo, difficulty, myTime);
                    }
                    if (myRedCoin > 0)
                    {
                        setStageRedCoin(stageNo, 1);
                    }
                    if (perfectFlag == 1)
                    {
                        setStagePerfectEnemy(stageNo, 1);
                    }
                    // The records are written before the stage number moves on, so they belong to
                    // the stage just cleared. The totals cover stages 1 to 25.
                    mapObj.plusStageNo(getTotalStageRedCoin(25), getTotalStagePerfectEnemy(25));
                    // Which next state is chosen depends on the stage number after plusStageNo.
                    if (mapObj.getStageNo() == 1)
                    {
                        ret = AppState.MAIN_ENDING_VIEW_INIT;
                    }
                    else if (mapObj.getStageNo() == 6 || mapObj.getStageNo() == 16)
                    {
                        ret = AppState.MAIN_CLEAR_VIEW_INIT;
                    }
                    else
                    {
                        ret = AppState.MAIN_GAME_STAGE_INIT;
                    }
                }
            }

            return ret;
        }

        //--------------------------------------
        //プレイヤーを描画
        //--------------------------------------
        public int playerSpriteOn(float followX, float followY)
        {
            // During damage invincibility the sprite is hidden for 4 frames and shown for 4
            // frames. It returns 0 when hidden.
            if (mutekiFlag == 1 && (animation / 4) % 2 == 1)
            {
                return 0;
            }
            // Frames are 48x80, larger than the 32x64 hitbox. The hip-drop frame wins over the
            // jump frame, which wins over the standing frame.
            Rectangle rect = new Rectangle(48, 0, 48, 80);
            if (hip == 1)
            {
                rect = new Rectangle(96, 80, 48, 80);
            }
            else if (jump == 1)
            {
                rect = new Rectangle(240, 80, 48, 80);
            }
            SpriteEffects effect = SpriteEffects.None;
            if (direct < 0)
            {
                effect = SpriteEffects.FlipHorizontally;
            }
            if (missFlag == 1)
            {
                // A missed player is also drawn upside down, on top of any left-facing flip.
                effect |= SpriteEffects.FlipVertically;
            }
            // The frame is centred on x with its bottom on the feet, shifted by the camera offset
            // passed in.
            Vector2 pos = new Vector2(x - rect.Width / 2 - followX, y - rect.Height - followY);
            spriteBatch.Draw(texture, pos, rect, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1.0f, effect, 0.5f);
            return 1;
        }

        //--------------------------------------
        //ライフを描画
        //--------------------------------------
        public int playerLifeSpriteOn(StringView strObj)
        {
            strObj.DrawString("Life", 32, 56);
            // A negative life shows as 0. D1 pads to at least one digit.
            strObj.DrawString(Math.Max(myLife, 0).ToString("D1"), 112, 56);
            return 1;
        }

        //--------------------------------------
        //振動の強さを描画
        //--------------------------------------
        public int playerPowerSpriteOn()
        {
            Rectangle rect = new Rectangle(0, 160, 32, 32);
            // Draws one icon per vibrationX step, 32 px apart from x = 160. A value of 0 or less
            // draws none.
            for (int i = 0; i < vibrationX; i++)
            {
                spriteBatch.Draw(texture, new Vector2(160 + i * 32, 56), rect, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1.0f, SpriteEffects.None, 0.3f);
            }
            return 1;
        }

        //--------------------------------------
        //位置
        //--------------------------------------
        public float getX()
        {
            return x;
        }

        /// <summary>
        /// Moves the player without any wall test. The next playerSpriteMove resolves any overlap.
        /// </summary>
        public int setX(float ix)
        {
            x = ix;
            return 1;
        }

        public float getY()
        {
            return y;
        }

        public int setY(float iy)
        {
            y = iy;
            return 1;
        }

        public float getReX()
        {
            return reX;
        }

        public float getReY()
        {
            return reY;
        }

        public float getXWidthHalf()
        {
            return xWidthHalf;
        }

        public float getYHeight()
        {
            return yHeight;
        }

        //--------------------------------------
        //速度、ジャンプ
        //--------------------------------------
        public float getVx()
        {
            return vx;
        }

        /// <summary>
        /// With setT(0), this starts a new arc. The enemy code uses this pair to bounce the player.
        /// </summary>
        public int setV0(float iv0)
        {
            v0 = iv0;
            return 1;
        }

        public int setT(float it)
        {
            t = it;
            return 1;
        }

        public float getYj()
        {
            return yj;
        }

        public int setJump(int ijump)
        {
            jump = ijump;
            return 1;
        }

        /// <summary>
        /// The value stays in effect every frame until it is set again, so it has to be reset to 0
        /// when the carrying ends.
        /// </summary>
        public int setOnFloor(int ionFloor)
        {
            onFloor = ionFloor;
            return 1;
        }

        public int getHip()
        {
            return hip;
        }

        /// <summary>
        /// Setting 1 from outside also locks horizontal control until a landing runs hipLanding.
        /// </summary>
        public int setHip(int ihip)
        {
            hip = ihip;
            return 1;
        }

        public int setHipT(int ihipT)
        {
            hipT = ihipT;
            return 1;
        }

        //--------------------------------------
        //タイプ（最高速度と加速度）
        //--------------------------------------
        public int setMyType(int imyType)
        {
            // From rest, type 0 reaches 9 in 30 frames, type 1 reaches 5.4 in 11 frames, and any
            // other value reaches 5.4 in 14 frames. Only myType == 2 gets the double jump.
            myType = imyType;
            if (myType == 0)
            {
                maxSpeed = 9.0f;
                accel = 0.3f;
            }
            else if (myType == 1)
            {
                maxSpeed = 5.4f;
                accel = 0.5f;
            }
            else
            {
                maxSpeed = 5.4f;
                accel = 0.4f;
            }
            return 1;
        }

        //--------------------------------------
        //ミス、無敵
        //--------------------------------------
        public int getMissFlag()
        {
            return missFlag;
        }

        /// <summary>
        /// Unlike playerMiss, this sets the flag without sound or any counter reset.
        /// </summary>
        public int setMissFlag(int imissFlag)
        {
            missFlag = imissFlag;
            return 1;
        }

        public int getMissCount()
        {
            return missCount;
        }

        public int setMissCount(int imissCount)
        {
            missCount = imissCount;
            return 1;
        }

        public int getMutekiFlag()
        {
            return mutekiFlag;
        }

        public int setMutekiFlag(int imutekiFlag)
        {
            mutekiFlag = imutekiFlag;
            return 1;
        }

        public int setMutekiCount(int imutekiCount)
        {
            mutekiCount = imutekiCount;
            return 1;
        }

        public int getStageClear_flag()
        {
            return stageClear_flag;
        }

        //--------------------------------------
        //ライフ、プレイヤー数、時間
        //--------------------------------------
        public int getMyLife()
        {
            return myLife;
        }

        public int minusMyLife(int i)
        {
            // No floor at zero here. The life display clamps negatives to 0.
            myLife -= i;
            return 1;
        }

        public int getMyNumber()
        {
            return myNumber;
        }

        public int getMyTime()
        {
            return myTime;
        }

        //--------------------------------------
        //スコア
        //--------------------------------------
        public int getScore()
        {
            return score;
        }

        public int plusScore(int i)
        {
            score += i;
            return 1;
        }

        public int getHiScore()
        {
            return hiScore;
        }

        public int setHiScore(int ihiScore)
        {
            hiScore = ihiScore;
            return 1;
        }

        public int upDateHiScore()
        {
            // The high score only rises. Call this before playerGameStartInit clears score.
            if (score > hiScore)
            {
                hiScore = score;
            }
            return 1;
        }

        //--------------------------------------
        //コイン（100枚で１UP）、赤コイン
        //--------------------------------------
        public int getMyCoin()
        {
            return myCoin;
        }

        public int plusMyCoin(int i, StringView strObj)
        {
            // The popup is made on every call, and the 1UP popup only when 100 is crossed.
            myCoin += i;
            strObj.CharaObjectMake(strObj.CharaObjectSearch(), 3, "+" + i, 192, 416, 100, 100, 20);
            // Only one 100 is taken off per call. For example, 95 + 10 gives 5 and one more
            // player, while a single gain of 200 or more leaves 100 or more behind.
            if (myCoin >= 100)
            {
                myCoin -= 100;
                myNumber++;
                audioBase.PlayRenew();
                strObj.CharaObjectMake(strObj.CharaObjectSearch(), 5, "1UP", 176, 384, 100, 100, 120);
            }
            return 1;
        }

        public int getMyRedCoin()
        {
            return myRedCoin;
        }

        public int plusMyRedCoin(int i, StringView strObj)
        {
            myRedCoin += i;
            strObj.CharaObjectMake(strObj.CharaObjectSearch(), 5, "Red Coin!", 400, 384, 100, 100, 120);
            return 1;
        }

        //--------------------------------------
        //ステージの記録
        //--------------------------------------
        public int getStageTimeDiff(int stage, int idifficulty)
        {
            // The stage must be 0 to 99 and idifficulty 0 to 3. Values outside those ranges throw
            // IndexOutOfRangeException.
            return stageTimeDiff[idifficulty, stage];
        }

        public int setStageTimeDiff(int stage, int idifficulty, int time)
        {
            stageTimeDiff[idifficulty, stage] = time;
            return 1;
        }

        public int getTotalStageTimeDiff(int n, int idifficulty)
        {
            int total = 0;
            // Sums stages 1 to n, so n must be at most 99.
            for (int i = 1; i <= n; i++)
            {
                total += stageTimeDiff[idifficulty, i];
            }
            return total;
        }

        public int getStageRedCoin(int stage)
        {
            return stageRedCoin[stage];
        }

        public int setStageRedCoin(int stage, int i)
        {
            stageRedCoin[stage] = i;
            return 1;
        }

        public int getTotalStageRedCoin(int n)
        {
            int total = 0;
            for (int i = 1; i <= n; i++)
            {
                total += stageRedCoin[i];
            }
            return total;
        }

        public int getStagePerfectEnemy(int stage)
        {
            return stagePerfectEnemy[stage];
        }

        public int setStagePerfectEnemy(int stage, int i)
        {
            stagePerfectEnemy[stage] = i;
            return 1;
        }

        public int getTotalStagePerfectEnemy(int n)
        {
            int total = 0;
            for (int i = 1; i <= n; i++)
            {
                total += stagePerfectEnemy[i];
            }
            return total;
        }

        //--------------------------------------
        //難易度、ボイス、デバッグ
        //--------------------------------------
        public int getDifficulty()
        {
            return difficulty;
        }

        public int plusDifficulty()
        {
            // Keeps difficulty between 0 and 3 to match the first dimension of stageTimeDiff.
            if (difficulty < 3)
            {
                difficulty++;
            }
            return 1;
        }

        public int minusDifficulty()
        {
            if (difficulty > 0)
            {
                difficulty--;
            }
            return 1;
        }

        public int getVoiceMode()
        {
            return voiceMode;
        }

        public int setVoiceMode(int ivoiceMode)
        {
            voiceMode = ivoiceMode;
            return 1;
        }

        public int getDebugMode()
        {
            return debugMode;
        }

        public int setDebugMode(int idebugMode)
        {
            debugMode = idebugMode;
            return 1;
        }

        //--------------------------------------
        //ヒップドロップの振動の強さ
        //--------------------------------------
        public int DefSetVibrationX()
        {
            // playerGameStartInit calls both defaults, so custom strengths last only until the
            // next game start.
            vibrationX = 1;
            return 1;
        }

        public int DefSetVibrationY()
        {
            vibrationY = 1;
            return 1;
        }

        public int setvibrationX(int ivibrationX)
        {
            // Also the number of icons playerPowerSpriteOn draws.
            vibrationX = ivibrationX;
            return 1;
        }

        public int setvibrationY(int ivibrationY)
        {
            vibrationY = ivibrationY;
            return 1;
        }
    }
}
