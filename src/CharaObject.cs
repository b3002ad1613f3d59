/*
 * Holds the whole state of one character as private fields, read and written only through get/set
 * pairs, and every setter returns 1. The class adds little behaviour beyond storage. CharaFree
 * resets most fields, setYj clamps vertical speed, minusLife keeps life at zero or above, and the
 * two angle methods wrap the rotation counter. The class does no motion, collision or scoring
 * arithmetic itself, so whatever uses it must read a field, compute, and write the result back.
 * CharaFree is public, so one object can be reset and reused for a new character without
 * allocating another.
 */
namespace WindowsGame1
{
    /// <summary>
    /// Flags in this class are ints used as 0 or 1 rather than bools. No setter except setYj checks
    /// its argument, so out-of-range values are stored unchanged.
    /// </summary>
    class CharaObject
    {
        int kind;			//敵の種類
        int koudou;			//動作パターンNO
        int count;			//カウント
        /// <summary>
        /// x and y are changed either absolutely, through setLocate, setX and setY, or by an
        /// offset, through moveX and moveY. initialX and initialY are written only by
        /// setInitialLocate, so they keep the spawn point while the character moves.
        /// </summary>
        float x, y;			//敵の位置
        float initialX, initialY;	//敵の初期位置
        /// <summary>
        /// oldY is independent of y: nothing in this class copies y into it, so it holds only what
        /// setOldY last stored.
        /// </summary>
        float oldY;			//１つ前まで敵の位置
        int bx, by;			//GetMapCharaNoで使用するブロック座標

        /// <summary>
        /// movex and movey are stored apart from x and y; setting them does not move the character.
        /// </summary>
        float movex;		//動作位置
        float movey;		//動作位置

        /// <summary>
        /// directX and directY are not range-checked, and CharaFree sets them to 0, which is
        /// neither of the two documented directions.
        /// </summary>
        int directX;		//敵が向いているX方向 1:右 -1:左
        int directY;		//敵が向いているY方向 1:右 -1:左

        /// <summary>
        /// Although this field is a float, setXWidthHalf takes an int, so it can only hold whole
        /// numbers. CharaFree does not reset it.
        /// </summary>
        float xWidthHalf;	//キャラの移動用の幅の半分

        float angle;		//キャラの向いている方向
        /// <summary>
        /// Changed in steps by plusAngleAnimation and minusAngleAnimation, which apply modulo 360
        /// only after the value leaves the range on their own side.
        /// </summary>
        int angleAnimation;	//回転している場合の向き(0～360度)
        int animation;		//アニメションカウント
        /// <summary>
        /// minusLife keeps this at 0 or above, but setLife stores any value, including a negative
        /// one.
        /// </summary>
        int life;			//ライフ

        int fg1;			//汎用
        int fg2;			//汎用
        int fg3;			//汎用
        int fg4;			//汎用
        int fg5;			//汎用

        int w, h;			//キャラの幅、高さ
        int u, v;			//テクスチャ座標
        /// <summary>
        /// vx, like accel, is only set and read through its accessors, and CharaFree leaves both
        /// unchanged.
        /// </summary>
        float vx;			//X方向の速度

        float accel;		//慣性の値
        float t;			//自由落下時間
        /// <summary>
        /// setYj keeps this between -16 and 16.
        /// </summary>
        float yj;			//Y方向の速度
        float v0;			//ジャンプ初速度
        int jump;			//ジャンプの値
        int stopX;			//ゲーム開始時に一時的に止める場合の値

        /// <summary>
        /// CharaFree sets isBound through isGravitation all to 0, so every one of these flags,
        /// gravity and life included, starts in its cleared state.
        /// </summary>
        int isBound;		//枠内判断用
        int isAccel;		//慣性有無判断用
        int isDownAccel;	//落下中の慣性有無
        int isDownAvoidance;//落下中の回避有無
        int isThrough;		//すり抜け有無判断用
        int isCollision;	//衝突可否
        int isCollisionMove;	//衝突移動量計測用
        int isCollisionMoveY;	//衝突移動量計測用
        /// <summary>
        /// An int with no range check, separate from directX; CharaFree sets it to 0, which is
        /// neither of the two documented directions.
        /// </summary>
        int isTurnX;		//キャラの向いている方向 1:右 -1:左
        int isDown;			//やられた判定中
        int isLife;			//生きているか
        int isGravitation;	//重力有無

        int scoreFlag;		//スコアを加算するか
        /// <summary>
        /// These three remembered collision y values are ints. CharaFree does not touch them, so
        /// they are 0 only on a freshly constructed object.
        /// </summary>
        int oldCollisionY1, oldCollisionY2, oldCollisionY3;	//衝突判定した座標

        /// <summary>
        /// Every new object starts in the CharaFree state: 32 by 32 size, jump 1, score flag 1, and
        /// nearly everything else zero.
        /// </summary>
        public CharaObject()
        {
            CharaFree();	//初期化
        }

        //--------------------------------------
        //初期化
        //--------------------------------------
        public int CharaFree()
        {
            kind = 0;	//80=金、81=プレイヤー、82=敵
            koudou = 0;
            count = 0;

            x = 0.0f;
            y = 0.0f;
            initialX = 0.0f;
            initialY = 0.0f;
            oldY = 0.0f;
            bx = 0;
            by = 0;

            movex = 0.0f;
            movey = 0.0f;

            directX = 0;
            directY = 0;

            angle = 0.0f;
            angleAnimation = 0;
            animation = 0;

            life = 0;
            fg1 = 0;
            fg2 = 0;
            fg3 = 0;
            fg4 = 0;
            fg5 = 0;

            // The default width and height of 32 match the 32-pixel tile grid that MapRead uses.
            w = 32;
            h = 32;
            u = 0;
            v = 0;
            t = 0.0f;
            yj = 0.0f;
            v0 = 0.0f;
            // jump starts at 1, not 0, unlike the other counters.
            jump = 1;

            stopX = 0;

            isBound = 0;
            isAccel = 0;
            isDownAccel = 0;	
            isDownAvoidance = 0; 
            isThrough = 0;
            isCollision = 0;
            isCollisionMove = 0;
            isCollisionMoveY = 0;
            isTurnX = 0;
            isDown = 0;
            isLife = 0;
            isGravitation = 0;

            // scoreFlag starts at 1, so a fresh or reset object has the flag set until
            // setScoreFlag clears it.
            scoreFlag = 1;

            return 1;
        }

        //--------------------------------------
        //キャラクターの種類を設定 
        //--------------------------------------
        public int setKind(int iKind)
        {
            kind = iKind;
            return 1;
        }

        //--------------------------------------
        //キャラクターの種類を返す
        //--------------------------------------
        public int getKind()
        {
            return kind;
        }

        //--------------------------------------
      　//キャラクターの動作パターンを設定 
        //--------------------------------------
        public int setKoudou(int iKoudou)
        {
            koudou = iKoudou;
            return 1;
        }

        //--------------------------------------
        //キャラクターの動作パターンを返す
        //--------------------------------------
        public int getKoudou()
        {
            return koudou;
        }

        //--------------------------------------
        //キャラクターの位置を設定 
        //--------------------------------------
        public int setLocate(float ix, float iy)
        {
            x = ix;
            y = iy;
            return 1;
        }

        //--------------------------------------
        //キャラクターの初期位置を設定 
        //--------------------------------------
        public int setInitialLocate(float ix, float iy)
        {
            initialX = ix;
            initialY = iy;
            return 1;
        }

        //--------------------------------------
        //キャラクターの位置(x)を返す
        //--------------------------------------
        public float getX()
        {
            return x;
        }

        //--------------------------------------
        //キャラクターの位置(y)を返す
        //--------------------------------------
        public float getY()
        {
            return y;
        }

        //--------------------------------------
        //キャラクターの初期位置(x)を返す
        //--------------------------------------
        public float getInitialX()
        {
            return initialX;
        }

        //--------------------------------------
        //キャラクターの初期位置(y)を返す
        //--------------------------------------
        public float getInitialY()
        {
            return initialY;
        }

        //--------------------------------------
        //キャラクターの過去の位置(y)を返す
        //--------------------------------------
        public float getOldY()
        {
            return oldY;
        }

        //--------------------------------------
        //キャラクターの位置(x)を設定 
        //--------------------------------------
        public int setX(float ix)
        {
            x = ix;
            return 1;
        }

        //--------------------------------------
        //キャラクターの位置(y)を設定 
        //--------------------------------------
        public int setY(float iy)
        {
            y = iy;
            return 1;
        }

        //--------------------------------------
        //キャラクターの過去の位置(y)を設定 
        //--------------------------------------
        public int setOldY(float ioldY)
        {
            oldY = ioldY;
            return 1;
        }

        //--------------------------------------
        //キャラクターの動作位置を返す
        //--------------------------------------
        public float getMoveX()
        {
            return movex;
        }

        //--------------------------------------
        //キャラクターの動作位置を返す
        //--------------------------------------
        public float getMoveY()
        {
            return movey;
        }

        //--------------------------------------
        //キャラクターの動作位置(x)を設定 
        //--------------------------------------
        public int setMoveX(float imovex)
        {
            movex = imovex;
            return 1;
        }

        //--------------------------------------
        //キャラクターの動作位置(y)を設定 
        //--------------------------------------
        public int setMoveY(float imovey)
        {
            movey = imovey;
            return 1;
        }

        //--------------------------------------
        //キャラクターの位置(x)を指定値分動かす
        //--------------------------------------
        public int moveX(float ix)
        {
            x += ix;
            return 1;
        }

        //--------------------------------------
        //キャラクターの位置(y)を指定値分動かす
        //--------------------------------------
        public int moveY(float iy)
        {
            y += iy;
            return 1;
        }

        //--------------------------------------
        //キャラクターがX方向に向いている方向を設定
        //--------------------------------------
        public int setDirectX(int idirectX)
        {
            directX = idirectX;
            return 1;
        }

        //--------------------------------------
        //キャラクターがX方向に向いている方向を返す
        //--------------------------------------
        public int getDirectX()
        {
            return directX;
        }

        //--------------------------------------
        //キャラクターがY方向に向いている方向を設定
        //--------------------------------------
        public int setDirectY(int idirectY)
        {
            directY = idirectY;
            return 1;
        }

        //--------------------------------------
        //キャラクターがY方向に向いている方向を返す
        //--------------------------------------
        public int getDirectY()
        {
            return directY;
        }

        //--------------------------------------
        //キャラクターの移動用幅の半分を設定
        //--------------------------------------
        public int setXWidthHalf(int ixWidthHalf)
        {
            xWidthHalf = ixWidthHalf;
            return 1;
        }

        //--------------------------------------
        //キャラクターの移動用幅の半分を返す
        //--------------------------------------
        public float getXWidthHalf()
        {
            return xWidthHalf;
        }

        //--------------------------------------
        //キャラクターの向いている方向を設定
        //--------------------------------------
        public int setAngle(float iangle)
        {
            angle = iangle;
            return 1;
        }

        //--------------------------------------
        //キャラクターの向いている方向を返す
        //--------------------------------------
        public float getAngle()
        {
            return angle;
        }

        //--------------------------------------
        //キャラクターの向いている方向を設定
        //--------------------------------------
        public int setAngleAnimation(int iangleAnimation)
        {
            angleAnimation = iangleAnimation;
            return 1;
        }

        //--------------------------------------
        //キャラクターの向いている方向を返す
        //--------------------------------------
        public int getAngleAnimation()
        {
            return angleAnimation;
        }

        //--------------------------------------
        //キャラクターの向いている方向を足す
        //--------------------------------------
        public int plusAngleAnimation(int iangleAnimation)
        {
            angleAnimation += iangleAnimation;
            if(angleAnimation > 360){
                angleAnimation %= 360;
            }

            return 1;
        }

        //--------------------------------------
        //キャラクターの向いている方向を引く
        //--------------------------------------
        public int minusAngleAnimation(int iangleAnimation)
        {
            angleAnimation -= iangleAnimation;
            if (angleAnimation < 0)
            {
                angleAnimation = angleAnimation % 360 + 360;
            }

            return 1;
        }

        //--------------------------------------
        //キャラクターのアニメーションを設定
        //--------------------------------------
        public int setAnimation(int ianimation)
        {
            animation = ianimation;
            return 1;
        }

        //--------------------------------------
        //キャラクターのアニメーションを返す
        //--------------------------------------
        public int getAnimation()
        {
            return animation;
        }

        //--------------------------------------
        //ライフを設定
        //--------------------------------------
        public int setLife(int ilife)
        {
            life = ilife;
            return 1;
        }

        //--------------------------------------
        //ライフを返す
        //--------------------------------------
        public int getLife()
        {
            return life;
        }

        //--------------------------------------
        //ライフを減らす
        //--------------------------------------
        public int minusLife(int ilife)
        {
            life -= ilife;
            if (life < 0)
            {
                life = 0;
            }

            return 1;
        }

        //--------------------------------------
        //変数１を設定
        //--------------------------------------
        public int setFg1(int ifg1)
        {
            fg1 = ifg1;
            return 1;
        }

        //--------------------------------------
        //変数１を返す
        //--------------------------------------
        public int getFg1()
        {
            return fg1;
        }

        //--------------------------------------
        //変数２を設定
        //--------------------------------------
        public int setFg2(int ifg2)
        {
            fg2 = ifg2;
            return 1;
        }

        //--------------------------------------
        //変数２を返す
        //--------------------------------------
        public int getFg2()
        {
            return fg2;
        }

        //--------------------------------------
        //変数３を設定
        //--------------------------------------
        public int setFg3(int ifg3)
        {
            fg3 = ifg3;
            return 1;
        }

        //--------------------------------------
        //変数３を返す
        //--------------------------------------
        public int getFg3()
        {
            return fg3;
        }

        //--------------------------------------
        //変数４を設定
        //--------------------------------------
        public int setFg4(int ifg4)
        {
            fg4 = ifg4;
            return 1;
        }

        //--------------------------------------
        //変数４を返す
        //--------------------------------------
        public int getFg4()
        {
            return fg4;
        }

        //--------------------------------------
        //変数５を設定
        //--------------------------------------
        public int setFg5(int ifg5)
        {
            fg5 = ifg5;
            return 1;
        }

        //--------------------------------------
        //変数５を返す
        //--------------------------------------
        public int getFg5()
        {
            return fg5;
        }

        //--------------------------------------
        //キャラクターの幅を設定
        //--------------------------------------
        public int setW(int iw)
        {
            w = iw;
            return 1;
        }

        //--------------------------------------
        //キャラクターの幅を返す
        //--------------------------------------
        public int getW()
        {
            return w;
        }

        //--------------------------------------
        //キャラクターの高さを設定
        //--------------------------------------
        public int setH(int ih)
        {
            h = ih;
            return 1;
        }

        //--------------------------------------
        //キャラクターの高さを返す
        //--------------------------------------
        public int getH()
        {
            return h;
        }

        //--------------------------------------
        //テクスチャから切り出す座標(x)を設定
        //--------------------------------------
        public int setU(int iu)
        {
            u = iu;
            return 1;
        }

        //--------------------------------------
        //テクスチャから切り出す座標(x)を返す
        //--------------------------------------
        public int getU()
        {
            return u;
        }

        //--------------------------------------
        //テクスチャから切り出す座標(y)を設定
        //--------------------------------------
        public int setV(int iv)
        {
            v = iv;
            return 1;
        }

        //--------------------------------------
        //テクスチャから切り出す座標(y)を返す
        //--------------------------------------
        public int getV()
        {
            return v;
        }

        //--------------------------------------
        //X方向の速度を設定
        //--------------------------------------
        public int setVx(float ivx)
        {
            vx = ivx;
            return 1;
        }

        //--------------------------------------
        //X方向の速度を返す
        //--------------------------------------
        public float getVx()
        {
            return vx;
        }

        //--------------------------------------
        //慣性の値を設定
        //--------------------------------------
        public int setAccel(float iaccel)
        {
            accel = iaccel;
            return 1;
        }

        //--------------------------------------
        //慣性の値を返す
        //--------------------------------------
        public float getAccel()
        {
            return accel;
        }

        //--------------------------------------
        //自由落下時間を設定
        //--------------------------------------
        public int setT(float it)
        {
            t = it;
            return 1;
        }

        //--------------------------------------
        //自由落下時間を返す
        //--------------------------------------
        public float getT()
        {
            return t;
        }

        //--------------------------------------
        //Y方向の速度を設定
        //--------------------------------------
        public int setYj(float iyj)
        {
            if(iyj < -16f){
                iyj = -16f;
            }
            if(iyj > 16f){
                iyj = 16f;
            }
            yj = iyj;
            return 1;
        }

        //--------------------------------------
        //Y方向の速度を返す
        //--------------------------------------
        public float getYj()
        {
            return yj;
        }

        //--------------------------------------
        //ジャンプ初速度を設定
        //--------------------------------------
        public int setV0(float iv0)
        {
            v0 = iv0;
            return 1;
        }

        //--------------------------------------
        //ジャンプ初速度を返す
        //--------------------------------------
        public float getV0()
        {
            return v0;
        }

        //--------------------------------------
        //ジャンプの値を設定
        //--------------------------------------
        public int setJump(int ijump)
        {
            jump = ijump;
            return 1;
        }

        //--------------------------------------
        //ジャンプの値を返す
        //--------------------------------------
        public int getJump()
        {
            return jump;
        }

        //--------------------------------------
        //キャラクターのX方向を一時的に止める値を設定
        //--------------------------------------
        public int setStopX(int istopX)
        {
            stopX = istopX;
            return 1;
        }

        //--------------------------------------
        //キャラクターのX方向を一時的に止める値を返す
        //--------------------------------------
        public int getStopX()
        {
            return stopX;
        }

        //--------------------------------------
        //枠判定内判定値を設定
        //--------------------------------------
        public int setIsBound(int iisBound)
        {
            isBound = iisBound;
            return 1;
        }

        //--------------------------------------
        //枠判定内判定値を返す
        //--------------------------------------
        public int getIsBound()
        {
            return isBound;
        }

        //--------------------------------------
        //慣性有無の判定値を設定
        //--------------------------------------
        public int setIsAccel(int iisAccel)
        {
            isAccel = iisAccel;
            return 1;
        }

        //--------------------------------------
        //慣性有無の判定値を返す
        //--------------------------------------
        public int getIsAccel()
        {
            return isAccel;
        }

        //--------------------------------------
        //落下中の慣性判定値を設定
        //--------------------------------------
        public int setIsDownAccel(int iisDownAccel)
        {
            isDownAccel = iisDownAccel;
            return 1;
        }

        //--------------------------------------
        //落下中の慣性判定値を返す
        //--------------------------------------
        public int getIsDownAccel()
        {
            return isDownAccel;
        }

        //--------------------------------------
        //落下中の回避判定値を設定
        //--------------------------------------
        public int setIsDownAvoidance(int iisDownAvoidance)
        {
            isDownAvoidance = iisDownAvoidance;
            return 1;
        }

        //--------------------------------------
        //落下中の回避判定値を返す
        //--------------------------------------
        public int getIsDownAvoidance()
        {
            return isDownAvoidance;
        }

        //--------------------------------------
        //すり抜け判定値を設定
        //--------------------------------------
        public int setIsThrough(int iisThrough)
        {
            isThrough = iisThrough;
            return 1;
        }

        //--------------------------------------
        //すり抜け判定値を返す
        //--------------------------------------
        public int getIsThrough()
        {
            return isThrough;
        }

        //--------------------------------------
        //衝突判定値を設定
        //--------------------------------------
        public int setIsCollision(int iisCollision)
        {
            isCollision = iisCollision;
            return 1;
        }

        //--------------------------------------
        //衝突判定値を返す
        //--------------------------------------
        public int getIsCollision()
        {
            return isCollision;
        }

        //--------------------------------------
        //衝突移動判定値を設定 
        //--------------------------------------
        public int setIsCollisionMove(int iisCollisionMove)
        {
            isCollisionMove = iisCollisionMove;
            return 1;
        }

        //--------------------------------------
        //衝突移動判定値を返す
        //--------------------------------------
        public int getIsCollisionMove()
        {
            return isCollisionMove;
        }

        //--------------------------------------
        //衝突移動判定値を設定 
        //--------------------------------------
        public int setIsCollisionMoveY(int iisCollisionMoveY)
        {
            isCollisionMoveY = iisCollisionMoveY;
            return 1;
        }

        //--------------------------------------
        //衝突移動判定値を返す
        //--------------------------------------
        public int getIsCollisionMoveY()
        {
            return isCollisionMoveY;
        }

        //--------------------------------------
        //キャラクターがX方向を向いている方向を設定 
        //--------------------------------------
        public int setIsTurnX(int iisTurnX)
        {
            isTurnX = iisTurnX;
            return 1;
        }

        //--------------------------------------
        //キャラクターがX方向を向いている方向を返す
        //--------------------------------------
        public int getIsTurnX()
        {
            return isTurnX;
        }

        //--------------------------------------
        //落下中判定値を設定 
        //--------------------------------------
        public int setIsDown(int iisDown)
        {
            isDown = iisDown;
            return 1;
        }

        //--------------------------------------
        //落下中判定値を返す
        //--------------------------------------
        public int getIsDown()
        {
            return isDown;
        }

        //--------------------------------------
        //生存判定値を設定 
        //--------------------------------------
        public int setIsLife(int iisLife)
        {
            isLife = iisLife;
            return 1;
        }

        //--------------------------------------
        //生存判定値を返す
        //--------------------------------------
        public int getIsLife()
        {
            return isLife;
        }

        //--------------------------------------
        //重力有無判定値を設定 
        //--------------------------------------
        public int setIsGravitation(int iisGravitation)
        {
            isGravitation = iisGravitation;
            return 1;
        }

        //--------------------------------------
        //重力有無判定値を返す
        //--------------------------------------
        public int getIsGravitation()
        {
            return isGravitation;
        }

        //--------------------------------------
        //スコアを加算するか設定 
        //--------------------------------------
        public int setScoreFlag(int iscoreFlag)
        {
            scoreFlag = iscoreFlag;
            return 1;
        }

        //--------------------------------------
        //スコアを加算するか返す
        //--------------------------------------
        public int getScoreFlag()
        {
            return scoreFlag;
        }

        //--------------------------------------
        //過去衝突y座標1を設定 
        //--------------------------------------
        public int setOldColY1(int ioldColl)
        {
            oldCollisionY1 = ioldColl;
            return 1;
        }

        //--------------------------------------
        //過去衝突y座標1を返す
        //--------------------------------------
        public int getOldColY1()
        {
            return oldCollisionY1;
        }

        //--------------------------------------
        //過去衝突y座標2を設定 
        //--------------------------------------
        public int setOldColY2(int ioldColl)
        {
            oldCollisionY2 = ioldColl;
            return 1;
        }

        //--------------------------------------
        //過去衝突y座標2を返す
        //--------------------------------------
        public int getOldColY2()
        {
            return oldCollisionY2;
        }

        //--------------------------------------
        //過去衝突y座標3を設定 
        //--------------------------------------
        public int setOldColY3(int ioldColl)
        {
            oldCollisionY3 = ioldColl;
            return 1;
        }

        //--------------------------------------
        //過去衝突y座標3を返す
        //--------------------------------------
        public int getOldColY3()
        {
            return oldCollisionY3;
        }
    }
}
