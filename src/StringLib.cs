/*
 * Draws short text from a bitmap font sheet and manages a fixed pool of text entries that move,
 * blink and expire on their own. StringObject holds one entry's text, position, kind and timer,
 * and StringView owns an array of them plus a stack of free slot indices. A caller runs
 * CharaObjectInit to fill the free stack and ChangeString to supply the sprite batch and font
 * texture. It then takes a slot with CharaObjectSearch and fills it with CharaObjectMake, and each
 * CharaObjectSpriteOn call steps, counts down, draws and frees the active entries.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace WindowsGame1
{
    /// <summary>
    /// One text entry in the pool; kind 0 marks the slot as free, and a positive kind selects how
    /// StringView moves or blinks it on each pass.
    /// </summary>
    class StringObject
    {
        private int kind;                      // どのキャラかの番号
        private int koudou;                    // 行動
        private string str;
        private float x;                     // 絶対的なＸ座標
        private float y;                     // 絶対的なＹ座標
        private float fx;                    // いるべき場所の座標Ｘ
        private float fy;                    // いるべき場所の座標Ｙ
        private float movex;
        private float movey;
        private float xWidthHalf;
        private int animation;                // アニメーション１〜４
        private int timer;
        private int fg1;
        private int fg2;
        private int fg3;
        private int fg4;
        private int fg5;
        private int fgBlink;
        private int w;
        private int h;
        private int u;
        private int v;

        public StringObject()
        {
            CharaFree();
        }

        /// <summary>
        /// Resets every field except str to its starting value, with a 32 by 32 size; str keeps
        /// whatever text it had.
        /// </summary>
        public int CharaFree()
        {
            this.kind = 0;
            this.koudou = 0;
            this.x = 0;
            this.y = 0;
            this.fx = 0;
            this.fy = 0;
            this.movex = 0;
            this.movey = 0;
            this.animation = 0;
            this.timer = 0;
            this.fg1 = 0;
            this.fg2 = 0;
            this.fg3 = 0;
            this.fg4 = 0;
            this.fg5 = 0;
            this.fgBlink = 0;
            this.w = 32;
            this.h = 32;
            this.u = 0;
            this.v = 0;
            return (1);
        }

        public int setKind(int iKind){ this.kind = iKind; return (1); }
        public int getKind() { return (this.kind); }
        public int setKoudou(int iKoudou) { this.koudou = iKoudou; return (1); }
        public int getKoudou() { return (this.koudou); }
        /// <summary>
        /// Stores a copy of the given text made with string.Copy, which throws if the argument is
        /// null.
        /// </summary>
        public int setStr(String istr) { this.str = string.Copy(istr); return (1); }
        public String getStr() { return (this.str); }
        public int setLocate(float ix, float iy) { this.x = ix; this.y = iy; return (1); }
        public float getX() { return (this.x); }
        public float getY() { return (this.y); }
        public int setX(float ix) { this.x = ix; return (1); }
        public int setY(float iy) { this.y = iy; return (1); }
        public float getFx() { return (this.fx); }
        public float getFy() { return (this.fy); }
        public int setFx(float ifx) { this.fx = ifx; return (1); }
        public int setFy(float ify) { this.fy = ify; return (1); }
        public float getMoveX() { return (this.movex); }
        public float getMoveY() { return (this.movey); }
        public int setMoveX(float imovex) { this.movex = imovex; return (1); }
        public int setMoveY(float imovey) { this.movey = imovey; return (1); }
        public int moveX(float ix) { this.x += ix; return (1); }
        public int moveY(float iy) { this.y += iy; return (1); }
        public int setAnimation(int ianimation) { this.animation = ianimation; return (1); }
        public int getAnimation() { return (this.animation); }
        public int setTimer(int itimer) { this.timer = itimer; return (1); }
        public int getTimer() { return (this.timer); }
        /// <summary>
        /// Counts down by one but never below zero, so a timer already at 0 stays at 0.
        /// </summary>
        public int minusTimer() { this.timer--; if( this.timer < 0 ) { this.timer = 0; } return (1); }
        public int setFgBlink(int ifgBlink) { this.fgBlink = ifgBlink; return (1); }
        public int getFgBlink() { return (this.fgBlink); }

        public int setW(int iw) { this.w = iw; return (1); }
        public int getW() { return (this.w); }
        public int setH(int ih) { this.h = ih; return (1); }
        public int getH() { return (this.h); }
        public int setU(int iu) { this.u = iu; return (1); }
        public int getU() { return (this.u); }
        public int setV(int iv) { this.v = iv; return (1); }
        public int getV() { return (this.v); }
    }

    class StringView
    {
        public int MaxChara;            // 最大キャラ数
        public StringObject[] charaObj;    // キャラオブジェクト
        /// <summary>
        /// Stack of free slot indices; freeChara_Ptr is the number of entries on it and also the
        /// position where the next freed index goes.
        /// </summary>
        private int[] freeChara;
        private int freeChara_Ptr;
        private SpriteBatch spriteBatch;
        private Texture2D texture;        

        /// <summary>
        /// Creates every StringObject up front but leaves the free stack empty, so CharaObjectInit
        /// must run before CharaObjectSearch can hand out a slot.
        /// </summary>
        public StringView(int maxObj)
        {
            this.MaxChara = maxObj;
            this.freeChara = new int[MaxChara];
            this.charaObj = new StringObject[MaxChara];
            for (int i = 0; i < MaxChara; i++)
            {
                this.charaObj[i] = new StringObject();
                this.charaObj[i].setLocate(0, 0);
            }

        }

        /// <summary>
        /// DrawString draws through these two references, so this must be called before any
        /// drawing. Calling it again switches the batch and font texture for all later draws.
        /// </summary>
        public int ChangeString(
            // important loaded data
            SpriteBatch iSpriteBatch,
            Texture2D iTexture
        )
        {
            this.spriteBatch = iSpriteBatch;
            this.texture     = iTexture;

            return (1);
        }

        // String を表示するメソッド
        public int DrawString(string str, float ix, float iy)
        {
            char c;
            int u, width, height;
            // Each character picks a 16 by 32 cell from a sheet of 32 cells per row that starts at
            // the space character. For 'A' (65), u is 33, giving column 1 and row 1, so the source
            // rectangle starts at (16, 32). The caller must already have begun the sprite batch.
            for( int i=0; i < str.Length; i++ )
            {
                c = str[i];
                u = c - 32;
                width = u % 32;
                height = u / 32;
                spriteBatch.Draw(
                    texture,
                    new Vector2(ix, iy),
                    new Rectangle(width * 16, height * 32, 16, 32),
                    Color.White,
                    MathHelper.ToRadians(0),
                    Vector2.Zero, 1.0f, SpriteEffects.None, 0.3f
                );
                // Each character advances 16 pixels to the right, and there is no wrapping, so
                // long text simply runs on along the same line.
                ix += 16;
            }


            return(1);
        }


        public float GetX(int i)                // キャラの絶対座標Ｘ
        {
            return charaObj[i].getX();
        }

        public float GetY(int i)                // キャラの絶対座標Ｙ
        {
            return charaObj[i].getY();
        }

        /// <summary>
        /// Passes flag 0, so slot i goes back on the free stack only if its kind is above 0.
        /// </summary>
        public int DellObj(int i)               // キャラを消す i = 消したいキャラの番号
        {
            this.CharaObjectDelete(i, 0);
            return (1);
        }

        public int GetKind(int i)               // キャラの種類を求める
        {
            return charaObj[i].getKind();
        }

        public int GetMaxObj()
        {
            return (MaxChara);
        }

        /// <summary>
        /// Rebuilds the free stack from nothing by pushing every slot in order and setting its kind
        /// to 0. With MaxChara 3 the stack holds 0, 1, 2, so searches then return 2, 1, 0 and then
        /// -1.
        /// </summary>
        public int CharaObjectFreeClear()
        {
            freeChara_Ptr = 0;
            for (int i = 0; i < MaxChara; i++)
            {
                CharaObjectDelete(i, 1);

            }
            return (1);
        }

        /// <summary>
        /// Pushes slot n onto the free stack and sets its kind to 0. With flag 0, a slot whose kind
        /// is already 0 is left alone, while flag 1 pushes it regardless of kind.
        /// </summary>
        public int CharaObjectDelete(int n, int flag)
        {
            if ((charaObj[n].getKind() > 0) || (flag == 1))
            {
                freeChara[freeChara_Ptr] = n;
                freeChara_Ptr++;
                charaObj[n].setKind(0);
            }
            return (1);
        }

        /// <summary>
        /// Pops the most recently freed slot, or returns -1 when the stack is empty; the slot
        /// leaves the stack here, before CharaObjectMake marks it active.
        /// </summary>
        public int CharaObjectSearch()
        {
            int n;
            if (freeChara_Ptr < 1)
            {
                return (-1);
            }

            freeChara_Ptr--;
            n = freeChara[freeChara_Ptr];
            return (n);
        }

        /// <summary>
        /// Expects the result of CharaObjectSearch and passes -1 straight back, so a full pool
        /// makes nothing. All fields are written before the kind is checked.
        /// </summary>
        public virtual int CharaObjectMake(int n, int kind, string istr, float ix, float iy, float ifx, float ify, int itimer)
        {
            if (n == -1)
            {
                return (-1);
            }
            charaObj[n].setKind(kind);
            charaObj[n].setStr(istr);
            charaObj[n].setX(ix);
            charaObj[n].setY(iy);
            charaObj[n].setFx(ifx);
            charaObj[n].setFy(ify);
            charaObj[n].setTimer(itimer);
            switch (kind)
            {
                case 6:
                    charaObj[n].setFgBlink(1);
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                // Kinds outside 1 to 6, including 0, send the slot straight back to the free
                // stack, yet n is still returned to the caller.
                default:
                    this.CharaObjectDelete(n,1);
                    break;
            }
            return (n);
        }

        /// <summary>
        /// Each call advances every active entry by one step: it moves the entry by its kind,
        /// counts down its timer, frees it at zero and draws it unless it is in a hidden blink
        /// phase.
        /// </summary>
        public virtual int CharaObjectSpriteOn()
        {
            int flagOn;
            for (int i = 0; i < MaxChara; i++)
            {
                if (charaObj[i].getKind() > 0)
                {
                    flagOn = 1;
                    // Per call, kind 1 moves 1 pixel right, kind 2 moves 1 left, kind 3 moves 2 up
                    // and kind 4 moves 1 down; kinds 5 and 6 stay in place.
                    switch (charaObj[i].getKind())
                    {
                        case 1:
                            charaObj[i].moveX(1);
                            break;
                        case 2:
                            charaObj[i].moveX(-1);
                            break;
                        case 3:
                            charaObj[i].moveY(-2);
                            break;
                        case 4:
                            charaObj[i].moveY(1);
                            break;
                        case 6:
                            // Kind 6 blinks in phases of 30 calls. With timer 45, 45/30 is 1 and
                            // the text is hidden; with timer 20, 20/30 is 0 and the text is shown.
                            if ((charaObj[i].getTimer() / 30) % 2 == 1) { flagOn = 0; }
                            break;
                    }
                    // The timer drops before the check, so an entry made with timer 1 is drawn
                    // exactly once. An entry made with timer 0 also lasts one call, because
                    // minusTimer clamps at 0.
                    charaObj[i].minusTimer();
                    if (charaObj[i].getTimer() <= 0)
                    {
                        this.CharaObjectDelete(i, 1);
                    }
                    // Deletion only changes the kind and the free stack, so the entry is still
                    // drawn on the call that frees it.
                    if (flagOn == 1)
                    {
                        DrawString(charaObj[i].getStr(), charaObj[i].getX(), charaObj[i].getY());
                    }
                }
            }
            return (1);

        }

        /// <summary>
        /// Empties the pool by rebuilding the free stack; it is needed before the first
        /// CharaObjectSearch and clears any text still showing.
        /// </summary>
        public int CharaObjectInit()
        {
            CharaObjectFreeClear();
            return (1);
        }

    }
}
