/*
 * Runs a fixed pool of stage objects for a side-scrolling game. Map tiles become objects, and each
 * frame moves them with a jump-and-fall model and tile collision. They are checked against the
 * player for damage, stomps, pickups and standable floors, react to the map's vibration values by
 * being knocked loose for score and coins, and are drawn from one sprite sheet. Slots come from a
 * stack of free indices, so CharaObjectInit or CharaObjectFreeClear must run before any object can
 * be made. CharaObjectLoad and waveSoundSet must also supply the sprite batch, texture and audio
 * before any draw or sound-playing pass. The integer kind stored in each slot picks every
 * behavior, with 0 meaning free, and two live-enemy counters drive the stage quota and the opening
 * of map parts.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WindowsGame1
{
	/// <summary>
	/// Owns MaxChara CharaObject instances for its whole life. Spawning never allocates an object;
	/// it reinitializes an existing slot through CharaObjectSubMake. Every per-frame loop here
	/// (collision, vibration, movement, drawing) skips slots whose kind is 0, so setting kind 0 is
	/// what removes an object from play.
	/// </summary>
	class CharaObjectManager
	{
		/// <summary>
		/// Pool size fixed by the constructor. GetMaxObj returns this value, and every loop in the
		/// class runs from 0 to it.
		/// </summary>
		public int MaxChara;
		/// <summary>
		/// Indexed by the slot numbers that CharaObjectSearch hands out. The field is public, so
		/// outside code can read an object directly by index.
		/// </summary>
		public CharaObject[] charaObj;
		/// <summary>
		/// Stack of free slot indices. Entries at positions 0 to freeChara_Ptr-1 are the free ones,
		/// and anything above that position is stale data left from earlier pops.
		/// </summary>
		int[] freeChara;
		/// <summary>
		/// Count of free indices on the stack, and the next write position. It is 0 after
		/// construction, so no slot can be handed out until CharaObjectFreeClear fills the stack.
		/// </summary>
		int freeChara_Ptr;
		/// <summary>
		/// Live count of kinds 1, 2, 3, 81, 82 and 83. CharaObjectMake raises it and
		/// CharaObjectDelete lowers it, and getBeatNum compares it with MaxObjNum to count defeated
		/// enemies.
		/// </summary>
		int CurrentNum;
		/// <summary>
		/// Live count of the large kinds 101 to 106. When it is 0 at the end of CharaObjectMove and
		/// the map's open flag is still 0, map parts 50 are changed.
		/// </summary>
		int CurrentBigNum;

		/// <summary>
		/// Snapshot of CurrentNum taken at the end of CharaObjectReadFromMap, that is, how many
		/// counted enemies existed right after the load.
		/// </summary>
		int MaxObjNum;
		/// <summary>
		/// Quota of defeated counted enemies, set to MaxObjNum / 2 with integer division.
		/// IsNormaClear tests against it.
		/// </summary>
		int NormaNum;

		//各種画像データ
		private SpriteBatch spriteBatch;
		/// <summary>
		/// Set by CharaObjectLoad together with spriteBatch. Every kind is cut from this one sheet
		/// by a source rectangle chosen in CharaObjectSpriteOn.
		/// </summary>
		private Texture2D texture;
		/// <summary>
		/// Set by waveSoundSet. CharaObjectCollision, CharaObjectVibrationJudge and CharaObjectMove
		/// all call into it directly, so it has to be assigned before any of those passes run.
		/// </summary>
		AudioBase audioBase;


		//オブジェクト処理
		//------------------------------------------------------------------
		public CharaObjectManager(int maxObj)
		{
			//最大数を得る
			MaxChara = maxObj;
			//配列確保
			freeChara = new int[MaxChara];
			// Both arrays get one entry per slot. The free stack therefore has room for exactly
			// MaxChara indices, one for each slot.
			charaObj = new CharaObject[MaxChara];

			//初期化
			for (int i = 0; i < MaxChara; i++)
			{
				// Every slot gets its CharaObject up front, and later spawns reuse these
				// instances. The free stack stays empty here because freeChara_Ptr is 0, so
				// CharaObjectSearch returns -1 until CharaObjectInit or CharaObjectFreeClear has
				// run.
				charaObj[i] = new CharaObject();
				charaObj[i].setLocate(0, 0);
			}
		}
		//------------------------------------------------------------------
		public int CharaObjectLoad(SpriteBatch iSpriteBatch, Texture2D iTexture)
		{
			// Only the references are kept; the caller still owns both. SpriteBatch.Draw needs a
			// batch between Begin and End, so the caller must have begun the batch before
			// CharaObjectSpriteOn draws into it.
			spriteBatch = iSpriteBatch;
			texture = iTexture;
			return 1;
		}
		//------------------------------------------------------------------
		public int waveSoundSet(AudioBase iaudioBase)
		{
			// Must be called before the first collision, vibration or movement pass, since all
			// three play sounds through this reference.
			audioBase = iaudioBase;
			return 1;
		}
		//------------------------------------------------------------------
		//情報をGETする
		//------------------------------------------------------------------
		public float GetX(int i)
		{
			// X is the object's horizontal centre and Y its bottom edge. The drawing code
			// subtracts half the width and the full height from them to reach the sprite's
			// top-left corner.
			return charaObj[i].getX();
		}
		//------------------------------------------------------------------
		public float GetY(int i)
		{
			return charaObj[i].getY();
		}
		//------------------------------------------------------------------
		public int DellObj(int i)
		{
			// Passes flag 0, so deleting a slot that is already free does nothing. The same index
			// therefore cannot be pushed onto the free stack twice this way.
			CharaObjectDelete(i, 0);
			return 1;
		}
		//------------------------------------------------------------------
		public int GetKind(int i)
		{
			// 0 means the slot is free. Any positive value selects the behavior in every switch of
			// this class.
			return charaObj[i].getKind();
		}
		//------------------------------------------------------------------
		public int GetMaxObj()
		{
			// Returns the pool size, not the number of live objects; callers loop over all slots
			// and skip kind 0 themselves.
			return MaxChara;
		}
		//オブジェクト管理関連
		//------------------------------------------------------------------
		//フリー処理をクリア
		//------------------------------------------------------------------
		public int CharaObjectFreeClear()
		{
			//フリーPtr初期化
			freeChara_Ptr = 0;

			//初期化
			for (int i = 0; i < MaxChara; i++)
			{
				// Flag 1 forces every slot onto the stack, whether it is free or live. The pointer
				// was reset just above, so after this loop indices 0..MaxChara-1 are all free, and
				// CharaObjectSearch hands them out from the top, MaxChara-1 first. Live counted
				// kinds still decrement CurrentNum and CurrentBigNum on the way, which is why
				// CharaObjectInit zeroes both counters after calling this.
				CharaObjectDelete(i, 1);
			}
			return 1;
		}
		//------------------------------------------------------------------
		//オブジェクトを削除する
		//------------------------------------------------------------------
		public int CharaObjectDelete(int n, int flag)
		{
			// A live slot, or any slot when flag is 1, goes back on the free stack and its
			// counters are adjusted before kind is cleared. The kind must still be readable for
			// the counter checks, so setKind(0) comes last. With flag 0, an already-free slot is
			// left alone.
			if (charaObj[n].getKind() > 0 || flag == 1)
			{
				// Push onto the free stack. It holds MaxChara entries, one per slot, which holds
				// as long as each index is pushed once per allocation.
				freeChara[freeChara_Ptr] = n;
				freeChara_Ptr++;
				//大型を削除
				if (charaObj[n].getKind() >= 101 && charaObj[n].getKind() <= 106)
				{
					// Large kinds 101 to 106 are tracked in their own counter, separate from the
					// ordinary enemies.
					minusCurrentBigNum();
				}
				//通常型の削除
				switch (charaObj[n].getKind())
				{
					// These are the same six kinds that CharaObjectMake counts with
					// plusCurrentNum. Kinds 4, 5 and all the others never touch either counter.
					case 1:
					case 2:
					case 3:
					case 81:
					case 82:
					case 83:
						minusCurrentNum();
						break;
				}
				charaObj[n].setKind(0);
			}
			return 1;
		}
		//------------------------------------------------------------------
		//オブジェクトを検索
		//------------------------------------------------------------------
		public int CharaObjectSearch()
		{
			// Pops the most recently freed index, or returns -1 when the pool is exhausted.
			// CharaObjectMake turns -1 into a no-op, so the common
			// CharaObjectMake(CharaObjectSearch(), ...) chain simply skips a spawn when the pool
			// is full.
			if (freeChara_Ptr < 1)
			{
				return -1;
			}
			freeChara_Ptr--;
			int n = freeChara[freeChara_Ptr];
			return n;
		}
		//オブジェクト作成処理
		//------------------------------------------------------------------
		//オブジェクトを作成する
		//------------------------------------------------------------------
		public virtual int CharaObjectMake(int n, int kind, float ix, float iy, int iaction)
		{
			//ここから各キャラのMAKE処理
			if (n == -1)
			{
				// Callers pass CharaObjectSearch() straight in, so this guard is what handles a
				// full pool. On success the slot index n is returned at the end, including for an
				// unknown kind.
				return -1;
			}
			//関連変数
			Random rand = new Random();
			// Most kinds use this as a 1-in-7 roll. rand.Next(0, 7) yields 0..6; only 0 starts the
			// object facing right (directX 6), and the other six start it facing left (directX 4).
			// CharaObjectMove gives a positive moveX for 6 and a negative one for 4.
			int direct = 0;
			//種類ごとに処理を変える
			switch (kind)
			{
				//歩くきのこ
				case 1:
					// Sheet rectangle at (0, 0), 32x32. The collision flag is turned on so
					// CharaObjectCollision tests this object against the player.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 0, 0);
					charaObj[n].setIsCollision(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					// Counted kinds call plusCurrentNum here, and CharaObjectDelete undoes it.
					// Together the pair tracks the live slots of kinds 1, 2, 3, 81, 82 and 83.
					plusCurrentNum();
					break;
				//速いきのこ
				case 2:
					// Always starts facing right; this kind gets no random roll.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 0, 32);
					charaObj[n].setIsCollision(1);
					charaObj[n].setDirectX(6);
					plusCurrentNum();
					break;
				//ジャンプするきのこ
				case 3:
					// Same random facing as kind 1. Its random jumps are triggered in
					// CharaObjectMove.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 0, 64);
					charaObj[n].setIsCollision(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					plusCurrentNum();
					break;
				//毒きのこ
				case 4:
					// Not counted in CurrentNum, so it neither raises the stage quota nor counts
					// as defeated when it is removed.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 0, 96);
					charaObj[n].setIsCollision(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//ケムシ
				case 5:
					// Sheet rectangle at (224, 128). Stays in place in CharaObjectMove and damages
					// on contact like kind 4.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 224, 128);
					charaObj[n].setIsCollision(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//ボール
				case 6:
					// Bouncing object. isBound makes CharaObjectMove relaunch it on landing,
					// isAccel makes vx its horizontal step every frame, and isDownAccel shrinks vx
					// by 0.1% per frame. With vx 1 it drifts right at first, whatever directX
					// says.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 0, 64);
					charaObj[n].setIsBound(1);
					charaObj[n].setVx(1);
					charaObj[n].setIsAccel(1);
					charaObj[n].setIsDownAccel(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//トゲ
				case 7:
					// 16x16 sprite. Its facing only holds until CharaObjectMove re-rolls it. A
					// player touch turns a facing of 4 or 6 into 44 or 66, which drifts faster.
					CharaObjectSubMake(n, kind, ix, iy, 16, 16, 256, 0);
					charaObj[n].setIsCollision(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//突進クリボー
				case 8:
					// Starts with vx -3 and isAccel set, so vx, not directX, drives its horizontal
					// motion. directX changes only when a wall turns it around.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 128, 128);
					charaObj[n].setIsCollision(1);
					charaObj[n].setIsBound(1);
					charaObj[n].setVx(-3);
					charaObj[n].setIsAccel(1);
					charaObj[n].setIsDownAccel(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//フグ
				case 9:
					// iaction picks the launch side: 0 sends it left at vx -3, and any other value
					// sends it right at 3. Its life of 180 counts down only on frames when
					// CharaObjectMove processes it, that is, while it is within 800 px of the
					// view.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 32, 128);
					charaObj[n].setIsCollision(1);
					charaObj[n].setIsLife(1);
					charaObj[n].setLife(180);
					charaObj[n].setIsBound(1);
					charaObj[n].setIsAccel(1);
					charaObj[n].setIsDownAccel(1);
					if (iaction == 0)
					{
						charaObj[n].setVx(-3);
					}
					else
					{
						charaObj[n].setVx(3);
					}
					break;
				//動く床
				case 10:
					// fg1 starts at a random 0..299 and counts up each frame. Past 1500,
					// CharaObjectMove replaces this object with kinds 51, 52 and 7, so the wait
					// ranges from about 1200 to 1500 frames per object.
					CharaObjectSubMake(n, kind, ix, iy, 16, 16, 256, 80);
					charaObj[n].setIsBound(1);
					charaObj[n].setVx(1);
					charaObj[n].setIsAccel(1);
					charaObj[n].setIsDownAccel(1);
					// Randomising fg1 stops objects placed together from all switching on the same
					// frame.
					charaObj[n].setFg1(rand.Next(0, 300));
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//フグ弾
				case 11:
					// Projectile. isTurnX deletes it when it hits a wall or the map edge, isDown
					// stops it turning back at ledges, and isGravitation zeroes its fall so it
					// flies level. iaction 0 fires it left.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 160, 64);
					charaObj[n].setIsCollision(1);
					charaObj[n].setIsLife(1);
					charaObj[n].setLife(180);
					charaObj[n].setIsTurnX(1);
					charaObj[n].setIsDown(1);
					charaObj[n].setIsGravitation(1);
					if (iaction == 0)
					{
						charaObj[n].setDirectX(4);
					}
					else
					{
						charaObj[n].setDirectX(6);
					}
					break;
				//鉄塊
				case 15:
					// Stays in place apart from vibration hops; CharaObjectMove sets no horizontal
					// step for this kind.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 160, 128);
					charaObj[n].setIsCollision(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//弾き飛ばされしジュゲム
				case 16:
					// Same launch rule as kind 9, except iaction also sets directX so the facing
					// matches vx.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 192, 64);
					charaObj[n].setIsCollision(1);
					charaObj[n].setIsLife(1);
					charaObj[n].setLife(180);
					charaObj[n].setIsBound(1);
					charaObj[n].setIsAccel(1);
					charaObj[n].setIsDownAccel(1);
					if (iaction == 0)
					{
						charaObj[n].setDirectX(4);
						charaObj[n].setVx(-3);
					}
					else
					{
						charaObj[n].setDirectX(6);
						charaObj[n].setVx(3);
					}
					break;
				//弾き飛ばされしモノ
				case 17:
					// V0 1200 launches it on the first frame: (1200 - 30) / 100 = 11.7, clamped to
					// 10 px upward. Its life of 240 then counts down in CharaObjectMove.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 128, 192);
					charaObj[n].setIsCollision(1);
					charaObj[n].setIsLife(1);
					charaObj[n].setLife(240);
					charaObj[n].setIsBound(1);
					charaObj[n].setV0(1200);
					charaObj[n].setIsAccel(1);
					charaObj[n].setIsDownAccel(1);
					if (iaction == 0)
					{
						charaObj[n].setDirectX(4);
						charaObj[n].setVx(-3);
					}
					else
					{
						charaObj[n].setDirectX(6);
						charaObj[n].setVx(3);
					}
					break;
				//つっこみモンキー
				case 18:
					// Life 450. iaction 0 sends it left at 4 px per frame, and any other value
					// sends it right.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 96, 128);
					charaObj[n].setIsCollision(1);
					charaObj[n].setIsLife(1);
					charaObj[n].setLife(450);
					charaObj[n].setIsBound(1);
					charaObj[n].setV0(1200);
					charaObj[n].setIsAccel(1);
					charaObj[n].setIsDownAccel(1);
					if (iaction == 0)
					{
						charaObj[n].setVx(-4);
					}
					else
					{
						charaObj[n].setVx(4);
					}
					break;
				//弾き飛ばされしとんかつ
				case 21:
					// Life 180. When its life reaches 30, CharaObjectMove spawns a kind 26 flame
					// in its facing direction; until then it moves at 4 px per frame.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 64, 224);
					charaObj[n].setIsLife(1);
					charaObj[n].setLife(180);
					if (iaction == 0)
					{
						charaObj[n].setDirectX(4);
					}
					else
					{
						charaObj[n].setDirectX(6);
					}
					charaObj[n].setIsDown(1);
					break;
				//フレイム
				case 26:
					// 32x16 flame. It moves 5 px per frame in its facing direction and is removed
					// when its life of 180 runs out.
					CharaObjectSubMake(n, kind, ix, iy, 32, 16, 128, 172);
					charaObj[n].setIsCollision(1);
					charaObj[n].setIsLife(1);
					charaObj[n].setLife(180);
					if (iaction == 0)
					{
						charaObj[n].setDirectX(4);
					}
					else
					{
						charaObj[n].setDirectX(6);
					}
					charaObj[n].setIsDown(1);
					break;
				//ブレイクブロック
				case 31:
					// 64x32 block. It only hurts the player while falling faster than 6 px per
					// frame; see CharaObjectCollision.
					CharaObjectSubMake(n, kind, ix, iy, 64, 32, 256, 128);
					charaObj[n].setIsCollision(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//弾を撃つ敵
				case 35:
					// Here iaction 0 faces right (directX 6), the reverse of kinds 9, 11 and 16,
					// where 0 means left. Map code 239 passes 1 for the mirrored placement.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 192, 160);
					charaObj[n].setIsCollision(1);
					if (iaction == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//弾を撃つ敵（大型）
				case 38:
					// Like kind 35 with its own sprite row. CharaObjectMove has it release kind 18
					// instead of kind 11.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 192, 192);
					charaObj[n].setIsCollision(1);
					if (iaction == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//アイテムブロック
				case 51:
					// 16x16 sprite. CharaObjectMove only makes it hop when vibration Y exceeds 30.
					CharaObjectSubMake(n, kind, ix, iy, 16, 16, 320, 80);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//アイテムブロック（空）
				case 52:
					CharaObjectSubMake(n, kind, ix, iy, 16, 16, 336, 80);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//ジュゲム
				case 55:
					// Uses direct % 2 instead of direct == 0: the values 0, 2, 4 and 6 face right,
					// so 4 of the 7 outcomes start rightward.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 128, 96);
					charaObj[n].setIsCollision(1);
					direct = rand.Next(0, 7);
					if (direct % 2 == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//おちば
				case 61:
					// Small 16x16 object. CharaObjectMove moves it only while it is airborne.
					CharaObjectSubMake(n, kind, ix, iy, 16, 16, 256, 32);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//おちば茶
				case 62:
					CharaObjectSubMake(n, kind, ix, iy, 16, 16, 256, 48);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//しずく
				case 63:
					// The 16x16 kinds 61 to 65 differ only in sheet position and in the speeds
					// CharaObjectMove gives them.
					CharaObjectSubMake(n, kind, ix, iy, 16, 16, 288, 64);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//おちば（青）
				case 64:
					CharaObjectSubMake(n, kind, ix, iy, 16, 16, 256, 64);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//しずく（青）
				case 65:
					CharaObjectSubMake(n, kind, ix, iy, 16, 16, 288, 96);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//きのこ（別種）
				case 81:
					// Counted kind; CharaObjectMove has it chase the player when the player is
					// within 180 px ahead of it.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 128, 0);
					charaObj[n].setIsCollision(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					plusCurrentNum();
					break;
				//速いきのこ（別種）
				case 82:
					// Counted kind that always starts rightward, at 5 px per frame in
					// CharaObjectMove.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 64, 32);
					charaObj[n].setIsCollision(1);
					charaObj[n].setDirectX(6);
					plusCurrentNum();
					break;
				//ジャンプするきのこ（別種）
				case 83:
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 64, 64);
					charaObj[n].setIsCollision(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					plusCurrentNum();
					break;
				//巨大きのこ
				case 101:
					// 64x64 sprite. Large kinds raise CurrentBigNum instead of CurrentNum, and
					// that counter gates the opening of map parts 50.
					CharaObjectSubMake(n, kind, ix, iy, 64, 64, 0, 256);
					charaObj[n].setIsCollision(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					plusCurrentBigNum();
					break;
				//巨大速いきのこ
				case 102:
					CharaObjectSubMake(n, kind, ix, iy, 64, 64, 256, 256);
					charaObj[n].setIsCollision(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					plusCurrentBigNum();
					break;
				//巨大キック亀
				case 103:
					// Large kind whose fg1 timer in CharaObjectMove runs its stop, jump and throw
					// cycle.
					CharaObjectSubMake(n, kind, ix, iy, 64, 64, 0, 384);
					charaObj[n].setIsCollision(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					plusCurrentBigNum();
					break;
				//巨大亀
				case 104:
					CharaObjectSubMake(n, kind, ix, iy, 64, 64, 0, 448);
					charaObj[n].setIsCollision(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					plusCurrentBigNum();
					break;
				//巨大毒きのこ
				case 105:
					CharaObjectSubMake(n, kind, ix, iy, 64, 64, 0, 320);
					charaObj[n].setIsCollision(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					plusCurrentBigNum();
					break;
				//巨大カラプトラのねえさん
				case 106:
					CharaObjectSubMake(n, kind, ix, iy, 64, 64, 256, 320);
					charaObj[n].setIsCollision(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					plusCurrentBigNum();
					break;
				//きのこ（回避専用）
				case 201:
					// vx 1 with isAccel, so it moves right at 1 px per frame. isDownAccel shrinks
					// that by 0.1% each frame.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 384, 0);
					charaObj[n].setIsCollision(1);
					charaObj[n].setIsBound(1);
					charaObj[n].setVx(1);
					charaObj[n].setIsAccel(1);
					charaObj[n].setIsDownAccel(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//速いきのこ（回避専用）
				case 202:
					// V0 600 gives a small first hop: (600 - 30) / 100 = 5.7 px upward. vx -1
					// moves it left.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 384, 32);
					charaObj[n].setIsCollision(1);
					charaObj[n].setIsBound(1);
					charaObj[n].setVx(-1);
					charaObj[n].setV0(600);
					charaObj[n].setIsAccel(1);
					charaObj[n].setIsDownAccel(1);
					direct = rand.Next(0, 7);
					if (direct == 0)
					{
						charaObj[n].setDirectX(6);
					}
					else
					{
						charaObj[n].setDirectX(4);
					}
					break;
				//コイン
				case 203:
					// Coin with a life of 360 and an initial hop of V0 400. When its life reaches
					// 0, CharaObjectMove sets isThrough so the coin falls out of the map.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 384, 0);
					charaObj[n].setIsCollision(1);
					charaObj[n].setIsLife(1);
					charaObj[n].setLife(360);
					charaObj[n].setIsBound(1);
					charaObj[n].setVx(0);
					charaObj[n].setV0(400);
					charaObj[n].setIsAccel(1);
					charaObj[n].setIsDownAccel(1);
					// iaction 0 takes vx from -3..3 in steps of 1: rand.Next(0, 7) gives 0..6,
					// mapped to direct - 3, so 0 → -3, 3 → 0, 6 → 3.
					if (iaction == 0)
					{
						direct = rand.Next(0, 7);
						if (direct == 0)
						{
							charaObj[n].setVx(-3);
						}
						else if (direct == 1)
						{
							charaObj[n].setVx(-2);
						}
						else if (direct == 2)
						{
							charaObj[n].setVx(-1);
						}
						else if (direct == 3)
						{
							charaObj[n].setVx(0);
						}
						else if (direct == 4)
						{
							charaObj[n].setVx(1);
						}
						else if (direct == 5)
						{
							charaObj[n].setVx(2);
						}
						else if (direct == 6)
						{
							charaObj[n].setVx(3);
						}
						else if (direct == 7)
						{
							charaObj[n].setVx(-3);
						}
					}
					// iaction 1..9 gives a fixed fan of speeds, vx = (iaction - 5) * 0.5: 1 → -2,
					// 5 → 0, 9 → 2. VibrationJudge passes 0..9 for the ten coins a large enemy
					// drops, so one coin gets a random speed and the other nine spread evenly.
					if (iaction == 1)
					{
						charaObj[n].setVx(-2);
					}
					else if (iaction == 2)
					{
						charaObj[n].setVx(-1.5f);
					}
					else if (iaction == 3)
					{
						charaObj[n].setVx(-1);
					}
					else if (iaction == 4)
					{
						charaObj[n].setVx(-0.5f);
					}
					else if (iaction == 5)
					{
						charaObj[n].setVx(0);
					}
					else if (iaction == 6)
					{
						charaObj[n].setVx(0.5f);
					}
					else if (iaction == 7)
					{
						charaObj[n].setVx(1);
					}
					else if (iaction == 8)
					{
						charaObj[n].setVx(1.5f);
					}
					else if (iaction == 9)
					{
						charaObj[n].setVx(2);
					}
					// 255 is the value used by CharaObjectReadFromMap. vx stays 0 and gravity is
					// switched off, so a map-placed coin hangs where its tile was.
					if (iaction == 255)
					{
						charaObj[n].setIsGravitation(1);
					}
					break;
				//赤コイン
				case 204:
					// Same set-up as kind 203, with a different sprite row. It adds to a separate
					// counter when collected.
					CharaObjectSubMake(n, kind, ix, iy, 32, 32, 384, 96);
					charaObj[n].setIsCollision(1);
					charaObj[n].setIsLife(1);
					charaObj[n].setLife(360);
					charaObj[n].setIsBound(1);
					charaObj[n].setVx(0);
					charaObj[n].setV0(400);
					charaObj[n].setIsAccel(1);
					charaObj[n].setIsDownAccel(1);
					if (iaction == 0)
					{
						direct = rand.Next(0, 7);
						if (direct == 0)
						{
							charaObj[n].setVx(-3);
						}
						else if (direct == 1)
						{
							charaObj[n].setVx(-2);
						}
						else if (direct == 2)
						{
							charaObj[n].setVx(-1);
						}
						else if (direct == 3)
						{
							charaObj[n].setVx(0);
						}
						else if (direct == 4)
						{
							charaObj[n].setVx(1);
						}
						else if (direct == 5)
						{
							charaObj[n].setVx(2);
						}
						else if (direct == 6)
						{
							charaObj[n].setVx(3);
						}
						else if (direct == 7)
						{
							charaObj[n].setVx(-3);
						}
					}
					if (iaction == 1)
					{
						charaObj[n].setVx(-2);
					}
					else if (iaction == 2)
					{
						charaObj[n].setVx(-1.5f);
					}
					else if (iaction == 3)
					{
						charaObj[n].setVx(-1);
					}
					else if (iaction == 4)
					{
						charaObj[n].setVx(-0.5f);
					}
					else if (iaction == 5)
					{
						charaObj[n].setVx(0);
					}
					else if (iaction == 6)
					{
						charaObj[n].setVx(0.5f);
					}
					else if (iaction == 7)
					{
						charaObj[n].setVx(1);
					}
					else if (iaction == 8)
					{
						charaObj[n].setVx(1.5f);
					}
					else if (iaction == 9)
					{
						charaObj[n].setVx(2);
					}
					if (iaction == 255)
					{
						charaObj[n].setIsGravitation(1);
					}
					break;
				//ドロップ床
				case 230:
					// 96 px wide floor. isCollisionMove lets the player shove it sideways,
					// isCollisionMoveY lets the player stand on it, and isGravitation cancels
					// falling, so its only motion is the 4 px per frame sideways drift in
					// CharaObjectMove. fg1 keeps iaction (0..3 from map codes 225..228) to choose
					// one of four sprite variants.
					CharaObjectSubMake(n, kind, ix, iy, 96, 32, 256, 192);
					charaObj[n].setIsCollision(1);
					charaObj[n].setDirectX(6);
					charaObj[n].setIsGravitation(1);
					charaObj[n].setIsCollisionMove(1);
					charaObj[n].setIsCollisionMoveY(1);
					charaObj[n].setFg1(iaction);
					break;
				//動く床（往復）
				case 235:
					CharaObjectSubMake(n, kind, ix, iy, 96, 32, 256, 192);
					charaObj[n].setIsCollision(1);
					// The starting vertical direction alternates by map column. It is spawned at
					// col*32+16, so (int)ix/32 is the column: column 5 → ix 176 → 5, odd, so
					// directY 2 (moving down); column 4 → even, so directY 8 (moving up).
					if ((int)ix / 32 % 2 == 0)
					{
						charaObj[n].setDirectY(8);
					}
					else
					{
						charaObj[n].setDirectY(2);
					}
					charaObj[n].setIsGravitation(1);
					charaObj[n].setIsCollisionMoveY(1);
					charaObj[n].setFg1(iaction);
					break;
				//該当なし
				default:
					// An unknown kind hands the popped slot back to the free stack. The index n is
					// still returned, but that slot has kind 0 and every loop ignores it.
					CharaObjectDelete(n, 1);
					break;
			}
			
			return n;
		}
		//------------------------------------------------------------------
		//キャラクターオブジェクト作成用
		//------------------------------------------------------------------
		public int CharaObjectSubMake(int n, int kind, float ix, float iy, int iw, int ih, int iu, int iv)
		{
			// CharaFree runs first, then the fields every kind needs are written. CharaObjectMake
			// applies the kind-specific flags only after this call returns, so each case must call
			// this before setting anything else.
			charaObj[n].CharaFree();
			charaObj[n].setKind(kind);
			charaObj[n].setLocate(ix, iy);
			// The initial position is kept for kind 235, which turns around 128 px above and below
			// its initial Y.
			charaObj[n].setInitialLocate(ix, iy);
			charaObj[n].setU(iu);
			charaObj[n].setV(iv);
			charaObj[n].setW(iw);
			charaObj[n].setH(ih);
			// Collision probes, the player contact box and the drawing offset all use this half
			// width rather than W itself.
			charaObj[n].setXWidthHalf(charaObj[n].getW() / 2);
			return 1;
		}
		//オブジェクト動作
		//------------------------------------------------------------------
		//オブジェクトとの当たり判定
		//------------------------------------------------------------------
		public virtual int CharaObjectCollision(Player playerObj, MapRead mapObj, StringView strObj)
		{
			// Tests every live object that has its collision flag on against the player, once per
			// call, and applies the result by kind. The outcome can be damage or a miss, a stomp
			// that knocks the enemy away for score, a pickup that removes the object, or a floor
			// push or landing. An object marked for removal is deleted only at the end of its own
			// iteration, after the floor handling.
			Random rand = new Random();
			// Cleared on every call, so the player only rides a moving floor on frames when a
			// landing on a kind 230 or 235 sets it again to 4 or -4.
			playerObj.setOnFloor(0);
			bool hit, hit1, hit2, hit3;
			int deleteFlag;
			// Computed once before the loop, so one player state counts as a stomp for every enemy
			// touched in the same call. It needs difficulty 0, no miss, no invincibility, getHip()
			// == 1 and getYj() below -2.
			bool starFlag = playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0 && playerObj.getHip() == 1 && playerObj.getYj() < -2 && playerObj.getDifficulty() == 0;

			for (int i = 0; i < GetMaxObj(); i++)
			{
				// Reset per object; only the pickup kinds 201 to 204 set it.
				deleteFlag = 0;
				if (charaObj[i].getKind() > 0 && charaObj[i].getIsCollision() == 1)
				{
					// Box overlap test. The horizontal centres must be closer than the two half
					// widths combined, and the object's bottom must lie between the player's
					// bottom minus the player height and the player's bottom plus the object
					// height. Example: two 32-wide sprites (half 16 each) overlap horizontally
					// while |dx| < 32.
					hit = ((charaObj[i].getX() - playerObj.getX() < playerObj.getXWidthHalf() + charaObj[i].getXWidthHalf()) && (-(playerObj.getXWidthHalf() + charaObj[i].getXWidthHalf()) < (charaObj[i].getX() - playerObj.getX())) && ((charaObj[i].getY() - playerObj.getY()) < charaObj[i].getH()) && (-(playerObj.getYHeight()) < (charaObj[i].getY() - playerObj.getY())));
					switch (charaObj[i].getKind())
					{
						//きのこ
						case 1:
							//あたり判定
							if (hit)
							{
								// Stomp: the player rebounds with V0 800 and T reset, and the
								// enemy is launched (V0 grows by 60..79), made isThrough so it
								// falls through the map, and excluded from further collision.
								// Score is paid only once, because ScoreFlag is then cleared.
								if (starFlag)
								{
									//星
									playerObj.setV0(800);
									playerObj.setT(0);
									charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
									if (charaObj[i].getScoreFlag() == 1)
									{
										//スコア
										playerObj.plusScore(10);
										charaObj[i].setScoreFlag(0);
										audioBase.PlayKote();
									}

								}
								else
								{
									// Ordinary contact only hurts while the player is neither
									// missed nor invincible. At |vx| of 8 or more on difficulty 0,
									// the touch only gives a small hop (V0 200) and no damage.
									if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
									{
										if ((playerObj.getVx() < 8 && playerObj.getVx() > -8) || playerObj.getDifficulty() != 0)
										{
											//レベル3以降のみ２回ダメージ

											if (playerObj.getDifficulty() > 2)
											{
												// Only kind 1 subtracts life here, and only above
												// difficulty 2. The other stompable kinds (2, 3, 81,
												// 82, 83) never lower life, so they end the run only
												// when life is already 0 or less.
												playerObj.minusMyLife(1);
											}

											// Life at or below 0 turns the touch into a miss: V0
											// 800, the miss count restarted and missFlag 1.
											// Otherwise 940 frames of invincibility start with
											// mutekiFlag 1, and playerBoundX receives the enemy
											// position and a per-kind value, 20.3 for this kind.
											if (playerObj.getMyLife() <= 0)
											{
												playerObj.setV0(800);
												playerObj.setMissCount(0);
												playerObj.setMissFlag(1);
												audioBase.PlayMiss();
											}
											else
											{
												playerObj.setV0(600);
												playerObj.setMutekiCount(940);
												playerObj.setMutekiFlag(1);
												// Voice mode 0 plays the plain damage sound; any
												// other mode plays the voiced one.
												if (playerObj.getVoiceMode() == 0)
												{
													audioBase.PlayDamage2();
												}
												else
												{
													audioBase.PlayVkkya();
												}
												playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 20.3f);
											}
										}
										else
										{
											// Fast contact on difficulty 0 only bounces the player
											// slightly, with no life change.
											playerObj.setV0(200);
										}
									}
									else if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 2)
									{
										//星
										charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
										// mutekiFlag 2 acts like a star: any contact knocks the
										// enemy away and pays the same score as a stomp, but the
										// player does not bounce.
										charaObj[i].setIsThrough(1);
										charaObj[i].setIsCollision(0);
										if (charaObj[i].getScoreFlag() == 1)
										{
											//スコア
											playerObj.plusScore(10);
											charaObj[i].setScoreFlag(0);
											audioBase.PlayKote();
										}
									}
								}
							}
							break;

						// Same as kind 1 except: score 20, miss launch V0 900, playerBoundX value
						// 30.3, and no life loss at any difficulty.
						case 2:
							//あたり判定
							if (hit)
							{
								if (starFlag)
								{
									//星
									playerObj.setV0(800);
									playerObj.setT(0);
									charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
									if (charaObj[i].getScoreFlag() == 1)
									{
										//スコア
										playerObj.plusScore(20);
										charaObj[i].setScoreFlag(0);
										audioBase.PlayKote();
									}

								}
								else
								{
									if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
									{
										if ((playerObj.getVx() < 8 && playerObj.getVx() > -8) || playerObj.getDifficulty() != 0)
										{
											if (playerObj.getMyLife() <= 0)
											{
												playerObj.setV0(900);
												playerObj.setMissCount(0);
												playerObj.setMissFlag(1);
												audioBase.PlayMiss();
											}
											else
											{
												playerObj.setV0(600);
												playerObj.setMutekiCount(940);
												playerObj.setMutekiFlag(1);
												if (playerObj.getVoiceMode() == 0)
												{
													audioBase.PlayDamage2();
												}
												else
												{
													audioBase.PlayVkkya();
												}
												playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 30.3f);
											}
										}
										else
										{
											playerObj.setV0(200);
										}
									}
									else if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 2)
									{
										//星
										charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
										charaObj[i].setIsThrough(1);
										charaObj[i].setIsCollision(0);
										if (charaObj[i].getScoreFlag() == 1)
										{
											//スコア
											playerObj.plusScore(20);
											charaObj[i].setScoreFlag(0);
											audioBase.PlayKote();
										}
									}
								}
							}
							break;

						// Same as kind 2 except for a score of 40 and a playerBoundX value of
						// 13.3.
						case 3:
							//あたり判定
							if (hit)
							{
								if (starFlag)
								{
									//星
									playerObj.setV0(800);
									playerObj.setT(0);
									charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
									if (charaObj[i].getScoreFlag() == 1)
									{
										//スコア
										playerObj.plusScore(40);
										charaObj[i].setScoreFlag(0);
										audioBase.PlayKote();
									}
									
								}
								else
								{
									if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
									{
										if ((playerObj.getVx() < 8 && playerObj.getVx() > -8) || playerObj.getDifficulty() != 0)
										{
											if (playerObj.getMyLife() <= 0)
											{
												playerObj.setV0(900);
												playerObj.setMissCount(0);
												playerObj.setMissFlag(1);
												audioBase.PlayMiss();
											}
											else
											{
												playerObj.setV0(600);
												playerObj.setMutekiCount(940);
												playerObj.setMutekiFlag(1);
												if (playerObj.getVoiceMode() == 0)
												{
													audioBase.PlayDamage2();
												}
												else
												{
													audioBase.PlayVkkya();
												}
												playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 13.3f);
											}
										}
										else
										{
											playerObj.setV0(200);
										}
									}
									else if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 2)
									{
										//星
										charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
										charaObj[i].setIsThrough(1);
										charaObj[i].setIsCollision(0);
										if (charaObj[i].getScoreFlag() == 1)
										{
											//スコア
											playerObj.plusScore(40);
											charaObj[i].setScoreFlag(0);
											audioBase.PlayKote();
										}
									}
								}
							}
							break;
						//毒きのこ
						case 4:
							// Cannot be stomped; contact damages unless the player moves at speed
							// 8 or more on difficulty 0. Damage calls DefSetVibrationX/Y, costs
							// one life and gives 900 frames of invincibility. There is no score
							// under a star.
							if (hit)
							{
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
								{
									if ((playerObj.getVx() < 8 && playerObj.getVx() > -8) || playerObj.getDifficulty() != 0)
									{
										playerObj.DefSetVibrationX();
										playerObj.DefSetVibrationY();
										playerObj.minusMyLife(1);

										if (playerObj.getMyLife() <= 0)
										{
											playerObj.setV0(900);
											playerObj.setMissCount(0);
											playerObj.setMissFlag(1);
											audioBase.PlayMiss();
										}
										else
										{
											playerObj.setV0(600);
											playerObj.setMutekiCount(900);
											playerObj.setMutekiFlag(1);
											audioBase.PlayDamage();
											playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 3.3f);
										}
									}
									else
									{
										playerObj.setV0(200);
									}
								}
								else if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 2)
								{
									//星
									charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
									audioBase.PlayKote();
								}
							}
							break;
						//毒大型キノコ
						case 5:
							// Same handling as kind 4, with no score or quota effect.
							if (hit)
							{
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
								{
									if ((playerObj.getVx() < 8 && playerObj.getVx() > -8) || playerObj.getDifficulty() != 0)
									{
										playerObj.DefSetVibrationX();
										playerObj.DefSetVibrationY();
										playerObj.minusMyLife(1);

										if (playerObj.getMyLife() <= 0)
										{
											playerObj.setV0(900);
											playerObj.setMissCount(0);
											playerObj.setMissFlag(1);
											audioBase.PlayMiss();
										}
										else
										{
											playerObj.setV0(600);
											playerObj.setMutekiCount(900);
											playerObj.setMutekiFlag(1);
											audioBase.PlayDamage();
											playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 3.3f);
										}
									}
									else
									{
										playerObj.setV0(200);
									}
								}
								else if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 2)
								{
									//星
									charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
									audioBase.PlayKote();
								}
							}
							break;
						//トゲ
						case 7:
							// Contact never hurts. It only switches a drift of 4 or 6 to 44 or 66,
							// which CharaObjectMove turns into 1.5 px per frame instead of 0.5.
							// The two ifs run in sequence, but 44 is not 6, so one touch converts
							// the value only once.
							if (hit)
							{
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
								{
									if (charaObj[i].getDirectX() == 4)
									{
										charaObj[i].setDirectX(44);
									}
									if (charaObj[i].getDirectX() == 6)
									{
										charaObj[i].setDirectX(66);
									}
								}
							}
							break;
						//クリボー
						case 8:
							// Same damage rule as kind 4. Under a star it is knocked away
							// silently, with no score and no sound.
							if (hit)
							{
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
								{
									if ((playerObj.getVx() < 8 && playerObj.getVx() > -8) || playerObj.getDifficulty() != 0)
									{
										playerObj.DefSetVibrationX();
										playerObj.DefSetVibrationY();
										playerObj.minusMyLife(1);

										if (playerObj.getMyLife() <= 0)
										{
											playerObj.setV0(900);
											playerObj.setMissCount(0);
											playerObj.setMissFlag(1);
											audioBase.PlayMiss();
										}
										else
										{
											playerObj.setV0(600);
											playerObj.setMutekiCount(900);
											playerObj.setMutekiFlag(1);
											audioBase.PlayDamage();
											playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 3.3f);
										}
									}
									else
									{
										playerObj.setV0(200);
									}
								}
								else if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 2)
								{
									//星
									charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
								}
							}
							break;
						//フグ
						case 9:
							// Same damage rule as kind 4; this kind also times out on its own
							// after 180 frames of life.
							if (hit)
							{
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
								{
									if ((playerObj.getVx() < 8 && playerObj.getVx() > -8) || playerObj.getDifficulty() != 0)
									{
										playerObj.DefSetVibrationX();
										playerObj.DefSetVibrationY();
										playerObj.minusMyLife(1);

										if (playerObj.getMyLife() <= 0)
										{
											playerObj.setV0(900);
											playerObj.setMissCount(0);
											playerObj.setMissFlag(1);
											audioBase.PlayMiss();
										}
										else
										{
											playerObj.setV0(600);
											playerObj.setMutekiCount(900);
											playerObj.setMutekiFlag(1);
											audioBase.PlayDamage();
											playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 3.3f);
										}
									}
									else
									{
										playerObj.setV0(200);
									}
								}
								else if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 2)
								{
									//星
									charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
								}
							}
							break;
						//フグ弾
						case 11:
							if (hit)
							{
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
								{
									if ((playerObj.getVx() < 8 && playerObj.getVx() > -8) || playerObj.getDifficulty() != 0)
									{
										playerObj.DefSetVibrationX();
										playerObj.DefSetVibrationY();
										playerObj.minusMyLife(1);

										// A lethal touch from this projectile launches the player
										// with V0 400 instead of the 800 or 900 used by most
										// kinds.
										if (playerObj.getMyLife() <= 0)
										{
											playerObj.setV0(400);
											playerObj.setMissCount(0);
											playerObj.setMissFlag(1);
											audioBase.PlayMiss();
										}
										else
										{
											playerObj.setV0(600);
											playerObj.setMutekiCount(900);
											playerObj.setMutekiFlag(1);
											audioBase.PlayDamage();
											playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 3.3f);
										}
									}
									else
									{
										playerObj.setV0(200);
									}
								}
								else if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 2)
								{
									//星
									charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
								}
							}
							break;

						//鉄塊
						case 15:
							// Same damage rule as kind 4; under a star it plays the hit sound but
							// pays nothing.
							if (hit)
							{
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
								{
									if ((playerObj.getVx() < 8 && playerObj.getVx() > -8) || playerObj.getDifficulty() != 0)
									{
										playerObj.DefSetVibrationX();
										playerObj.DefSetVibrationY();
										playerObj.minusMyLife(1);

										if (playerObj.getMyLife() <= 0)
										{
											playerObj.setV0(900);
											playerObj.setMissCount(0);
											playerObj.setMissFlag(1);
											audioBase.PlayMiss();
										}
										else
										{
											playerObj.setV0(600);
											playerObj.setMutekiCount(900);
											playerObj.setMutekiFlag(1);
											audioBase.PlayDamage();
											playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 3.3f);
										}
									}
									else
									{
										playerObj.setV0(200);
									}
								}
								else if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 2)
								{
									//星
									charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
									audioBase.PlayKote();
								}
							}
							break;
						//弾き飛ばされしジュゲム
						case 16:
							if (hit)
							{
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
								{
									if ((playerObj.getVx() < 8 && playerObj.getVx() > -8) || playerObj.getDifficulty() != 0)
									{
										playerObj.DefSetVibrationX();
										playerObj.DefSetVibrationY();
										playerObj.minusMyLife(1);

										// Lethal contact here uses V0 800, like kind 1.
										if (playerObj.getMyLife() <= 0)
										{
											playerObj.setV0(800);
											playerObj.setMissCount(0);
											playerObj.setMissFlag(1);
											audioBase.PlayMiss();
										}
										else
										{
											playerObj.setV0(600);
											playerObj.setMutekiCount(900);
											playerObj.setMutekiFlag(1);
											audioBase.PlayDamage();
											playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 3.3f);
										}
									}
									else
									{
										playerObj.setV0(200);
									}
								}
								else if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 2)
								{
									//星
									charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
								}
							}
							break;
						//弾き飛ばされしモノ
						case 17:
							if (hit)
							{
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
								{
									if ((playerObj.getVx() < 8 && playerObj.getVx() > -8) || playerObj.getDifficulty() != 0)
									{
										playerObj.DefSetVibrationX();
										playerObj.DefSetVibrationY();
										playerObj.minusMyLife(1);

										if (playerObj.getMyLife() <= 0)
										{
											playerObj.setV0(800);
											playerObj.setMissCount(0);
											playerObj.setMissFlag(1);
											audioBase.PlayMiss();
										}
										else
										{
											playerObj.setV0(600);
											playerObj.setMutekiCount(900);
											playerObj.setMutekiFlag(1);
											audioBase.PlayDamage();
											playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 3.3f);
										}
									}
									else
									{
										playerObj.setV0(200);
									}
								}
								else if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 2)
								{
									//星
									charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
								}
							}
							break;
						//つっこみモンキー
						case 18:
							if (hit)
							{
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
								{
									if ((playerObj.getVx() < 8 && playerObj.getVx() > -8) || playerObj.getDifficulty() != 0)
									{
										playerObj.DefSetVibrationX();
										playerObj.DefSetVibrationY();
										playerObj.minusMyLife(1);

										if (playerObj.getMyLife() <= 0)
										{
											playerObj.setV0(900);
											playerObj.setMissCount(0);
											playerObj.setMissFlag(1);
											audioBase.PlayMiss();
										}
										else
										{
											playerObj.setV0(600);
											playerObj.setMutekiCount(900);
											playerObj.setMutekiFlag(1);
											audioBase.PlayDamage();
											playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 3.3f);
										}
									}
									else
									{
										playerObj.setV0(200);
									}
								}
								else if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 2)
								{
									//星
									charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
								}
							}
							break;
						//フレイム
						case 26:
							if (hit)
							{
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
								{
									if ((playerObj.getVx() < 8 && playerObj.getVx() > -8) || playerObj.getDifficulty() != 0)
									{
										playerObj.DefSetVibrationX();
										playerObj.DefSetVibrationY();
										playerObj.minusMyLife(1);

										if (playerObj.getMyLife() <= 0)
										{
											// A lethal touch from the flame also uses the lower V0
											// 400.
											playerObj.setV0(400);
											playerObj.setMissCount(0);
											playerObj.setMissFlag(1);
											audioBase.PlayMiss();
										}
										else
										{
											playerObj.setV0(600);
											playerObj.setMutekiCount(900);
											playerObj.setMutekiFlag(1);
											audioBase.PlayDamage();
											playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 3.3f);
										}
									}
									else
									{
										playerObj.setV0(200);
									}
								}
								else if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 2)
								{
									//星
									charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
								}
							}
							break;
						//ブレイクブロック
						case 31:
							if (hit)
							{
								// Deadly only while the block's moveY exceeds 6, that is, while it
								// falls more than 6 px per frame. Then any contact below speed 8,
								// or any contact on a difficulty above 0, is an instant miss with
								// no life check.
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0 && charaObj[i].getMoveY() > 6)
								{
									if ((playerObj.getVx() < 8 && playerObj.getVx() > -8) || playerObj.getDifficulty() != 0)
									{
										playerObj.setV0(800);
										playerObj.setMissCount(0);
										playerObj.setMissFlag(1);
										audioBase.PlayMiss();
									}
									else
									{
										playerObj.setV0(200);
									}
								}
								else if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 2)
								{
									//星
									charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
								}
							}
							break;
						//きのこ（別種）
						case 81:
							//あたり判定
							if (hit)
							{
								// Same as kind 1 but worth 60, with a playerBoundX value of 43.3
								// and no life loss at any difficulty.
								if (starFlag)
								{
									//星
									playerObj.setV0(800);
									playerObj.setT(0);
									charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
									if (charaObj[i].getScoreFlag() == 1)
									{
										//スコア
										playerObj.plusScore(60);
										charaObj[i].setScoreFlag(0);
										audioBase.PlayKote();
									}
								}
								else
								{
									if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
									{
										if ((playerObj.getVx() < 8 && playerObj.getVx() > -8) || playerObj.getDifficulty() != 0)
										{
											if (playerObj.getMyLife() <= 0)
											{
												playerObj.setV0(800);
												playerObj.setMissCount(0);
												playerObj.setMissFlag(1);
												audioBase.PlayMiss();
											}
											else
											{
												playerObj.setV0(600);
												playerObj.setMutekiCount(940);
												playerObj.setMutekiFlag(1);
												if (playerObj.getVoiceMode() == 0)
												{
													audioBase.PlayDamage2();
												}
												else
												{
													audioBase.PlayVkkya();
												}
												playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 43.3f);
											}
										}
										else
										{
											playerObj.setV0(200);
										}
									}
									else if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 2)
									{
										//星
										charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
										charaObj[i].setIsThrough(1);
										charaObj[i].setIsCollision(0);
										if (charaObj[i].getScoreFlag() == 1)
										{
											//スコア
											playerObj.plusScore(60);
											charaObj[i].setScoreFlag(0);
											audioBase.PlayKote();
										}
									}
								}
							}
							break;

						// Same as kind 2, worth 20.
						case 82:
							//あたり判定
							if (hit)
							{
								if (starFlag)
								{
									//星
									playerObj.setV0(800);
									playerObj.setT(0);
									charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
									if (charaObj[i].getScoreFlag() == 1)
									{
										//スコア
										playerObj.plusScore(20);
										charaObj[i].setScoreFlag(0);
										audioBase.PlayKote();
									}

								}
								else
								{
									if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
									{
										if ((playerObj.getVx() < 8 && playerObj.getVx() > -8) || playerObj.getDifficulty() != 0)
										{
											if (playerObj.getMyLife() <= 0)
											{
												playerObj.setV0(900);
												playerObj.setMissCount(0);
												playerObj.setMissFlag(1);
												audioBase.PlayMiss();
											}
											else
											{
												playerObj.setV0(600);
												playerObj.setMutekiCount(940);
												playerObj.setMutekiFlag(1);
												if (playerObj.getVoiceMode() == 0)
												{
													audioBase.PlayDamage2();
												}
												else
												{
													audioBase.PlayVkkya();
												}
												playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 30.3f);
											}
										}
										else
										{
											playerObj.setV0(200);
										}
									}
									else if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 2)
									{
										//星
										charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
										charaObj[i].setIsThrough(1);
										charaObj[i].setIsCollision(0);
										if (charaObj[i].getScoreFlag() == 1)
										{
											//スコア
											playerObj.plusScore(20);
											charaObj[i].setScoreFlag(0);
											audioBase.PlayKote();
										}
									}
								}
							}
							break;

						// Same as kind 3, worth 40.
						case 83:
							//あたり判定
							if (hit)
							{
								if (starFlag)
								{
									//星
									playerObj.setV0(800);
									playerObj.setT(0);
									charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
									if (charaObj[i].getScoreFlag() == 1)
									{
										//スコア
										playerObj.plusScore(40);
										charaObj[i].setScoreFlag(0);
										audioBase.PlayKote();
									}

								}
								else
								{
									if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
									{
										if ((playerObj.getVx() < 8 && playerObj.getVx() > -8) || playerObj.getDifficulty() != 0)
										{
											if (playerObj.getMyLife() <= 0)
											{
												playerObj.setV0(900);
												playerObj.setMissCount(0);
												playerObj.setMissFlag(1);
												audioBase.PlayMiss();
											}
											else
											{
												playerObj.setV0(600);
												playerObj.setMutekiCount(940);
												playerObj.setMutekiFlag(1);
												if (playerObj.getVoiceMode() == 0)
												{
													audioBase.PlayDamage2();
												}
												else
												{
													audioBase.PlayVkkya();
												}
												playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 13.3f);
											}
										}
										else
										{
											playerObj.setV0(200);
										}
									}
									else if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 2)
									{
										//星
										charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
										charaObj[i].setIsThrough(1);
										charaObj[i].setIsCollision(0);
										if (charaObj[i].getScoreFlag() == 1)
										{
											//スコア
											playerObj.plusScore(40);
											charaObj[i].setScoreFlag(0);
											audioBase.PlayKote();
										}
									}
								}
							}
							break;

						case 101:
							if (hit)
							{
								// Large kinds cost two lives per touch and ignore the player's
								// speed. They have no stomp or star branch, so contact never
								// removes them; only vibration can.
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
								{
									playerObj.DefSetVibrationX();
									playerObj.DefSetVibrationY();
									playerObj.minusMyLife(2);

									if (playerObj.getMyLife() <= 0)
									{
										playerObj.setV0(900);
										playerObj.setMissCount(0);
										playerObj.setMissFlag(1);

										//ボイス
										if (playerObj.getVoiceMode() == 0)
										{
											// On a miss, voice mode 0 plays the plain miss sound
											// and other modes play the voiced line.
											audioBase.PlayMiss();
										}
										else
										{
											audioBase.PlayVyarare();
										}
									}
									else
									{
										playerObj.setV0(600);
										playerObj.setMutekiCount(900);
										playerObj.setMutekiFlag(1);
										audioBase.PlayDamage();
										playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 6.3f);
									}
								}
							}
							break;

						case 102:
							if (hit)
							{
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
								{
									playerObj.DefSetVibrationX();
									playerObj.DefSetVibrationY();
									playerObj.minusMyLife(2);

									if (playerObj.getMyLife() <= 0)
									{
										playerObj.setV0(900);
										playerObj.setMissCount(0);
										playerObj.setMissFlag(1);

										//ボイス
										if (playerObj.getVoiceMode() == 0)
										{
											audioBase.PlayMiss();
										}
										else
										{
											audioBase.PlayVyarare();
										}
									}
									else
									{
										playerObj.setV0(600);
										playerObj.setMutekiCount(900);
										playerObj.setMutekiFlag(1);
										audioBase.PlayDamage();
										playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 6.3f);
									}
								}
							}
							break;

						case 103:
							if (hit)
							{
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
								{
									playerObj.DefSetVibrationX();
									playerObj.DefSetVibrationY();
									playerObj.minusMyLife(2);

									if (playerObj.getMyLife() <= 0)
									{
										playerObj.setV0(900);
										playerObj.setMissCount(0);
										playerObj.setMissFlag(1);

										//ボイス
										if (playerObj.getVoiceMode() == 0)
										{
											audioBase.PlayMiss();
										}
										else
										{
											audioBase.PlayVyarare();
										}
									}
									else
									{
										playerObj.setV0(600);
										playerObj.setMutekiCount(900);
										playerObj.setMutekiFlag(1);
										audioBase.PlayDamage();
										playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 6.3f);
									}
								}
							}
							break;

						case 104:
							if (hit)
							{
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
								{
									playerObj.DefSetVibrationX();
									playerObj.DefSetVibrationY();
									playerObj.minusMyLife(2);

									if (playerObj.getMyLife() <= 0)
									{
										playerObj.setV0(900);
										playerObj.setMissCount(0);
										playerObj.setMissFlag(1);

										//ボイス
										if (playerObj.getVoiceMode() == 0)
										{
											audioBase.PlayMiss();
										}
										else
										{
											audioBase.PlayVyarare();
										}
									}
									else
									{
										playerObj.setV0(600);
										playerObj.setMutekiCount(900);
										playerObj.setMutekiFlag(1);
										audioBase.PlayDamage();
										playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 6.3f);
									}
								}
							}
							break;

						case 105:
							if (hit)
							{
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
								{
									playerObj.DefSetVibrationX();
									playerObj.DefSetVibrationY();
									playerObj.minusMyLife(2);

									if (playerObj.getMyLife() <= 0)
									{
										playerObj.setV0(900);
										playerObj.setMissCount(0);
										playerObj.setMissFlag(1);

										//ボイス
										if (playerObj.getVoiceMode() == 0)
										{
											audioBase.PlayMiss();
										}
										else
										{
											audioBase.PlayVyarare();
										}
									}
									else
									{
										playerObj.setV0(600);
										playerObj.setMutekiCount(900);
										playerObj.setMutekiFlag(1);
										audioBase.PlayDamage();
										playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 6.3f);
									}
								}
							}
							break;

						case 106:
							if (hit)
							{
								if (playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
								{
									playerObj.DefSetVibrationX();
									playerObj.DefSetVibrationY();
									playerObj.minusMyLife(2);

									if (playerObj.getMyLife() <= 0)
									{
										playerObj.setV0(900);
										playerObj.setMissCount(0);
										playerObj.setMissFlag(1);

										//ボイス
										if (playerObj.getVoiceMode() == 0)
										{
											audioBase.PlayMiss();
										}
										else
										{
											audioBase.PlayVyarare();
										}
									}
									else
									{
										playerObj.setV0(600);
										playerObj.setMutekiCount(900);
										playerObj.setMutekiFlag(1);
										audioBase.PlayDamage();
										playerObj.playerBoundX(charaObj[i].getX(), charaObj[i].getY(), 6.3f);
									}
								}
							}
							break;
						//きのこ（回避専用）
						case 201:
							//あたり判定
							if (hit && playerObj.getMissFlag() == 0 && playerObj.getMutekiFlag() == 0)
							{
								// Pickup while the player is vulnerable: sets the miss count to
								// 60500, plays a sound chosen by voice mode, and marks this slot
								// for deletion at the end of the iteration.
								playerObj.setMissCount(60500);
								if (playerObj.getVoiceMode() == 0)
								{
									audioBase.PlayItemGet();
								}
								else
								{
									audioBase.PlayVikkuzo();
								}
								deleteFlag = 1;
							}
							break;

						case 202:
							//あたり判定
							if (hit && playerObj.getMissFlag() == 0)
							{
								// Unlike kind 201, this is taken even during invincibility; it
								// sets vibration 2 on both axes.
								playerObj.setvibrationX(2);
								playerObj.setvibrationY(2);
								if (playerObj.getVoiceMode() == 0)
								{
									audioBase.PlayItemGet();
								}
								else
								{
									audioBase.PlayVikkuzo();
								}
								deleteFlag = 1;
							}
							break;

						//コイン
						case 203:
							//あたり判定
							if (hit && playerObj.getMissFlag() == 0)
							{
								// Collected only while not missed. plusMyCoin receives strObj, the
								// text pool, along with the amount.
								audioBase.PlayItemGet();
								playerObj.plusMyCoin(1, strObj);
								deleteFlag = 1;
							}
							break;
						//赤いコイン
						case 204:
							//あたり判定
							if (hit && playerObj.getMissFlag() == 0)
							{
								audioBase.PlayItemGet();
								// Red coins go to their own counter through plusMyRedCoin.
								playerObj.plusMyRedCoin(1, strObj);
								deleteFlag = 1;
							}
							break;
					}
					//画面グラフィック当たり判定チェック
					hit1 = (charaObj[i].getX() - playerObj.getX() < playerObj.getXWidthHalf() + charaObj[i].getXWidthHalf() && (playerObj.getXWidthHalf() + charaObj[i].getXWidthHalf()) - 16 < (charaObj[i].getX() - playerObj.getX()));
					// hit1 (the line above) and hit2 detect contact within the outer 16 px of the
					// overlap, on the player's right and left side respectively. hit3 requires the
					// object's bottom to be less than H-8 below the player's bottom and more than
					// playerHeight+8 above it. Example: a player half width of 16 and a kind 230
					// floor (half 48) give hit1 for dx between 48 and 64.
					hit2 = (-(playerObj.getXWidthHalf() + charaObj[i].getXWidthHalf()) < (charaObj[i].getX() - playerObj.getX()) && (-(playerObj.getXWidthHalf() + charaObj[i].getXWidthHalf() - 16) > (charaObj[i].getX() - playerObj.getX())));
					// The vertical band is set 8 px higher than the plain hit test at both ends.
					hit3 = ((charaObj[i].getY() - playerObj.getY()) < (charaObj[i].getH() - 8) && (-(playerObj.getYHeight() + 8) < (charaObj[i].getY() - playerObj.getY())));


					// Only objects with isCollisionMove, which is kind 230, get pushed. On side
					// contact the object is moved just clear of the player: to the right when
					// hit1, to the left when hit2.
					if (charaObj[i].getIsCollisionMove() == 1)
					{
						if (hit)
						{
							if (hit3)
							{
								if (hit1)
								{
									// The +1 leaves a pixel gap, so the shoved floor no longer
									// touches on the right side.
									charaObj[i].setX(playerObj.getX() + playerObj.getXWidthHalf() + charaObj[i].getXWidthHalf() + 1);
								}

								if (hit2)
								{
									charaObj[i].setX(playerObj.getX() - playerObj.getXWidthHalf() - charaObj[i].getXWidthHalf());
								}
							}
						}
					}

					//画面グラフィック当たり判定チェック
					hit = ((charaObj[i].getX() - playerObj.getX() < playerObj.getXWidthHalf() + charaObj[i].getXWidthHalf()) && (-(playerObj.getXWidthHalf() + charaObj[i].getXWidthHalf()) < (charaObj[i].getX() - playerObj.getX())) && ((charaObj[i].getY() - playerObj.getY()) < charaObj[i].getH()) && (-(playerObj.getYHeight()) < (charaObj[i].getY() - playerObj.getY())));

					// hit was recomputed just above because the push may have moved the object.
					// For standable objects, a player whose bottom lies 0 to H px above the
					// object's bottom is placed on its top (object Y - H) with jump, fall and hip
					// state cleared. Otherwise the player is moved below it, with the player's top
					// against the object's bottom.
					if (charaObj[i].getIsCollisionMoveY() == 1)
					{
						if (hit)
						{
							if ((charaObj[i].getY() - playerObj.getY()) < charaObj[i].getH() && (0 <= (charaObj[i].getY() - playerObj.getY())))
							{
								playerObj.setY(charaObj[i].getY() - charaObj[i].getH());
								playerObj.setJump(0);
								playerObj.setV0(0);
								playerObj.setT(0);
								playerObj.setHip(0);
								playerObj.setHipT(0);
								// onFloor follows the floor's facing, +4 for directX 6 and -4 for
								// directX 4, the same 4 px per frame that CharaObjectMove drifts a
								// kind 230 floor.
								if (charaObj[i].getDirectX() == 6)
								{
									playerObj.setOnFloor(4);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									playerObj.setOnFloor(-4);
								}
							}
							else
							{
								playerObj.setY(charaObj[i].getY() + playerObj.getYHeight());
							}
						}
					}

					//削除フラグで消す
					if (deleteFlag == 1)
					{
						// Deletion waits until the floor code has finished with this slot. The
						// freed index can be reused by any spawn later in the same frame.
						CharaObjectDelete(i, 0);
					}
				}
			}
			return 1;
		}
		//------------------------------------------------------------------
		//振動による判定
		//------------------------------------------------------------------
		public virtual int CharaObjectVibrationJudge(Player playerObj, MapRead mapObj, StringView strObj)
		{
			//振動生成
			if (mapObj.GetVibrationFlagX() < 60 && mapObj.GetVibrationFlagY() < 30)
			{
				// Knocks grounded enemies near the player loose when the map's vibration is strong
				// enough, pays score per enemy plus a combo bonus, and spawns coins. It does
				// nothing unless vibration X is at least 60 or vibration Y is at least 30; both
				// must be below their limits for the early return.
				return 0;
			}
			//ダメージ後、振動しない
			if (playerObj.getMissFlag() == 1)
			{
				// A player who has already missed cannot set off the effect.
				return 0;
			}
			Random rand = new Random();
			int i;
			bool hit;
			float distance;
			// count10 counts kind 1 and count20 every other scoring kind. Only their sum is used,
			// for the combo bonus.
			int count10 = 0;
			int count20 = 0;
			int countGet = 0;
			for (i = 0; i < GetMaxObj(); i++)
			{
				// Only grounded objects are affected: jump 0 and T at most 0, the state
				// CharaObjectMove leaves after a landing.
				if (charaObj[i].getKind() > 0 && charaObj[i].getJump() == 0 && charaObj[i].getT() <= 0)
				{
					// The reach grows with the vibration. Example: X 80 and Y 0 give an 80 px
					// square around the player, measured between centres horizontally and between
					// bottoms vertically.
					distance = mapObj.GetVibrationFlagX() + mapObj.GetVibrationFlagY();
					//判定範囲
					hit = ((charaObj[i].getX() - playerObj.getX() < distance) && (-distance < (charaObj[i].getX() - playerObj.getX())) && ((charaObj[i].getY() - playerObj.getY()) < distance) && (-distance < (charaObj[i].getY() - playerObj.getY()))) ;
					switch (charaObj[i].getKind())
					{
						//きのこ
						case 1:
							//あたり判定
							if (hit)
							{
								// Launched and made non-colliding, like a stomp. If score is still
								// due, a kind 203 coin appears 64 px above, and rand.Next(0, 20)
								// == 5 adds a kind 202 as well, a 1-in-20 chance.
								charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
								charaObj[i].setIsThrough(1);
								charaObj[i].setIsCollision(0);
								if (charaObj[i].getScoreFlag() == 1)
								{
									//スコア
									CharaObjectMake(CharaObjectSearch(), 203, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
									// The extra spawns use the same pool and are skipped silently
									// when it is full.
									countGet = rand.Next(0, 20);
									if (countGet == 5)
									{
										CharaObjectMake(CharaObjectSearch(), 202, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
									}

									playerObj.plusScore(10);
									charaObj[i].setScoreFlag(0);
									audioBase.PlayKote();
									count10++;
								}
							}
							break;

						case 2:
							//あたり判定
							if (hit)
							{
								// Same as kind 1, worth 20, counted in count20.
								charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
								charaObj[i].setIsThrough(1);
								charaObj[i].setIsCollision(0);
								if (charaObj[i].getScoreFlag() == 1)
								{
									//スコア
									CharaObjectMake(CharaObjectSearch(), 203, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
									countGet = rand.Next(0, 20);
									if (countGet == 5)
									{
										CharaObjectMake(CharaObjectSearch(), 202, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
									}

									playerObj.plusScore(20);
									charaObj[i].setScoreFlag(0);
									audioBase.PlayKote();
									count20++;
								}
							}

							break;

						case 3:
							//あたり判定
							if (hit)
							{
								// Same again, worth 40.
								charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
								charaObj[i].setIsThrough(1);
								charaObj[i].setIsCollision(0);
								if (charaObj[i].getScoreFlag() == 1)
								{
									//スコア
									CharaObjectMake(CharaObjectSearch(), 203, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
									countGet = rand.Next(0, 20);
									if (countGet == 5)
									{
										CharaObjectMake(CharaObjectSearch(), 202, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
									}

									playerObj.plusScore(40);
									charaObj[i].setScoreFlag(0);
									audioBase.PlayKote();
									count20++;
								}

							}
							break;

						case 81:
							//あたり判定
							if (hit)
							{
								// Worth 60.
								charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
								charaObj[i].setIsThrough(1);
								charaObj[i].setIsCollision(0);
								if (charaObj[i].getScoreFlag() == 1)
								{
									//スコア
									CharaObjectMake(CharaObjectSearch(), 203, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
									countGet = rand.Next(0, 20);
									if (countGet == 5)
									{
										CharaObjectMake(CharaObjectSearch(), 202, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
									}

									playerObj.plusScore(60);
									charaObj[i].setScoreFlag(0);
									audioBase.PlayKote();
									count20++;
								}
							}
							break;

						case 82:
							//あたり判定
							if (hit)
							{
								// Only thrown upward by 700..719 and keeps colliding. It scores
								// nothing and does not count toward the combo.
								charaObj[i].setV0(charaObj[i].getV0() + 700 + rand.Next(0, 20));
							}
							break;

						case 83:
							//あたり判定
							if (hit)
							{
								// Worth 60, with the same coin and 1-in-20 extra spawn.
								charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
								charaObj[i].setIsThrough(1);
								charaObj[i].setIsCollision(0);
								if (charaObj[i].getScoreFlag() == 1)
								{
									//スコア
									CharaObjectMake(CharaObjectSearch(), 203, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
									countGet = rand.Next(0, 20);
									if (countGet == 5)
									{
										CharaObjectMake(CharaObjectSearch(), 202, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
									}

									playerObj.plusScore(60);
									charaObj[i].setScoreFlag(0);
									audioBase.PlayKote();
									count20++;
								}
							}
							break;
						case 101:
							//あたり判定
							if (hit)
							{
								// Large kinds drop ten coins from x-32 to x+13 in 5 px steps.
								// Passing i2 as iaction gives coin 0 a random vx and coins 1..9
								// the fan from -2 to 2. No hit sound plays; voice mode 1 plays a
								// voiced line.
								charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
								charaObj[i].setIsThrough(1);
								charaObj[i].setIsCollision(0);
								if (charaObj[i].getScoreFlag() == 1)
								{
									//スコア
									int i2;
									for (i2 = 0; i2 < 10; i2++)
									{
										CharaObjectMake(CharaObjectSearch(), 203, charaObj[i].getX() + (i2 * 5) - 32, charaObj[i].getY() - 64, i2);
									}
									//ボイス
									if (playerObj.getVoiceMode() == 1)
									{
										audioBase.PlayVtaoshi();
									}

									// Scores for large kinds: 101 pays 1000, 102 pays 500, 103
									// pays 2000, 104 pays 3000, and 105 and 106 pay 5000.
									playerObj.plusScore(1000);
									charaObj[i].setScoreFlag(0);
									count20++;
								}
							}
							break;

						case 102:
							//あたり判定
							if (hit)
							{
								charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
								charaObj[i].setIsThrough(1);
								charaObj[i].setIsCollision(0);
								if (charaObj[i].getScoreFlag() == 1)
								{
									//スコア
									int i2;
									for (i2 = 0; i2 < 10; i2++)
									{
										CharaObjectMake(CharaObjectSearch(), 203, charaObj[i].getX() + (i2 * 5) - 32, charaObj[i].getY() - 64, i2);
									}
									//ボイス
									if (playerObj.getVoiceMode() == 1)
									{
										audioBase.PlayVtaoshi();
									}

									playerObj.plusScore(500);
									charaObj[i].setScoreFlag(0);
									count20++;
								}
							}
							break;

						case 103:
							//あたり判定
							if (hit)
							{
								charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
								charaObj[i].setIsThrough(1);
								charaObj[i].setIsCollision(0);
								if (charaObj[i].getScoreFlag() == 1)
								{
									//スコア
									int i2;
									for (i2 = 0; i2 < 10; i2++)
									{
										CharaObjectMake(CharaObjectSearch(), 203, charaObj[i].getX() + (i2 * 5) - 32, charaObj[i].getY() - 64, i2);
									}
									//ボイス
									if (playerObj.getVoiceMode() == 1)
									{
										audioBase.PlayVtaoshi();
									}

									playerObj.plusScore(2000);
									charaObj[i].setScoreFlag(0);
									count20++;
								}
							}
							break;

						case 104:
							//あたり判定
							if (hit)
							{
								charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
								charaObj[i].setIsThrough(1);
								charaObj[i].setIsCollision(0);
								if (charaObj[i].getScoreFlag() == 1)
								{
									//スコア
									int i2;
									for (i2 = 0; i2 < 10; i2++)
									{
										CharaObjectMake(CharaObjectSearch(), 203, charaObj[i].getX() + (i2 * 5) - 32, charaObj[i].getY() - 64, i2);
									}
									//ボイス
									if (playerObj.getVoiceMode() == 1)
									{
										audioBase.PlayVtaoshi();
									}

									playerObj.plusScore(3000);
									charaObj[i].setScoreFlag(0);
									count20++;
								}
							}
							break;

						case 105:
							//あたり判定
							if (hit)
							{
								charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
								charaObj[i].setIsThrough(1);
								charaObj[i].setIsCollision(0);
								if (charaObj[i].getScoreFlag() == 1)
								{
									int i2;
									for (i2 = 0; i2 < 10; i2++)
									{
										CharaObjectMake(CharaObjectSearch(), 203, charaObj[i].getX() + (i2 * 5) - 32, charaObj[i].getY() - 64, i2);
									}
									//ボイス
									if (playerObj.getVoiceMode() == 1)
									{
										audioBase.PlayVtaoshi();
									}
									//スコア
									playerObj.plusScore(5000);
									charaObj[i].setScoreFlag(0);
									count20++;
								}
							}
							break;

						case 106:
							//あたり判定
							if (hit)
							{
								charaObj[i].setV0(charaObj[i].getV0() + 60 + rand.Next(0, 20));
								charaObj[i].setIsThrough(1);
								charaObj[i].setIsCollision(0);
								if (charaObj[i].getScoreFlag() == 1)
								{
									//スコア
									int i2;
									for (i2 = 0; i2 < 10; i2++)
									{
										CharaObjectMake(CharaObjectSearch(), 203, charaObj[i].getX() + (i2 * 5) - 32, charaObj[i].getY() - 64, i2);
									}
									//ボイス
									if (playerObj.getVoiceMode() == 1)
									{
										audioBase.PlayVtaoshi();
									}

									playerObj.plusScore(5000);
									charaObj[i].setScoreFlag(0);
									count20++;
								}
							}
							break; 
					}
				}
			}

			// Combo bonus when two or more objects scored in the same call.
			int count = count10 + count20;
			if (count > 1)
			{
				//スコア表示
				strObj.CharaObjectMake(strObj.CharaObjectSearch(), 3, "X", 40.0f, 480.0f, 100.0f, 100.0f, 300);
				// Each text item takes its own slot from strObj's pool. The count is shown with
				// two digits (3 → "03") before it is capped, so a count of 12 displays as 12.
				strObj.CharaObjectMake(strObj.CharaObjectSearch(), 3, count.ToString("D2"), 72.0f, 480.0f, 100.0f, 100.0f, 300);

				if (count > 10)
				{
					// Capped at 10 so the bonus stays at or below 100 * 2^8.
					count = 10;
				}

				// Bonus = 100 * 2^(count-2): 2 → 100, 3 → 200, 10 → 25600. A displayed count of 12
				// also pays 25600.
				int point = (int)Math.Pow(2, count - 2) * 100;

				playerObj.plusScore(point);
				// Shown with five digits, so 100 → "00100" and 25600 → "25600", 128 further along
				// the second coordinate than the count.
				strObj.CharaObjectMake(strObj.CharaObjectSearch(), 3, point.ToString("D5"), 72.0f, 480.0f + 128.0f, 100.0f, 100.0f, 300);
			}

			return 1;
		}


		//------------------------------------------------------------------
		//オブジェクトを移動させる
		//------------------------------------------------------------------
		public virtual int CharaObjectMove(Player playerObj, MapRead mapObj)
		{
			// Advances every live object within 800 px of the view by one frame. It plays ambient
			// sounds first; then, for each object, it sets the horizontal step (moveX) and jump
			// impulses (V0) by kind, applies the shared wall and ledge handling, the vertical fall
			// with landing and ceiling checks, and deletion below the map. Finally it checks
			// whether the map parts should open because no large enemy is left.
			Random rand = new Random();
			// isHop is set when any kind 55 is processed and gates the hopping sound at the end.
			int i, isHop = 0;

			int l;
			int l1 = 0, l2 = 0, l3 = 0, l4 = 0;
			int j, j2;

			// Horizontal scroll position; objects farther than 800 px from it either way are not
			// updated.
			int viewX = mapObj.getFollowMapX();

			int isDelete = 0;

			// Set when any kind 7 is processed this frame; it gates the chirp sounds at the end.
			int isBird = 0;


			//プレイヤーの情報
			int vDistX = 0;
			// vDistX is 1 when the object is within 179 px of the player horizontally, and
			// playerVectorX is 1 when the player is at or right of it. Only kind 81 reads them.
			int playerVectorX = 0;

			int stageNo = mapObj.getStageNo();

			// Ambient sounds. Each check is an independent per-call chance, 1 in 1000 here, gated
			// by the stage number mod 5 and by stage ranges. Example: stage 4 gives 4 % 5 == 4 and
			// is at most 10, so it can play this sound.
			if (rand.Next(0, 1000) == 0)
			{
				if (stageNo % 5 == 4 || stageNo % 5 == 0)
				{
					if (stageNo <= 10 || stageNo >= 21)
					{
						audioBase.PlayMushi1();
					}
				}
			}

			if (rand.Next(0, 1400) == 0)
			{
				if (stageNo % 5 == 4 || stageNo % 5 == 0)
				{
					if (stageNo <= 10 || stageNo >= 21)
					{
						audioBase.PlayMushi2();

					}
				}
			}

			// Played only on stages whose number mod 5 is 1 or 2, up to stage 5 or from 21.
			if (rand.Next(0, 500) == 0)
			{
				if (stageNo % 5 == 1 || stageNo % 5 == 2)
				{
					if (stageNo <= 5 || stageNo >= 21)
					{
						audioBase.PlaySuzume1();

					}
				}
			}

			if (rand.Next(0, 600) == 0)
			{
				if (stageNo % 5 == 1 || stageNo % 5 == 2)
				{
					if (stageNo <= 5 || stageNo >= 21)
					{
						audioBase.PlaySuzume2();

					}
				}
			}

			// No range check: every stage whose number mod 5 is 3 or 4 can play these three
			// sounds.
			if (rand.Next(0, 300) == 0)
			{
				if (stageNo % 5 == 3 || stageNo % 5 == 4)
				{
					audioBase.PlayBird1();
				}
			}

			if (rand.Next(0, 500) == 0)
			{
				if (stageNo % 5 == 3 || stageNo % 5 == 4)
				{
					audioBase.PlayBird2();

				}
			}

			if (rand.Next(0, 600) == 0)
			{
				if (stageNo % 5 == 3 || stageNo % 5 == 4)
				{
					audioBase.PlayBird3();

				}
			}

			// Played only on stages whose number mod 5 is 4, up to 15 or from 21.
			if (rand.Next(0, 1000) == 0)
			{
				if (stageNo % 5 == 4)
				{
					if (stageNo <= 15 || stageNo >= 21)
					{
						audioBase.PlayCrow1();
					}
				}
			}

			if (rand.Next(0, 1100) == 0)
			{
				if (stageNo % 5 == 4)
				{
					if (stageNo <= 15 || stageNo >= 21)
					{
						audioBase.PlayCrow2();
					}
				}
			}

			// Limited to stages 11 to 15; the second sound also allows remainder 3.
			if (rand.Next(0, 600) == 0)
			{
				if (stageNo % 5 == 4 || stageNo % 5 == 0)
				{
					if (stageNo >= 11 && stageNo <= 15)
					{
						audioBase.PlayKikiki1();

					}
				}
			}

			if (rand.Next(0, 650) == 0)
			{
				if (stageNo % 5 == 3 || stageNo % 5 == 4 || stageNo % 5 == 0)
				{
					if (stageNo >= 11 && stageNo <= 15)
					{
						audioBase.PlayKikiki2();

					}
				}
			}



			//キャラクターオブジェクトの数分、処理を行う
			for (i = 0; i < GetMaxObj(); i++)
			{
				// Reset per object; several branches below can set it, and it is acted on once at
				// the end.
				isDelete = 0;
				// Objects outside 800 px of the view are not touched at all: no movement, no life
				// countdown and no deletion, so their timers pause.
				if (charaObj[i].getKind() > 0)
				{
					//その場所にスクロールによって移動してない間
					if (charaObj[i].getX() <= viewX + 800 && charaObj[i].getX() >= viewX - 800)
					{
						//プレイヤーの距離
						if((charaObj[i].getX() - playerObj.getX() < 180 && playerObj.getX() - charaObj[i].getX() < 180))
						{
							vDistX = 1;
						}
						else
						{
							vDistX = 0;
						}

						if(playerObj.getX() < charaObj[i].getX())
						{
							playerVectorX = 0;
						}
						else
						{
							playerVectorX = 1;
						}
						//移動量の決定（直接値を変更）
						switch (charaObj[i].getKind())
						{
							case 1:
								// Plain walkers set moveX from directX every frame; the wall and
								// ledge code further down flips directX.
								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(1);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-1);
								}

								break;

							case 2:
								// Fast walker, 4 px per frame.
								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(4);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-4);
								}
								break;

							case 3:
								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(2);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-2);
								}
								// A jump has a 1 in 100 chance per frame, and only while resting
								// (jump 0 and T 0, which is true just after a landing reset). V0
								// 1100 gives (1100 - 30) / 100 = 10.7, clamped to 10 px upward on
								// the next step.
								if (rand.Next(0, 100) == 0)
								{
									if (charaObj[i].getJump() == 0 && charaObj[i].getT() == 0)
									{
										charaObj[i].setV0(1100);
									}
								}
								break;

							case 4:
								// No horizontal step is set for this kind here; it only hops at
								// random.
								if (rand.Next(0, 100) == 0)
								{
									if (charaObj[i].getJump() == 0 && charaObj[i].getT() == 0)
									{
										charaObj[i].setV0(1100);
									}
								}
								break;

							case 5:
								break;

							case 6:
								// Vibration X between 61 and 149 speeds it up by 10% and adds a
								// hop of 20..39. Vibration Y above 30, with X below 150, adds a
								// hop of 20..59. Both apply only while jump is 0.
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagX() > 60)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setVx(charaObj[i].getVx() * 1.1f);
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 20));
									}
								}
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								charaObj[i].setMoveX(charaObj[i].getVx());
								break;

							case 7:
								if (rand.Next(0, 100) == 0)
								{
									// On 1 in 100 frames the direction is re-rolled. rand.Next(0,
									// 100) % 3 gives 0 for 34 of the 100 values (right), and 1 or
									// 2 for 33 each (left, or 5 = standing still).
									j = rand.Next(0, 100) % 3;
									if (j == 0)
									{
										charaObj[i].setDirectX(6);
									}
									else if (j == 1)
									{
										charaObj[i].setDirectX(4);
									}
									else
									{
										charaObj[i].setDirectX(5);
									}
								}
								if (mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}

								// A normal drift is 0.5 px per frame; after a player touch (44 or
								// 66) it becomes 1.5.
								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(0.5f);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-0.5f);
								}
								else if (charaObj[i].getDirectX() == 66)
								{
									charaObj[i].setMoveX(1.5f);
								}
								else if (charaObj[i].getDirectX() == 44)
								{
									charaObj[i].setMoveX(-1.5f);
								}
								else if (charaObj[i].getDirectX() == 5)
								{
									charaObj[i].setMoveX(0);
								}

								// On stage clear, each kind 7 in range is replaced by a kind 55 at
								// the same spot.
								if (playerObj.getStageClear_flag() == 1)
								{
									CharaObjectMake(CharaObjectSearch(), 55, charaObj[i].getX(), charaObj[i].getY(), 0);
									isDelete = 1;
								}

								isBird = 1;

								break;

							case 8:
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagX() > 60)
								{
									if (charaObj[i].getJump() == 0)
									{
										// Adds a random -0.5..0.475 to vx, since (0..39 - 20) /
										// 40.
										charaObj[i].setVx(charaObj[i].getVx() + ((rand.Next(0, 40) - 20) / 40.0f));
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 20));
									}
								}
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								//慣性
								if (charaObj[i].getVx() < 0.2f && charaObj[i].getVx() > -0.2f)
								{
									// Speeds under 0.2 either way snap to 0, so the object comes
									// to rest instead of creeping.
									charaObj[i].setVx(0);
								}
								// The rotation added each frame is vx*5 truncated, so vx 0.3 adds
								// 1 degree and vx -3 subtracts 15.
								charaObj[i].setMoveX(charaObj[i].getVx());
								//回転アニメーション
								charaObj[i].plusAngleAnimation((int)(charaObj[i].getVx() * 5.0f));
								break;

							case 9:

								//振動を受けた時のオブジェクトの動作
								//※移動の範囲を制限する
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagX() > 60)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setVx(charaObj[i].getVx() + ((rand.Next(0, 40) - 20) / 40.0f));
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 20));
									}
								}
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								//慣性
								if (charaObj[i].getVx() < 0.2f && charaObj[i].getVx() > -0.2f)
								{
									charaObj[i].setVx(0);
								}
								charaObj[i].setMoveX(charaObj[i].getVx());
								//回転アニメーション
								charaObj[i].plusAngleAnimation((int)(charaObj[i].getVx() * 5.0f));
								//時間になったら消失する
								charaObj[i].minusLife(1);
								// Compared with == 0, so this fires once. Afterwards the object
								// falls through the map and is deleted below it.
								if (charaObj[i].getLife() == 0)
								{
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
								}
								break;

							case 10:

								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagX() > 60)
								{
									if (charaObj[i].getJump() == 0)
									{
										// Vibration speeds this kind up by only 5%, against 10%
										// for kinds 6 and 16.
										charaObj[i].setVx(charaObj[i].getVx() * 1.05f);
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 20));
									}
								}
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								//慣性
								if (charaObj[i].getVx() < 0.2f && charaObj[i].getVx() > -0.2f)
								{
									charaObj[i].setVx(0);
								}
								charaObj[i].setMoveX(charaObj[i].getVx());
								//回転アニメーション
								charaObj[i].plusAngleAnimation((int)(charaObj[i].getVx() * 5.0f));
								// Ticks even while the object sits still; see the spawn delay set
								// in CharaObjectMake.
								charaObj[i].setFg1(charaObj[i].getFg1() + 1);
								if (charaObj[i].getFg1() > 1500)
								{
									// Becomes two item blocks 8 px either side and a kind 7 at its
									// centre. Each spawn draws from the pool on its own, so some
									// may be skipped when the pool is full.
									CharaObjectMake(CharaObjectSearch(), 51, charaObj[i].getX() - 8, charaObj[i].getY() - 0, 0);
									CharaObjectMake(CharaObjectSearch(), 52, charaObj[i].getX() + 8, charaObj[i].getY() - 0, 0);
									CharaObjectMake(CharaObjectSearch(), 7, charaObj[i].getX(), charaObj[i].getY(), 0);
									isDelete = 1;
								}
								break;

							case 11:
								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(4);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-4);
								}
								// Removed outright when its life runs out, unlike kinds 9 and 16
								// to 18, which fall away.
								charaObj[i].minusLife(1);
								if (charaObj[i].getLife() == 0)
								{
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
									isDelete = 1;
								}
								break;

							//鉄塊
							case 15:
								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagY() > 30)
								{
									// Only hops on strong vertical vibration; it has no horizontal
									// step.
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								break;

							case 16:
								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagX() > 60)
								{
									if (charaObj[i].getJump() == 0)
									{
										// Vibration multiplies the launch speed by 1.1, so
										// repeated shakes make it travel farther.
										charaObj[i].setVx(charaObj[i].getVx() * 1.1f);
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 80));
									}
								}
								charaObj[i].setMoveX(charaObj[i].getVx());
								//時間になったら消失する
								charaObj[i].minusLife(1);
								// Like kind 9, it drops out through the map rather than being
								// deleted at once.
								if (charaObj[i].getLife() == 0)
								{
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
								}
								break;

							case 17:
								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagX() > 60)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setVx(charaObj[i].getVx() * 1.1f);
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 80));
									}
								}
								charaObj[i].setMoveX(charaObj[i].getVx());
								//時間になったら消失する
								charaObj[i].minusLife(1);
								if (charaObj[i].getLife() == 0)
								{
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
								}
								break;

							case 18:

								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagX() > 60)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setVx(charaObj[i].getVx() + ((rand.Next(0, 40) - 20) / 40.0f));
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 20));
									}
								}
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								//慣性
								if (charaObj[i].getVx() < 0.2f && charaObj[i].getVx() > -0.2f)
								{
									charaObj[i].setVx(0);
								}
								charaObj[i].setMoveX(charaObj[i].getVx());
								//回転アニメーション
								charaObj[i].plusAngleAnimation((int)(charaObj[i].getVx() * 5.0f));
								//時間になったら消失する
								charaObj[i].minusLife(1);
								// With a life of 450 this kind stays solid for 450 processed
								// frames.
								if (charaObj[i].getLife() == 0)
								{
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
								}
								break;

							case 21:
								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(4);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-4);
								}
								charaObj[i].minusLife(1);
								// Life starts at 180, so the flame appears after 150 frames, in
								// the direction given by directX (4 → iaction 0, left). The object
								// halts on that frame, moves again for ten more frames, then
								// stands still below life 20 until it is deleted at 0.
								if (charaObj[i].getLife() == 30)
								{
									if (charaObj[i].getDirectX() == 4)
									{
										CharaObjectMake(CharaObjectSearch(), 26, charaObj[i].getX(), charaObj[i].getY() - 0, 0);
									}
									else
									{
										CharaObjectMake(CharaObjectSearch(), 26, charaObj[i].getX(), charaObj[i].getY() - 0, 1);
									}
									charaObj[i].setMoveX(0);
								}
								if (charaObj[i].getLife() < 20)
								{
									charaObj[i].setMoveX(0);
								}

								if (charaObj[i].getLife() == 0)
								{
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
									isDelete = 1;
								}
								break;

							case 26:
								if (charaObj[i].getDirectX() == 6)
								{
									// Flames move at 5 px per frame, the fastest fixed step in
									// this switch.
									charaObj[i].setMoveX(5);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-5);
								}
								charaObj[i].minusLife(1);

								if (charaObj[i].getLife() == 0)
								{
									charaObj[i].setIsThrough(1);
									charaObj[i].setIsCollision(0);
									isDelete = 1;
								}
								break;

							case 31:
								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagX() > 60)
								{
									if (charaObj[i].getJump() == 0)
									{
										// vx is replaced by a random -4..3 (rand.Next(0, 8) - 4)
										// and then damped by 10% each frame below.
										charaObj[i].setVx(rand.Next(0, 8) - 4);
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 20));
									}
								}
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								//慣性
								if (charaObj[i].getVx() < 0.2f && charaObj[i].getVx() > -0.2f)
								{
									charaObj[i].setVx(0);
								}
								// Example: vx 3 → 2.7 → 2.43 and so on, reaching the 0.2 cut-off
								// after about 26 frames.
								charaObj[i].setVx(charaObj[i].getVx() * 0.9f);
								charaObj[i].setMoveX(charaObj[i].getVx());
								break;

							case 35:
								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								//慣性
								if (charaObj[i].getVx() < 0.2f && charaObj[i].getVx() > -0.2f)
								{
									charaObj[i].setVx(0);
								}
								charaObj[i].setVx(charaObj[i].getVx() * 0.9f);
								charaObj[i].setMoveX(charaObj[i].getVx());
								//発射する
								charaObj[i].setFg1(charaObj[i].getFg1() + 1);
								// Fires every 501 frames: fg1 counts up from 0, and at 501 a kind
								// 11 appears 32 px ahead, moving the way the shooter faces. The
								// sprite switches to its firing frame from fg1 451.
								if (charaObj[i].getFg1() > 500)
								{
									if (charaObj[i].getDirectX() == 4)
									{
										CharaObjectMake(CharaObjectSearch(), 11, charaObj[i].getX() - 32, charaObj[i].getY(), 0);
									}
									else
									{
										CharaObjectMake(CharaObjectSearch(), 11, charaObj[i].getX() + 32, charaObj[i].getY(), 1);
									}
									charaObj[i].setFg1(0);
								}
								break;

							case 38:
								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								//慣性
								if (charaObj[i].getVx() < 0.2f && charaObj[i].getVx() > -0.2f)
								{
									charaObj[i].setVx(0);
								}
								charaObj[i].setVx(charaObj[i].getVx() * 0.9f);
								charaObj[i].setMoveX(charaObj[i].getVx());
								//発射する
								charaObj[i].setFg1(charaObj[i].getFg1() + 1);
								if (charaObj[i].getFg1() > 500)
								{
									// Releases a kind 18 32 px above itself. directX 6 passes
									// iaction 0, which gives kind 18 a vx of -4.
									if (charaObj[i].getDirectX() == 6)
									{
										CharaObjectMake(CharaObjectSearch(), 18, charaObj[i].getX(), charaObj[i].getY() - 32, 0);
									}
									else
									{
										CharaObjectMake(CharaObjectSearch(), 18, charaObj[i].getX(), charaObj[i].getY() - 32, 1);
									}
									charaObj[i].setFg1(0);
								}
								break;

							case 51:

								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								break;

							case 52:

								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								break;

							case 55:
								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(2);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-2);
								}
								// On 1 in 10 frames, with no ground check, V0 is reset to 1100.
								if (rand.Next(0, 10) == 0)
								{
									charaObj[i].setV0(1100);
								}
								//とびはね音
								isHop = 1;

								break;


							case 61:
								if (charaObj[i].getDirectX() == 6)
								{
									// Moves only while T is nonzero. An object resting on the
									// ground has T reset to 0 by the landing every frame, so it
									// stays still, and it only advances while airborne.
									if (charaObj[i].getT() != 0)
									{
										charaObj[i].setMoveX(2);
									}
									else
									{
										charaObj[i].setMoveX(0);
									}
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									if (charaObj[i].getT() != 0)
									{
										charaObj[i].setMoveX(-2);
									}
									else
									{
										charaObj[i].setMoveX(0);
									}
								}
								if (rand.Next(0, 100) == 0)
								{
									if (charaObj[i].getJump() == 0 && charaObj[i].getT() == 0)
									{
										charaObj[i].setV0(1100);
									}
								}

								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								break;

							case 62:
								if (charaObj[i].getDirectX() == 6)
								{
									// Slow drifters at 0.2 px per frame; kinds 64 and 65 use 4 and
									// 1.
									charaObj[i].setMoveX(0.2f);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-0.2f);
								}

								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								break;

							case 63:
								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(0.2f);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-0.2f);
								}

								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								break;

							case 64:
								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(4);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-4);
								}

								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								break;

							case 65:

								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(1);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-1);
								}

								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								break;

							//きのこ（別種）
							case 81:
								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(1);
									// Speeds up to 4 toward the player when moving toward it
									// within 180 px. Only the leftward chase can also hop, with a
									// 1 in 50 chance and V0 600.
									if (vDistX == 1 && playerVectorX == 1)
									{
										//水平距離180未満 かつ 左にいる
										charaObj[i].setMoveX(4);
									}
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-1);

									if (vDistX == 1 && playerVectorX == 0)
									{
										//水平距離180未満 かつ 右にいる
										charaObj[i].setMoveX(-4);

										if (rand.Next(0, 50) == 0)
										{
											//確率でジャンプ
											if (charaObj[i].getJump() == 0 && charaObj[i].getT() == 0)
											{
												charaObj[i].setV0(600);
											}
										}
									}
								}

								break;

							case 82:
								if (charaObj[i].getDirectX() == 6)
								{
									// Fastest fixed walker, 5 px per frame.
									charaObj[i].setMoveX(5);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-5);
								}
								break;

							//ジャンプするきのこ（別種）
							case 83:
								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(2);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-2);
								}
								if (rand.Next(0, 100) == 0)
								{
									if (charaObj[i].getJump() == 0 && charaObj[i].getT() == 0)
									{
										charaObj[i].setV0(1100);
									}
								}
								break;


							case 101:
								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(2);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-2);
								}
								if (rand.Next(0, 100) == 0)
								{
									if (charaObj[i].getJump() == 0 && charaObj[i].getT() == 0)
									{
										// The jump and the kind 11 release happen together, on 1
										// in 100 grounded frames; the projectile starts 64 px
										// above and flies in the facing direction.
										charaObj[i].setV0(1100);

										//大型きのこのみ、フグを出す
										if (charaObj[i].getDirectX() == 4)
										{
											CharaObjectMake(CharaObjectSearch(), 11, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
										}
										else
										{
											CharaObjectMake(CharaObjectSearch(), 11, charaObj[i].getX(), charaObj[i].getY() - 64, 1);
										}
									}
								}
								break;

							case 102:
								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(1);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-1);
								}
								if (rand.Next(0, 200) == 0)
								{
									if (charaObj[i].getJump() == 0 && charaObj[i].getT() == 0)
									{
										// A 1 in 200 chance of a low V0 500 hop that also releases
										// a kind 16.
										charaObj[i].setV0(500);

										//大型きのこのみ、鉄球を出す
										if (charaObj[i].getDirectX() == 4)
										{
											CharaObjectMake(CharaObjectSearch(), 16, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
										}
										else
										{
											CharaObjectMake(CharaObjectSearch(), 16, charaObj[i].getX(), charaObj[i].getY() - 64, 1);
										}
									}
								}
								break;

							case 103:

								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(1);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-1);
								}

								// The fg1 cycle lasts 201 frames. It walks until 100, stands
								// (stopX) from 100, jumps with V0 1700 at 140 if grounded, and
								// throws a kind 21 at 140, 150 and 160 in its facing direction. It
								// walks again once fg1 passes 200 and resets.
								charaObj[i].setFg1(charaObj[i].getFg1() + 1);

								if (charaObj[i].getFg1() == 100)
								{
									charaObj[i].setStopX(1);
								}

								if (charaObj[i].getFg1() == 140)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(1700);
										if (charaObj[i].getDirectX() == 4)
										{
											CharaObjectMake(CharaObjectSearch(), 21, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
										}
										else
										{
											CharaObjectMake(CharaObjectSearch(), 21, charaObj[i].getX(), charaObj[i].getY() - 64, 1);
										}
									}
								}

								// These two throws happen even when the jump at 140 was skipped
								// for being airborne.
								if (charaObj[i].getFg1() == 150 || charaObj[i].getFg1() == 160)
								{
									if (charaObj[i].getDirectX() == 4)
									{
										CharaObjectMake(CharaObjectSearch(), 21, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
									}
									else
									{
										CharaObjectMake(CharaObjectSearch(), 21, charaObj[i].getX(), charaObj[i].getY() - 64, 1);
									}
								}

								if (charaObj[i].getFg1() > 200)
								{
									charaObj[i].setFg1(0);
									charaObj[i].setStopX(0);
								}
								break;

							case 104:
								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(1);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-1);
								}

								// Same pattern with a 401-frame cycle: it stands from 100 to 400
								// and throws kind 26 at 140, 160 and 180.
								charaObj[i].setFg1(charaObj[i].getFg1() + 1);

								if (charaObj[i].getFg1() == 100)
								{
									charaObj[i].setStopX(1);
								}

								if (charaObj[i].getFg1() == 140)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(1100);
										if (charaObj[i].getDirectX() == 4)
										{
											CharaObjectMake(CharaObjectSearch(), 26, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
										}
										else
										{
											CharaObjectMake(CharaObjectSearch(), 26, charaObj[i].getX(), charaObj[i].getY() - 64, 1);
										}
									}
								}

								if (charaObj[i].getFg1() == 160 || charaObj[i].getFg1() == 180)
								{
									if (charaObj[i].getDirectX() == 4)
									{
										CharaObjectMake(CharaObjectSearch(), 26, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
									}
									else
									{
										CharaObjectMake(CharaObjectSearch(), 26, charaObj[i].getX(), charaObj[i].getY() - 64, 1);
									}
								}

								if (charaObj[i].getFg1() > 400)
								{
									charaObj[i].setFg1(0);
									charaObj[i].setStopX(0);
								}
								break;

							case 105:
								if (charaObj[i].getDirectX() == 6)
								{

									charaObj[i].setMoveX(3);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-3);
								}

								// Cycle of 401 frames at 3 px per frame. It stands at 100, jumps
								// and drops a kind 9 at 140, walks again with a hop at 300, and
								// hops again at 320 and 340.
								charaObj[i].setFg1(charaObj[i].getFg1() + 1);

								if (charaObj[i].getFg1() == 100)
								{
									charaObj[i].setStopX(1);
								}

								if (charaObj[i].getFg1() == 140)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(1100);
										if (charaObj[i].getDirectX() == 4)
										{
											CharaObjectMake(CharaObjectSearch(), 9, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
										}
										else
										{
											CharaObjectMake(CharaObjectSearch(), 9, charaObj[i].getX(), charaObj[i].getY() - 64, 1);
										}
									}
								}

								if (charaObj[i].getFg1() == 300)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(600);
										charaObj[i].setStopX(0);
									}
								}

								if (charaObj[i].getFg1() == 320)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(500);
									}
								}
								if (charaObj[i].getFg1() == 340)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(500);
									}
								}

								if (charaObj[i].getFg1() > 400)
								{
									charaObj[i].setFg1(0);
									charaObj[i].setStopX(0);
								}
								break;

							case 106:
								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(1);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-1);
								}

								// Same timing as kind 103, but it throws kind 17 and jumps only
								// with V0 300.
								charaObj[i].setFg1(charaObj[i].getFg1() + 1);

								if (charaObj[i].getFg1() == 100)
								{
									charaObj[i].setStopX(1);
								}

								if (charaObj[i].getFg1() == 140)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(300);
										if (charaObj[i].getDirectX() == 4)
										{
											CharaObjectMake(CharaObjectSearch(), 17, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
										}
										else
										{
											CharaObjectMake(CharaObjectSearch(), 17, charaObj[i].getX(), charaObj[i].getY() - 64, 1);
										}
									}
								}

								if (charaObj[i].getFg1() == 150 || charaObj[i].getFg1() == 160)
								{
									if (charaObj[i].getDirectX() == 4)
									{
										CharaObjectMake(CharaObjectSearch(), 17, charaObj[i].getX(), charaObj[i].getY() - 64, 0);
									}
									else
									{
										CharaObjectMake(CharaObjectSearch(), 17, charaObj[i].getX(), charaObj[i].getY() - 64, 1);
									}
								}

								if (charaObj[i].getFg1() > 200)
								{
									charaObj[i].setFg1(0);
									charaObj[i].setStopX(0);
								}
								break;


							//ほぼアイテム（きのこ）
							case 201:
								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagX() > 60)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setVx(charaObj[i].getVx() * 1.1f);
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 80));
									}
								}
								// Without isAccel handling here this would stop; kind 201 has
								// isAccel set, so the common step below also applies vx.
								charaObj[i].setMoveX(charaObj[i].getVx());
								break;

							case 202:
								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagX() > 60)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setVx(charaObj[i].getVx() + ((rand.Next(0, 40) - 20) / 40.0f));
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 80));
									}
								}
								//慣性
								if (charaObj[i].getVx() < 0.2f && charaObj[i].getVx() > -0.2f)
								{
									charaObj[i].setVx(0);
								}
								charaObj[i].setMoveX(charaObj[i].getVx());
								//回転アニメーション
								charaObj[i].plusAngleAnimation((int)(charaObj[i].getVx() * 5.0f));
								break;

							//ほぼアイテム（コイン）
							case 203:

								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagX() > 60)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setVx(charaObj[i].getVx() * 1.1f);
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 80));
									}
								}
								charaObj[i].setMoveX(charaObj[i].getVx());
								//時間になったら消失する
								charaObj[i].minusLife(1);
								// At life 0 the coin only falls through the map. Its collision
								// stays on, so it can still be collected while dropping out.
								if (charaObj[i].getLife() == 0)
								{
									charaObj[i].setIsThrough(1);
								}
								break;
							//ほぼアイテム（赤コイン）
							case 204:

								//振動を受けた時のオブジェクトの動作
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagX() > 60)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setVx(charaObj[i].getVx() * 1.1f);
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 40));
									}
								}
								if (mapObj.GetVibrationFlagX() < 150 && mapObj.GetVibrationFlagY() > 30)
								{
									if (charaObj[i].getJump() == 0)
									{
										charaObj[i].setV0(charaObj[i].getV0() + 20 + rand.Next(0, 80));
									}
								}
								charaObj[i].setMoveX(charaObj[i].getVx());
								//時間になったら消失する
								charaObj[i].minusLife(1);
								if (charaObj[i].getLife() == 0)
								{
									charaObj[i].setIsThrough(1);
								}
								break;

							case 230:
								// Drifts 4 px per frame. The wall code below turns it around, and
								// CharaObjectCollision also lets the player shove it.
								if (charaObj[i].getDirectX() == 6)
								{
									charaObj[i].setMoveX(4);
								}
								else if (charaObj[i].getDirectX() == 4)
								{
									charaObj[i].setMoveX(-4);
								}
								break;

							case 235:
								// Turns around beyond 128 px from its spawn Y. Starting at 320 and
								// moving 4 px per frame, it turns upward once Y exceeds 448 and
								// downward once Y is under 192.
								if (charaObj[i].getY() > charaObj[i].getInitialY() + 128)
								{
									charaObj[i].setDirectY(8);
								}

								if (charaObj[i].getY() < charaObj[i].getInitialY() - 128)
								{
									charaObj[i].setDirectY(2);
								}

								if (charaObj[i].getDirectY() == 8)
								{
									charaObj[i].setMoveY(-4);
								}
								else if (charaObj[i].getDirectY() == 2)
								{
									charaObj[i].setMoveY(4);
								}
								break;
						}
						//加速度
						if (charaObj[i].getIsAccel() == 1)
						{
							// With isAccel set, the horizontal step is always vx, overriding any
							// moveX chosen above.
							charaObj[i].setMoveX(charaObj[i].getVx());
						}

						//減衰処理
						if (charaObj[i].getIsDownAccel() == 1)
						{
							// A 0.1% decay per frame: vx 1 falls to about 0.5 after roughly 693
							// frames.
							charaObj[i].setVx(charaObj[i].getVx() * 0.999f);
						}

						//CharaObjectMoveProcessX -----------------------
						float moveX = charaObj[i].getMoveX();
						//速度制御
						if (charaObj[i].getStopX() != 0)
						{
							// stopX zeroes only this frame's step; moveX itself is kept for the
							// next frame.
							moveX = 0;
						}

						//X移動
						charaObj[i].moveX(moveX);
						//壁との当たり判定
						if (moveX >= 0)
						{
							// A moveX of exactly 0 takes this rightward branch. Objects flagged
							// isThrough skip all wall, ledge and map-edge checks.
							if (charaObj[i].getIsThrough() == 0)
							{
								// Four probes on the leading edge: 1 and 5 px above the feet,
								// mid-height, and 1 px above the top. Option 1 makes map part 122
								// count as solid.
								l1 = CharaMapCollision((int)(charaObj[i].getX() + charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() - 1), mapObj, 1);
								l2 = CharaMapCollision((int)(charaObj[i].getX() + charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() - 5), mapObj, 1);
								l3 = CharaMapCollision((int)(charaObj[i].getX() + charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() - charaObj[i].getH() / 2), mapObj, 1);
								l4 = CharaMapCollision((int)(charaObj[i].getX() + charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() - charaObj[i].getH() - 1), mapObj, 1);
								//最後のMAPチップを得る
								l = CharaMapCollision((int)(charaObj[i].getX() + charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() + 2), mapObj, 1);
								//ぶら下がり
								j = CharaMapCollision((int)(charaObj[i].getX() + 0), (int)(charaObj[i].getY() + 2), mapObj);
								// l probes 2 px below the feet at the leading edge, and j probes
								// below the centre. If blocked, the object backs off 1 px at a
								// time for up to 10 px, and only when that frees it does it turn
								// round (and, with isAccel, reverse half its vx). A wall deeper
								// than 10 px leaves it embedded without turning.
								if (l1 == 1 || l2 == 1 || l3 == 1 || l4 == 1)
								{
									for (j2 = 0; j2 < 10; j2++)
									{
										charaObj[i].moveX(-1);
										l1 = CharaMapCollision((int)(charaObj[i].getX() + charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() - 1), mapObj, 1);
										l2 = CharaMapCollision((int)(charaObj[i].getX() + charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() - 5), mapObj, 1);
										l3 = CharaMapCollision((int)(charaObj[i].getX() + charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() - charaObj[i].getH() / 2), mapObj, 1);
										l4 = CharaMapCollision((int)(charaObj[i].getX() + charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() - charaObj[i].getH() - 1), mapObj, 1);
										if (l1 != 1 && l2 != 1 && l3 != 1 && l4 != 1)
										{
											charaObj[i].setDirectX(4);
											if (charaObj[i].getIsTurnX() == 1)
											{
												isDelete = 1;
											}
											if (charaObj[i].getIsAccel() == 1)
											{
												// Example: vx 3 against a right wall becomes -1.5.
												charaObj[i].setVx(-charaObj[i].getVx() / 2);
											}
											break;
										}
									}
								}
								//ぶら下がり
								if (l == 0 && j != 0 && charaObj[i].getIsDown() == 0)
								{
									// Ledge turn: nothing under the leading edge (l 0) while
									// something is under the centre (j nonzero), unless isDown
									// lets the object walk off. A landing-only tile gives 2, so it
									// counts as ground here.
									charaObj[i].setDirectX(4);
								}

								//終端まできたら戻ってくるように
								if (charaObj[i].getX() > mapObj.getWorldMapWidth() * 32)
								{
									// The world's right edge is the map width in tiles times 32.
									// Objects with isTurnX are removed there instead of only
									// turning.
									charaObj[i].setDirectX(4);

									if (charaObj[i].getIsTurnX() == 1)
									{
										isDelete = 1;
									}
								}
							}
						}
						else
						{
							if (charaObj[i].getIsThrough() == 0)
							{
								// Mirror of the rightward branch, probing the left edge and
								// stepping back to the right.
								l1 = CharaMapCollision((int)(charaObj[i].getX() - charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() - 1), mapObj, 1);
								l2 = CharaMapCollision((int)(charaObj[i].getX() - charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() - 5), mapObj, 1);
								l3 = CharaMapCollision((int)(charaObj[i].getX() - charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() - charaObj[i].getH() / 2), mapObj, 1);
								l4 = CharaMapCollision((int)(charaObj[i].getX() - charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() - charaObj[i].getH() - 1), mapObj, 1);
								//最後のMAPチップを得る
								l = CharaMapCollision((int)(charaObj[i].getX() - charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() + 2), mapObj, 1);
								//ぶら下がり
								j = CharaMapCollision((int)(charaObj[i].getX() + 0), (int)(charaObj[i].getY() + 2), mapObj);
								if (l1 == 1 || l2 == 1 || l3 == 1 || l4 == 1)
								{
									for (j2 = 0; j2 < 10; j2++)
									{
										charaObj[i].moveX(1);
										l1 = CharaMapCollision((int)(charaObj[i].getX() - charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() - 1), mapObj, 1);
										l2 = CharaMapCollision((int)(charaObj[i].getX() - charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() - 5), mapObj, 1);
										l3 = CharaMapCollision((int)(charaObj[i].getX() - charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() - charaObj[i].getH() / 2), mapObj, 1);
										l4 = CharaMapCollision((int)(charaObj[i].getX() - charaObj[i].getXWidthHalf()), (int)(charaObj[i].getY() - charaObj[i].getH() - 1), mapObj, 1);
										if (l1 != 1 && l2 != 1 && l3 != 1 && l4 != 1)
										{
											charaObj[i].setDirectX(6);
											if (charaObj[i].getIsTurnX() == 1)
											{
												isDelete = 1;
											}
											if (charaObj[i].getIsAccel() == 1)
											{
												charaObj[i].setVx(-charaObj[i].getVx() / 2);
											}
											break;
										}
									}
								}
								//ぶら下がり
								if (l == 0 && j != 0 && charaObj[i].getIsDown() == 0)
								{
									charaObj[i].setDirectX(6);
								}

								//終端まできたら戻ってくるように
								if (charaObj[i].getX() < 0)
								{
									// The left edge of the world is x 0.
									charaObj[i].setDirectX(6);

									if (charaObj[i].getIsTurnX() == 1)
									{
										isDelete = 1;
									}

								}
							}
						}
						// Head-level tile values from before the vertical move (centre, and just
						// inside each side) are stored, so the landing test can tell whether the
						// body started inside a landing-only tile.
						charaObj[i].setOldColY1(CharaMapCollision((int)(charaObj[i].getX()), (int)(charaObj[i].getY() - charaObj[i].getH() + 1), mapObj));
						charaObj[i].setOldColY2(CharaMapCollision((int)(charaObj[i].getX() - charaObj[i].getXWidthHalf() - 1), (int)(charaObj[i].getY() - charaObj[i].getH() + 1), mapObj));
						charaObj[i].setOldColY3(CharaMapCollision((int)(charaObj[i].getX() + charaObj[i].getXWidthHalf() - 1), (int)(charaObj[i].getY() - charaObj[i].getH() + 1), mapObj));

						//CharaObjectMoveProcessY-----------------------
						//Charaを下に落下させるための
						//減衰型落下処理
						charaObj[i].setT(charaObj[i].getT() + 2);
						// Fall model: each frame T grows by 2 and yj = (V0 - 15 T) / 100, clamped
						// to ±10, with positive meaning up. From rest (V0 0), T 2 gives -0.3, and
						// the -10 clamp is reached at T 68. A jump with V0 1100 starts at 10.7,
						// clamped to 10, and turns downward at T 74.
						float yj = (charaObj[i].getV0() - 15.0f * charaObj[i].getT() - 0) / 100.0f;
						charaObj[i].setYj(yj);
						if (yj > 10) charaObj[i].setYj(10);
						if (yj < -10) charaObj[i].setYj(-10);
						yj = charaObj[i].getYj();

						//重力無視
						if (charaObj[i].getIsGravitation() == 1)
						{
							// Zeroes only the local step. The stored Yj keeps the computed value,
							// and the landing test and bounce read that stored value.
							yj = 0;
						}

						// Objects with a vertical direction (kind 235) keep the moveY their case
						// set.
						if (charaObj[i].getDirectY() == 0)
						{
							charaObj[i].setMoveY(-yj);
						}

						//Charaを落下させる
						float moveY = charaObj[i].getMoveY();
						charaObj[i].moveY(moveY);

						//プレイヤー位置を元に当たり判定の位置を計算
						int y = (int)(charaObj[i].getY() / 32);
						//左上,右上,上の当たり判定を顔部分付近で行う。
						l = CharaMapCollision((int)(charaObj[i].getX()), (int)(charaObj[i].getY()), mapObj);
						// The row used just above is the tile row containing the feet. The landing
						// probes test the feet at the centre and 1 px inside each side.
						l1 = CharaMapCollision((int)(charaObj[i].getX() - (charaObj[i].getXWidthHalf() - 1)), (int)(charaObj[i].getY()), mapObj);
						l2 = CharaMapCollision((int)(charaObj[i].getX() + (charaObj[i].getXWidthHalf() - 1)), (int)(charaObj[i].getY()), mapObj);

						int o1 = charaObj[i].getOldColY1();
						int o2 = charaObj[i].getOldColY2();
						int o3 = charaObj[i].getOldColY3();
						yj = charaObj[i].getYj();
						float oldY = charaObj[i].getOldY();
						// A solid tile (1) under any probe always lands the object. A landing-only
						// tile (2) lands it only when Yj is not positive and at least one stored
						// head probe was clear, so objects rise through such tiles.
						if (l == 1 || l1 == 1 || l2 == 1 || (o1 == 0 || o2 == 0 || o3 == 0) && yj <= 0 && (l == 2 || l1 == 2 || l2 == 2))
						{
							if (charaObj[i].getIsThrough() == 0)
							{
								float y1 = charaObj[i].getY();
								charaObj[i].setOldY(y1);
								// Snaps the feet to the top of the tile row: Y 100 → row 3 → 96. A
								// snap of more than 16 px (Y 120 → 96) is undone instead, and the
								// object stays where it was.
								charaObj[i].setY(y * 32);
								oldY = charaObj[i].getOldY();
								y1 = charaObj[i].getY();
								if (oldY - y1 > 16)
								{
									charaObj[i].setY(oldY);
								}
								else
								{
									charaObj[i].setJump(0);
									charaObj[i].setV0(0);
									charaObj[i].setT(0);
									if(charaObj[i].getIsBound() == 1)
									{
										// Bounce: the vertical speed is reflected at 90 per unit,
										// so a landing at yj -10 relaunches with V0 900. jump is
										// flagged only above 50; for example yj -0.5 gives V0 45
										// and no flag.
										charaObj[i].setV0(charaObj[i].getYj() * -90.0f);
										if(charaObj[i].getV0() > 50)
										{
											charaObj[i].setJump(1);
										}
									}
								}
							}
						}

						//プレイヤー位置を元に当たり判定の位置を計算
						y = (int)((charaObj[i].getY() - charaObj[i].getH() - 1) / 32);
						l = CharaMapCollision((int)(charaObj[i].getX()), (int)(charaObj[i].getY() - charaObj[i].getH() - 1), mapObj);
						l1 = CharaMapCollision((int)(charaObj[i].getX() - (charaObj[i].getXWidthHalf() - 1)), (int)(charaObj[i].getY() - charaObj[i].getH() - 1), mapObj);
						l2 = CharaMapCollision((int)(charaObj[i].getX() + (charaObj[i].getXWidthHalf() - 1)), (int)(charaObj[i].getY() - charaObj[i].getH() - 1), mapObj);
						// Head inside a solid tile: the object is pushed down so its top sits 1 px
						// below that tile row (Y = row*32 + 32 + H + 1), and its upward motion
						// stops.
						if (l == 1 || l1 == 1 || l2 == 1)
						{
							if (charaObj[i].getIsThrough() == 0)
							{
								charaObj[i].setY(y * 32 + 32 + charaObj[i].getH() + 1);
								charaObj[i].setV0(0);
								charaObj[i].setT(0);
							}
						}

						// Falling more than 120 px below the map bottom deletes the object. This
						// is how knocked-away (isThrough) objects leave the pool and stop counting
						// as live.
						if (charaObj[i].getY() > mapObj.getWorldMapHeight() * 32 + 120)
						{
							isDelete = 1;
						}

						//削除フラグで消す
						if (isDelete == 1)
						{
							CharaObjectDelete(i, 0);
						}
					}
				}
			}

			//操作ブロックの削除
			if (getCurrentBigNum() == 0 && mapObj.GetOpenFlag() == 0)
			{
				// Runs after the loop on every call. Once no large kind is alive and the open flag
				// is 0, ChangeMapParts(50, 0) is called and the flag is set, so it happens once
				// per flag reset; a stage without large enemies triggers it on the first call.
				mapObj.ChangeMapParts(50, 0);
				mapObj.SetOpenFlag(1);
			}

			//空鳴き声
			if (rand.Next(0, 200) == 0)
			{
				// Chirps need a kind 7 in range this frame and a stage number not divisible by 5.
				if (stageNo % 5 > 0 && isBird == 1)
				{
					audioBase.PlayPiyo1();
				}
			}
			//とびはね音
			if(rand.Next(0, 300) == 0)
			{
				if (stageNo % 5 > 0 && isBird == 1)
				{
					audioBase.PlayPiyo2();
				}
				// The hopping sound shares this 1 in 300 roll but not the stage check.
				if(isHop == 1)
				{
					audioBase.PlayKokoko();
				}
			}

			return 1;
		}

		//------------------------------------------------------------------
		//オブジェクトを描画する
		//------------------------------------------------------------------
		public virtual int CharaObjectSpriteOn(float viewX, float viewY)
		{
			// Draws every live object from the shared sheet and advances each object's animation
			// counter by one per call, so drawing also drives animation timing. rectangle and
			// effect are rebuilt for each object from its kind.
			int haneFlag=0;
			int animeFlag=0;
			int animeIcon4=0;
			Vector2 iPosition = new Vector2(0, 0);
			Vector2 iOrigin = new Vector2(0, 0);
			Rectangle rectangle = new Rectangle(0, 0, 0, 0);

			//キャラクターオブジェクトの数分、描画を行う
			for (int i = 0; i < GetMaxObj(); i++)
			{
				if (charaObj[i].getKind() > 0)
				{
					haneFlag=charaObj[i].getAnimation();
					haneFlag++;
					// The counter runs 0..64 and wraps, 65 values in all. animeFlag (counter / 16)
					// is 0..4, where 4 appears only at 64, and animeIcon4 (counter / 8) is 0..8.
					// Example: counter 40 → animeFlag 2, animeIcon4 5.
					if (haneFlag > 64)
					{
						haneFlag = 0;
					}
					charaObj[i].setAnimation(haneFlag);
					animeFlag = charaObj[i].getAnimation()/16; 
					animeIcon4 = charaObj[i].getAnimation()/8; 

					//位置合わせ
					iPosition.X = charaObj[i].getX() - charaObj[i].getXWidthHalf() - viewX;
					// Top-left corner in screen space: the centre minus half the width and the
					// bottom minus the height, both shifted by the view.
					iPosition.Y = charaObj[i].getY() - charaObj[i].getH() + 0 - viewY;
					//回転中心の設定
					iOrigin.X = charaObj[i].getXWidthHalf();
					// The origin is at the sprite's centre so rotation turns it in place. Draw
					// receives position + origin, so the unrotated top-left corner still lands at
					// iPosition.
					iOrigin.Y = charaObj[i].getH()/2;

					SpriteEffects effect = SpriteEffects.None;

					//きのこ
					if (charaObj[i].getKind() == 1)
					{
						// animeFlag 0 or 1 (counter 0..31) shows the first frame, and 2 to 4
						// (counter 32..64) show the second.
						if (animeFlag == 0 || animeFlag == 1)
						{
							rectangle.X = 0;
						}
						else
						{
							rectangle.X = 32;
						}
						rectangle.Y = 0;
						rectangle.Width = 32;
						rectangle.Height = 32;
						// Flipped horizontally when facing right (directX 6), so the sheet art
						// faces left.
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}
					//速いきのこ
					else if (charaObj[i].getKind() == 2)
					{
						if (animeFlag == 0 || animeFlag == 1)
						{
							rectangle.X = 0;
						}
						else
						{
							rectangle.X = 32;
						}
						rectangle.Y = 32;
						rectangle.Width = 32;
						rectangle.Height = 32;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}
					//ジャンプするきのこ
					else if (charaObj[i].getKind() == 3)
					{
						// Here flags 0 and 2 share a frame, so it alternates every 16 counts
						// instead of every 32.
						if (animeFlag == 0 || animeFlag == 2)
						{
							rectangle.X = 0;
						}
						else
						{
							rectangle.X = 32;
						}
						rectangle.Y = 64;
						rectangle.Width = 32;
						rectangle.Height = 32;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}
					//毒きのこ
					else if (charaObj[i].getKind() == 4)
					{
						// Four frames at X 0, 32, 64 and 96. Flag 4, at counter 64, reuses 96.
						if (animeFlag == 0)
						{
							rectangle.X = 0;
						}
						else if (animeFlag == 1)
						{
							rectangle.X = 32;
						}
						else if (animeFlag == 2)
						{
							rectangle.X = 64;
						}
						else
						{
							rectangle.X = 96;
						}
						rectangle.Y = 96;
						rectangle.Width = 32;
						rectangle.Height = 32;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}
					//大型きのこ
					else if (charaObj[i].getKind() == 101)
					{
						if (animeFlag == 0 || animeFlag == 2)
						{
							rectangle.X = 0;
						}
						else
						{
							rectangle.X = 64;
						}
						rectangle.Y = 256;
						rectangle.Width = 64;
						rectangle.Height = 64;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}
					//球（鉄球）
					else if (charaObj[i].getKind() == 6)
					{
						rectangle.X = 0;
						rectangle.Y = 160;
						rectangle.Width = 32;
						rectangle.Height = 32;
					}
					//イガグリ
					else if (charaObj[i].getKind() == 7)
					{
						if (animeFlag == 0 || animeFlag == 2)
						{
							rectangle.X = 256;
						}
						else
						{
							rectangle.X = 272;
						}
						rectangle.Y = 0;
						// Standing still (directX 5) uses the row 16 px lower; 66 flips like 6.
						if (charaObj[i].getDirectX() == 5)
						{
							rectangle.Y = 16;
						}
						rectangle.Width = 16;
						rectangle.Height = 16;
						if(charaObj[i].getDirectX() == 6 || charaObj[i].getDirectX() == 66)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}

					//とげとげ
					else if (charaObj[i].getKind() == 10)
					{
						rectangle.X = 256;
						rectangle.Y = 80;
						rectangle.Width = 16;
						rectangle.Height = 16;
						// Warning frames before CharaObjectMove swaps the object out at fg1 1501:
						// X 272 for 1201 to 1240, 288 for 1241 to 1280, and 304 after that.
						if(charaObj[i].getFg1() > 1200 && charaObj[i].getFg1()<=1240)
						{
							rectangle.X = 272;
						}
						else if(charaObj[i].getFg1() > 1240 && charaObj[i].getFg1()<=1280)
						{
							rectangle.X = 288;
						}
						else if(charaObj[i].getFg1() > 1280)
						{
							rectangle.X = 304;
						}
					}
					//巨大きのこ（ジュゲム）
					else if (charaObj[i].getKind() == 102)
					{
						if (animeFlag == 0 || animeFlag == 2)
						{
							rectangle.X = 256;
						}
						else
						{
							rectangle.X = 320;
						}
						rectangle.Y = 256;
						rectangle.Width = 64;
						rectangle.Height = 64;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}

					//巨大亀
					else if (charaObj[i].getKind() == 103)
					{
						if (animeFlag == 0 || animeFlag == 2)
						{
							rectangle.X = 0;
						}
						else
						{
							rectangle.X = 0;
						}
						// The stopped pose is shown during the stand phase of the fg1 cycle.
						if (charaObj[i].getStopX() != 0)
						{
							rectangle.X = 128;
						}
						rectangle.Y = 384;
						rectangle.Width = 64;
						rectangle.Height = 64;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}

					//カメック弾
					else if (charaObj[i].getKind() == 11)
					{
						if (animeFlag == 0 || animeFlag == 1)
						{
							rectangle.X = 64;
						}
						else
						{
							rectangle.X = 64;
						}
						rectangle.Y = 160;
						rectangle.Width = 32;
						rectangle.Height = 32;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}

					//鉄球
					else if (charaObj[i].getKind() == 16)
					{
						if (animeFlag == 0 || animeFlag == 1)
						{
							rectangle.X = 64;
						}
						else
						{
							rectangle.X = 64;
						}
						rectangle.Y = 192;
						rectangle.Width = 32;
						rectangle.Height = 32;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}

					//そうめん
					else if (charaObj[i].getKind() == 21)
					{
						if (animeFlag == 0 || animeFlag == 1)
						{
							rectangle.X = 64;
						}
						else
						{
							rectangle.X = 64;
						}
						// From life 29 down, after its flame has been spawned, the frame at X 96
						// is shown.
						if (charaObj[i].getLife() < 30)
						{
							rectangle.X = 96;
						}
						rectangle.Y = 224;
						rectangle.Width = 32;
						rectangle.Height = 32;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}

					//フレイム
					else if (charaObj[i].getKind() == 26)
					{
						if (animeFlag == 0 || animeFlag == 1)
						{
							rectangle.X = 128;
						}
						else
						{
							rectangle.X = 128;
						}
						rectangle.Y = 172;
						rectangle.Width = 32;
						rectangle.Height = 16;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}

					//(回避)ほぼアイテムきのこ
					else if (charaObj[i].getKind() == 201)
					{
						rectangle.X = 384;
						rectangle.Y = 0;
						rectangle.Width = 32;
						rectangle.Height = 32;
					}

					//(回避)ブレイクブロック
					else if (charaObj[i].getKind() == 31)
					{
						rectangle.X = 256;
						rectangle.Y = 128;
						rectangle.Width = 64;
						rectangle.Height = 32;
					}

					//(回避)球(bound)
					else if (charaObj[i].getKind() == 5)
					{
						rectangle.X = 224;
						rectangle.Y = 128;
						rectangle.Width = 32;
						rectangle.Height = 32;
					}

					//(回避)突進クリボー
					else if (charaObj[i].getKind() == 8)
					{
						rectangle.X = 128;
						rectangle.Y = 128;
						rectangle.Width = 32;
						rectangle.Height = 32;
					}
					//(回避)速いきのこ
					else if (charaObj[i].getKind() == 202)
					{
						rectangle.X = 384;
						rectangle.Y = 32;
						rectangle.Width = 32;
						rectangle.Height = 32;
					}
					//巨大キック亀
					else if (charaObj[i].getKind() == 104)
					{
						if (animeFlag == 0 || animeFlag == 2)
						{
							rectangle.X = 0;
						}
						else
						{
							rectangle.X = 0;
						}
						if (charaObj[i].getStopX() != 0)
						{
							rectangle.X = 0;
						}
						rectangle.Y = 448;
						rectangle.Width = 64;
						rectangle.Height = 64;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}

					//巨大毒きのこ
					else if (charaObj[i].getKind() == 105)
					{
						if (animeFlag == 0 || animeFlag == 2)
						{
							rectangle.X = 0;
						}
						else
						{
							rectangle.X = 64;
						}
						if (charaObj[i].getStopX() != 0)
						{
							rectangle.X = 0;
						}
						rectangle.Y = 320;
						rectangle.Width = 64;
						rectangle.Height = 64;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}

					}

					//球(回避で動く用)
					else if (charaObj[i].getKind() == 9)
					{
						rectangle.X = 32;
						rectangle.Y = 128;
						rectangle.Width = 32;
						rectangle.Height = 32;
					}
					//回避用アイテム
					else if (charaObj[i].getKind() == 203)
					{
						rectangle.X = 384;
						rectangle.Y = 64;
						rectangle.Width = 32;
						rectangle.Height = 32;
						// animeIcon4 cycles through four columns twice per counter loop: 0/4 →
						// 384, 1/5 → 416, 2/6 → 448, and 3, 7 or 8 → 480.
						if (animeIcon4 == 0 || animeIcon4 == 4)
						{
							rectangle.X = 384;
						}
						else if (animeIcon4 == 1 || animeIcon4 == 5)
						{
							rectangle.X = 416;
						}
						else if (animeIcon4 == 2 || animeIcon4 == 6)
						{
							rectangle.X = 448;
						}
						else
						{
							rectangle.X = 480;
						}
					}
					//インベーダー
					else if (charaObj[i].getKind() == 204)
					{
						rectangle.X = 384;
						rectangle.Y = 96;
						rectangle.Width = 32;
						rectangle.Height = 32;
						if (animeIcon4 == 0 || animeIcon4 == 4)
						{
							rectangle.X = 384;
						}
						else if (animeIcon4 == 1 || animeIcon4 == 5)
						{
							rectangle.X = 416;
						}
						else if (animeIcon4 == 2 || animeIcon4 == 6)
						{
							rectangle.X = 448;
						}
						else
						{
							rectangle.X = 480;
						}
					}

					//ドラゴン
					else if (charaObj[i].getKind() == 51)
					{
						rectangle.X = 320;
						rectangle.Y = 80;
						rectangle.Width = 32;
						rectangle.Height = 32;
					}
					//ドラゴン空
					else if (charaObj[i].getKind() == 52)
					{
						rectangle.X = 336;
						rectangle.Y = 80;
						rectangle.Width = 32;
						rectangle.Height = 32;
					}
					//ドロップ床
					else if (charaObj[i].getKind() == 230)
					{
						rectangle.X = 256;
						rectangle.Y = 192;
						rectangle.Width = 96;
						rectangle.Height = 32;
						// fg1 holds the map-given variant: 0 keeps the default cell, and 1 to 3
						// pick the other three.
						if (charaObj[i].getFg1() == 1)
						{
							rectangle.X = 256;
							rectangle.Y = 160;
						}
						else if (charaObj[i].getFg1() == 2)
						{
							rectangle.X = 256;
							rectangle.Y = 224;
						}
						else if (charaObj[i].getFg1() == 3)
						{
							rectangle.X = 352;
							rectangle.Y = 224;
						}
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}
					//弾を撃つ敵
					else if (charaObj[i].getKind() == 35)
					{
						rectangle.X = 192;
						rectangle.Y = 160;
						rectangle.Width = 32;
						rectangle.Height = 32;
						// From fg1 451 until the shot at 501, the firing frame at X 224 is shown.
						if (charaObj[i].getFg1() > 450)
						{
							rectangle.X = 224;
						}
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}
					//弾を撃つ敵（大型）
					else if (charaObj[i].getKind() == 38)
					{
						rectangle.X = 192;
						rectangle.Y = 192;
						rectangle.Width = 32;
						rectangle.Height = 32;
						if (charaObj[i].getFg1() > 450)
						{
							rectangle.X = 224;
						}
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}

					//動く床（往復）
					else if (charaObj[i].getKind() == 235)
					{
						rectangle.X = 256;
						rectangle.Y = 192;
						rectangle.Width =96;
						rectangle.Height = 32;
						if (charaObj[i].getFg1() == 1)
						{
							rectangle.X = 256;
							rectangle.Y = 160;
						}
						else if (charaObj[i].getFg1() == 2)
						{
							rectangle.X = 256;
							rectangle.Y = 224;
						}
						else if (charaObj[i].getFg1() == 3)
						{
							rectangle.X = 352;
							rectangle.Y = 224;
						}
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}

					}

					//おちば（青）
					else if (charaObj[i].getKind() == 61)
					{
						rectangle.X = 256;
						rectangle.Y = 33;
						rectangle.Width = 16;
						rectangle.Height = 15;
						// Uses a different frame while T is nonzero, that is, while not resting.
						if (charaObj[i].getT() != 0)
						{
							rectangle.X = 272;
						}
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
				
					}
					//おちば（茶）
					else if (charaObj[i].getKind() == 62)
					{
						rectangle.X = 256;
						// Runs back and forth through four columns: 256, 272, 288, 304 and back.
						// animeIcon4 8 keeps the 256 set just above.
						if (animeIcon4 == 0 || animeIcon4 == 6 || animeIcon4 == 7)
						{
							rectangle.X = 256;
						}
						else if (animeIcon4 == 1 || animeIcon4 == 5)
						{
							rectangle.X = 272;
						}
						else if (animeIcon4 == 2 || animeIcon4 == 4)
						{
							rectangle.X = 288;
						}
						else if (animeIcon4 == 3)
						{
							rectangle.X = 304;
						}
						rectangle.Y = 48;
						rectangle.Width = 16;
						rectangle.Height = 16;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}
					//しずく（茶）
					else if (charaObj[i].getKind() == 63)
					{
						rectangle.X = 288;
						rectangle.Y = 64;
						rectangle.Width = 16;
						rectangle.Height = 16;
						if (animeFlag == 0 || animeFlag == 2)
						{
							rectangle.X = 288;
						}
						else
						{
							rectangle.X = 304;
						}
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}
					//おちば（青）
					else if (charaObj[i].getKind() == 64)
					{
						rectangle.X = 256;
						rectangle.Y = 64;
						rectangle.Width = 16;
						rectangle.Height = 16;
						if (animeFlag == 0 || animeFlag == 2)
						{
							rectangle.X = 256;
						}
						else
						{
							rectangle.X = 272;
						}
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}
					//しずく（青）
					else if (charaObj[i].getKind() == 65)
					{
						rectangle.X = 288;
						rectangle.Y = 96;
						rectangle.Width = 16;
						rectangle.Height = 16;
						if (animeFlag == 0 || animeFlag == 2)
						{
							rectangle.X = 288;
						}
						else
						{
							rectangle.X = 304;
						}
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}

					//きのこ（別種）
					else if (charaObj[i].getKind() == 81)
					{
						if (animeFlag == 0 || animeFlag == 2)
						{
							rectangle.X = 128;
						}
						else
						{
							rectangle.X = 160;
						}
						rectangle.Y = 0;
						rectangle.Width = 32;
						rectangle.Height = 32;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}
					//速いきのこ（別種）
					else if (charaObj[i].getKind() == 82)
					{
						if (animeFlag == 0 || animeFlag == 1)
						{
							rectangle.X = 64;
						}
						else
						{
							rectangle.X = 96;
						}
						rectangle.Y = 32;
						rectangle.Width = 32;
						rectangle.Height = 32;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}
					//ジャンプするきのこ（別種）
					else if (charaObj[i].getKind() == 83)
					{
						if (animeFlag == 0 || animeFlag == 2)
						{
							rectangle.X = 64;
						}
						else
						{
							rectangle.X = 96;
						}
						rectangle.Y = 64;
						rectangle.Width = 32;
						rectangle.Height = 32;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}

					//ジュゲム
					else if (charaObj[i].getKind() == 15)
					{
						rectangle.X = 160;
						rectangle.Y = 128;
						rectangle.Width=32;
						rectangle.Height=32;
					}

					//モノ
					else if (charaObj[i].getKind() == 17)
					{
						if (animeFlag == 0 || animeFlag == 1)
						{
							rectangle.X = 128;
						}
						else
						{
							rectangle.X = 128;
						}
						rectangle.Y = 192;
						rectangle.Width = 32;
						rectangle.Height = 32;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}

					//大きな鉄球（ジュゲム）
					else if (charaObj[i].getKind() == 106)
					{
						if (animeFlag == 0 || animeFlag == 2)
						{
							rectangle.X = 256;
						}
						else
						{
							rectangle.X = 320;
						}
						if (charaObj[i].getStopX() != 0)
						{
							rectangle.X = 256;
						}
						rectangle.Y = 320;
						rectangle.Width = 64;
						rectangle.Height = 64;
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}
					//ちっモンキー
					else if (charaObj[i].getKind() == 55)
					{
						if (animeFlag == 0 || animeFlag == 2)
						{
							rectangle.X = 128;
						}
						else
						{
							rectangle.X = 160;
						}
						rectangle.Y = 96;
						rectangle.Width = 32;
						rectangle.Height = 32;
						// Airborne, or not yet reset by a landing, it uses the frames 64 px to the
						// right.
						if(charaObj[i].getJump() != 0 || charaObj[i].getT()!=0)
						{
							rectangle.X = rectangle.X + 64;
						}
						if(charaObj[i].getDirectX() == 6)
						{
							 effect = SpriteEffects.FlipHorizontally;
						}
						else
						{
							effect = SpriteEffects.None;
						}
					}
					//つっこみモンキー
					else if (charaObj[i].getKind() == 18)
					{
						rectangle.X = 96;
						rectangle.Y = 128;
						rectangle.Width = 32;
						rectangle.Height = 32;
					}

					// Knocked-away objects (isThrough) are drawn upside down, on top of any
					// horizontal flip.
					if(charaObj[i].getIsThrough()==1){
						effect |= SpriteEffects.FlipVertically;
					}

					// The angle comes from the angle animation, which kinds 8, 9, 10, 18 and 202
					// advance by vx*5 each frame in CharaObjectMove. It is in degrees and
					// converted to radians for Draw.
					charaObj[i].setAngle(charaObj[i].getAngleAnimation());

					// Every kind uses layer depth 0.55, scale 1 and a white tint.
					spriteBatch.Draw(texture, iPosition + iOrigin, rectangle, Color.White, MathHelper.ToRadians(charaObj[i].getAngle()), iOrigin, 1.0f, effect, 0.55f);
				}
			}
			return 1;
		}

		public int CharaObjectInit()
		{
			// Order matters: CharaObjectFreeClear may decrement the counters for live counted
			// slots, so the zeroing must come after it. All slots are freed and the quota values
			// cleared.
			CharaObjectFreeClear();
			setCurrentNum(0);
			setCurrentBigNum(0);
			setMaxObjNum(0);
			setNormaNum(0);
			return 1;
		}
		//------------------------------------------------------------------
		//マップとキャラクタの当たり判定プログラム
		//------------------------------------------------------------------
		public int CharaMapCollision(int ix, int iy, MapRead mapObj)
		{
			// Maps a tile part number to a collision class. Parts 1..63 give 1 (solid) and 64..127
			// give 0. Parts 128..255 give 2 (landing-only in CharaObjectMove) or 0 depending on
			// their 16-part row: 130 / 16 = 8, even → 2; 150 / 16 = 9, odd → 0. Part 0, negative
			// parts and parts 256 and up all give 0.
			int partsNo = mapObj.GetMapPartsNo(ix, iy);
			if (partsNo > 0 && partsNo < 64)
			{
				return 1;
			}
			else if (partsNo >= 64 && partsNo < 128)
			{
				return 0;
			}
			else if (partsNo >= 128 && partsNo < 256)
			{
				int partsRow = partsNo / 16;
				if (partsRow % 2 == 0)
				{
					return 2;
				}
				else
				{
					return 0;
				}
			}
			else
			{
				return 0;
			}

		}
		//------------------------------------------------------------------
		//マップとキャラクタの当たり判定プログラム
		//------------------------------------------------------------------
		public int CharaMapCollision(int ix, int iy, MapRead mapObj, int ioption)
		{
			// With option 1, part 122 also counts as solid. Only the sideways wall and ledge
			// probes use this, so 122 blocks walking and counts as ground ahead, but nothing can
			// land on it.
			int collision = CharaMapCollision(ix, iy, mapObj);
			if (ioption == 1)
			{
				if (mapObj.GetMapPartsNo(ix, iy) == 122)
				{
					collision = 1;
				}
			}
			return collision;
		}
		//マップデータ読み込み処理
		//------------------------------------------------------------------
		//マップを読み込む
		//------------------------------------------------------------------
		public int CharaObjectReadFromMap(MapRead mapObj, int initFlag)
		{
			//初期化
			if (initFlag == 1)
			{
				// initFlag 1 empties the pool and the counters first. With 0, the new objects add
				// to those already live, and MaxObjNum below then covers both.
				CharaObjectInit();
			}
			int i, j;
			float k, l;
			for (i = 0; i < mapObj.getWorldMapWidth() * mapObj.getWorldMapHeight(); i++)
			{
				//マップと実際の座標
				k = (i % mapObj.getWorldMapWidth()) * 32 + 16;
				// The spawn point is the horizontal centre and the bottom of the tile: column c
				// and row r give k = c*32+16 and l = r*32+32. Example: width 100 and i 105 →
				// column 5, row 1 → (176, 64).
				l = (i / mapObj.getWorldMapWidth()) * 32 - 32 + 64;
				// Each recognised code is cleared to 0 after spawning, so a later load with
				// initFlag 0 does not spawn it again; other codes stay in the map.
				j = mapObj.getRealMap(i);
				switch (j)
				{
					//(回避用)そうめん
					case 224:
						// iaction 255 makes the coin float in place with no gravity.
						CharaObjectMake(CharaObjectSearch(), 203, k, l, 255);
						mapObj.setRealMap(i, 0);
						break;

					//(回避用)ロール床
					case 225:
						// Drop floors sit 2 px lower, and their iaction 0..3 is kept in fg1 as the
						// sprite variant.
						CharaObjectMake(CharaObjectSearch(), 230, k, l + 2, 0);
						mapObj.setRealMap(i, 0);
						break;
					//(回避用)ロール床
					case 226:
						CharaObjectMake(CharaObjectSearch(), 230, k, l + 2, 1);
						mapObj.setRealMap(i, 0);
						break;
					//(回避用)ロール床
					case 227:
						CharaObjectMake(CharaObjectSearch(), 230, k, l + 2, 2);
						mapObj.setRealMap(i, 0);
						break;

					//(回避用)ロール床
					case 228:
						CharaObjectMake(CharaObjectSearch(), 230, k, l + 2, 3);
						mapObj.setRealMap(i, 0);
						break;

					//動く床（往復）
					case 230:
						CharaObjectMake(CharaObjectSearch(), 235, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//とんかつ(ドラゴン)
					case 232:
						CharaObjectMake(CharaObjectSearch(), 38, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//インベーダー(回避用)
					case 233:
						CharaObjectMake(CharaObjectSearch(), 204, k, l, 255);
						mapObj.setRealMap(i, 0);
						break;

					//鉄球
					case 234:
						CharaObjectMake(CharaObjectSearch(), 15, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//きのこ（空中静止）
					case 235:
						CharaObjectMake(CharaObjectSearch(), 83, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//速いきのこ（空中静止）
					case 236:
						CharaObjectMake(CharaObjectSearch(), 82, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//きのこ（空中静止）
					case 237:
						CharaObjectMake(CharaObjectSearch(), 81, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//弾を撃つ敵
					case 238:
						CharaObjectMake(CharaObjectSearch(), 35, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//弾を撃つ敵（逆）
					case 239:
						// Same object with iaction 1, which starts it facing left.
						CharaObjectMake(CharaObjectSearch(), 35, k, l, 1);
						mapObj.setRealMap(i, 0);
						break;

					//巨大キック亀
					case 240:
						CharaObjectMake(CharaObjectSearch(), 106, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//きのこ
					case 241:
						// Codes 241 to 243 and the three codes above, 235 to 237, are the only
						// ones that spawn counted kinds, so they alone set the quota.
						CharaObjectMake(CharaObjectSearch(), 1, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//速いきのこ
					case 242:
						CharaObjectMake(CharaObjectSearch(), 2, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//ジャンプするきのこ
					case 243:
						CharaObjectMake(CharaObjectSearch(), 3, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//毒きのこ
					case 244:
						CharaObjectMake(CharaObjectSearch(), 4, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//ケムシ
					case 245:
						CharaObjectMake(CharaObjectSearch(), 5, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//(回避用)速い亀
					case 246:
						CharaObjectMake(CharaObjectSearch(), 202, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//(回避用)ブレイクブロック
					case 247:
						CharaObjectMake(CharaObjectSearch(), 31, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//(回避用)突進クリボー
					case 248:
						CharaObjectMake(CharaObjectSearch(), 8, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//回避用ほぼアイテムきのこ
					case 249:
						CharaObjectMake(CharaObjectSearch(), 201, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//大型きのこ
					case 250:
						// Codes 250 to 254, plus 240, spawn the large kinds that must all be gone
						// before map parts 50 open.
						CharaObjectMake(CharaObjectSearch(), 101, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;
					//巨大速いきのこ
					case 251:
						CharaObjectMake(CharaObjectSearch(), 102, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//巨大亀
					case 252:
						CharaObjectMake(CharaObjectSearch(), 103, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//巨大キック亀
					case 253:
						CharaObjectMake(CharaObjectSearch(), 104, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;

					//巨大毒きのこ
					case 254:
						CharaObjectMake(CharaObjectSearch(), 105, k, l, 0);
						mapObj.setRealMap(i, 0);
						break;
				}
			}
			// The quota is fixed at load. Example: 9 counted enemies → MaxObjNum 9 and NormaNum 4
			// (integer half). Only kinds 1, 2, 3, 81, 82 and 83 count.
			setMaxObjNum(getCurrentNum());
			setNormaNum(getMaxObjNum() / 2);
			return 1;
		}
		//------------------------------------------------------------------
		public int setCurrentNum(int icurrentNum)
		{
			// Like most methods here, the setters return a constant 1.
			CurrentNum = icurrentNum;
			return 1;
		}
		//------------------------------------------------------------------
		public int getCurrentNum()
		{
			return CurrentNum;
		}
		//------------------------------------------------------------------
		public int plusCurrentNum()
		{
			// Called only from CharaObjectMake for the six counted kinds.
			CurrentNum++;
			return 1;
		}
		//------------------------------------------------------------------
		public int minusCurrentNum()
		{
			// Called only from CharaObjectDelete, so a counted enemy stays counted until its slot
			// is freed.
			CurrentNum--;
			return 1;
		}
		//------------------------------------------------------------------
		public int setCurrentBigNum(int icurrentBigNum)
		{
			CurrentBigNum = icurrentBigNum;
			return 1;
		}
		//------------------------------------------------------------------
		public int getCurrentBigNum()
		{
			return CurrentBigNum;
		}
		//------------------------------------------------------------------
		public int plusCurrentBigNum()
		{
			// Paired with minusCurrentBigNum in CharaObjectDelete for kinds 101 to 106.
			CurrentBigNum++;
			return 1;
		}
		//------------------------------------------------------------------
		public int minusCurrentBigNum()
		{
			CurrentBigNum--;
			return 1;
		}
		//------------------------------------------------------------------
		public int setMaxObjNum(int imaxObjNum)
		{
			MaxObjNum = imaxObjNum;
			return 1;
		}
		//------------------------------------------------------------------
		public int getMaxObjNum()
		{
			return MaxObjNum;
		}
		//------------------------------------------------------------------
		public int setNormaNum(int inormaNum)
		{
			NormaNum = inormaNum;
			return 1;
		}
		//------------------------------------------------------------------
		public int getNormaNum()
		{
			return NormaNum;
		}
		//------------------------------------------------------------------
		//たおした数
		//------------------------------------------------------------------
		public int getBeatNum()
		{
			// Defeated means freed: a counted enemy stops counting only when CharaObjectDelete
			// runs for it, for example after falling below the map, not at the moment it is
			// knocked away. The result is clamped so it is never negative.
			int beatNum= MaxObjNum-CurrentNum;
			if(beatNum<0)
			{
				beatNum=0;
			}

			return beatNum;
		}
		//------------------------------------------------------------------
		//ノルマ達成判定
		//------------------------------------------------------------------
		public int IsNormaClear()
		{
			int normaClear=0;
			int beat=getBeatNum();
			// Example: NormaNum 4 is met once 4 of 9 have been freed. A stage with 0 or 1 counted
			// enemies has NormaNum 0 and meets it immediately.
			if(beat>= NormaNum)
			{
				normaClear=1;
			}
			return normaClear;
		}
	}
}
