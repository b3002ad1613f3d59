/*
 * Loads one stage's tile map and a matching background map from binary files, and draws both as
 * grids of 32-pixel tiles cut from a tileset texture. stageRead and stageBGRead must run before
 * any drawing or tile lookup, because they set the map sizes and arrays that every other method
 * indexes. Each frame, MapSpriteOnScroll moves the camera (followMapX, followMapY) a few pixels
 * toward a given position, decays the screen-shake countdowns, and passes the shaken origin to
 * MapSpriteOn. MapBGSpriteOnScroll derives a background offset proportional to the position it is
 * given. GetMapPartsNo, ChangeMapParts and SetMapPartsLocate read and rewrite tiles in the live
 * map, so changes appear on the next draw and last until the stage is read again.
 */
using System;
using System.Linq;

using System.IO;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace WindowsGame1
{
    class MapRead
    {
        /// <summary>
        /// MaxStage is also used as the number of tile columns drawn per row and as the red-coin
        /// threshold in plusStageNo.
        /// </summary>
        const int MaxStage = 25;                //一つのワールドマップが「画面に」表示できる最大ステージ数
        /// <summary>
        /// setStageNo and plusStageNo test trial mode against the literal 9, not against this
        /// constant.
        /// </summary>
        const int TrialMaxStage = 9;

        int stageNo;                            //ステージ番号

        /// <summary>
        /// realMap holds one tile number per cell in row-major order, so the index is row times
        /// worldMapWidth plus column.
        /// </summary>
        int[] realMap;                          //マップパーツの番号
        int worldMapWidth, worldMapHeight;      //ワールドマップの横、縦の大きさ
        int worldMapViewWidth, worldMapViewHeight;//ワールドマップの画面に表示する横、縦の大きさ

        /// <summary>
        /// These are pixel values; subtracting them from a world position gives a screen position,
        /// as EffectSpriteOn does.
        /// </summary>
        int followMapX, followMapY;             //ワールドマップ上で、画面端に表示されているワールド座標

        /// <summary>
        /// vibrationX and vibrationY are the pixel offsets added to the camera at draw time;
        /// vibrationFlagX and vibrationFlagY are countdowns that MapSpriteOnScroll lowers by 8 on
        /// each call.
        /// </summary>
        int vibrationX, vibrationY;             //画面を振動させる際に使用する一時的な変数
        int vibrationFlagX, vibrationFlagY;     //画面が振動したかの判定用

        int closeFlag, openFlag;                //扉を開閉する用に利用する変数

        int[] realMapBG;                        //バックグラウンドマップパーツの番号
        int worldMapBGWidth, worldMapBGHeight;  //バックグラウンドワールドマップの横、縦の大きさ
        int followMapBGX, followMapBGY;         //バックグラウンドワールドマップ上で、画面端に表示されているワールド座標
        /// <summary>
        /// Camera margins and scroll limits are computed from these fixed 640 by 480 values.
        /// </summary>
        int screenWidth = 640;
	    int screenHeight = 480;

        //--------------------------------------
        //コンストラクタ（クラスのインスタンス化）
        //--------------------------------------
        public MapRead(int viewWidth, int viewHeight)
        {
            stageNo = 1;

            worldMapViewWidth = viewWidth;
            worldMapViewHeight = viewHeight;

            followMapX = 0;
            followMapY = 0;

            vibrationX = 0;
            vibrationY = 0;
            vibrationFlagX = 0;
            vibrationFlagY = 0;

            followMapBGX = 0;
            followMapBGY = 0;
        }

        //--------------------------------------
        //最大ステージ数を返す
        //--------------------------------------
        public int getMaxStage()
        {
            return MaxStage;
        }

        //--------------------------------------
        //お試し版最大ステージ数を返す
        //--------------------------------------
        public int getTrialMaxStage()
        {
            return TrialMaxStage;
        }

        //--------------------------------------
        //ステージ番号を指定 
        //--------------------------------------
        public int setStageNo(int istageNo)
        {
            if (istageNo > 30)
            {
                istageNo = 1;
            }

            if(Guide.IsTrialMode == true && istageNo > 9){
                istageNo = 1;
            }

            stageNo = istageNo;

            return 1;
        }

        //--------------------------------------
        //ステージ番号を拾ってくる
        //--------------------------------------
        public int getStageNo()
        {
            return stageNo;
        }

        //--------------------------------------
        //ステージ番号を足す
        //--------------------------------------
        public int plusStageNo(int redCoin, int perfectEnemy)
        {
            int currentMaxStage = MaxStage;
            if (redCoin >= MaxStage) {
                currentMaxStage = 28;
                if (perfectEnemy >= 10)
                {
                    currentMaxStage = 30;
                }
            }
            
            stageNo++;
            if (stageNo > currentMaxStage)
            {
                stageNo = 1;
            }

            if (Guide.IsTrialMode == true && stageNo > 9){
                stageNo = 1;
            }

	        return 1;
        }

        //--------------------------------------
        //ワールドマップの横の大きさのパーツを拾ってくる
        //--------------------------------------
        public int getWorldMapWidth()
        {
            return worldMapWidth;
        }

        //--------------------------------------
        //ワールドマップの縦の大きさのパーツを拾ってくる
        //--------------------------------------
        public int getWorldMapHeight()
        {
            return worldMapHeight;
        }

        //--------------------------------------
        //ステージを拾ってくる
        //--------------------------------------
        public int stageRead(int i)
        {
            string fname = "Content/mapr";
            string fnameNo = string.Format("{0:D2}", stageNo);  //ファイル名の番号部分作る
            string fnameExt = ".fmf";
            fname += fnameNo;
            fname += fnameExt;

            string file = Path.Combine(StorageContainer.TitleLocation, fname);
            FileStream fs = File.Open(file, FileMode.Open, FileAccess.Read);
            int length = (int)fs.Length;

            byte[] header = new byte[20];
            byte[] body = new byte[length - 20];

            fs.Read(header, 0, 20);
            fs.Read(body, 0, length - 20);
            fs.Close();

            byte[] endian = new byte[4];

            // The header holds the width at byte 8 and the height at byte 12 as little-endian
            // 32-bit values. On a big-endian machine the four bytes are reversed first, so the
            // same numbers come out.
            if (BitConverter.IsLittleEndian)
            {
                worldMapWidth = (int)BitConverter.ToUInt32(header, 8);
                worldMapHeight = (int)BitConverter.ToUInt32(header, 12);
            }
            else
            {
                Array.Copy(header, 8, endian, 0, 4);
                Array.Reverse(endian);
                worldMapWidth = (int)BitConverter.ToUInt32(endian, 0);

                Array.Copy(header, 12, endian, 0, 4);
                Array.Reverse(endian);
                worldMapHeight = (int)BitConverter.ToUInt32(endian, 0);
            }

            // Only the first width times height body bytes are used. A body shorter than that
            // makes this loop throw IndexOutOfRangeException.
            realMap = new int[worldMapWidth * worldMapHeight];
            for (int n = 0; n < worldMapWidth * worldMapHeight; n++)
            {
                realMap[n] = body[n];
            }

            return 1;
        }

        //--------------------------------------
        //ステージの背景マップを拾ってくる
        //--------------------------------------
        public int stageBGRead(int i)
        {
            //背景マップファイルの番号
            int mapFileNo = stageNo % 3 + 1;
            if(stageNo >= 1 && stageNo <= 5){
                mapFileNo = 1;
            }else if (stageNo >= 6 && stageNo <= 10){
                mapFileNo = 5;
            }else if (stageNo >= 11 && stageNo <= 15){
                mapFileNo = 6;
            }else if (stageNo >= 16 && stageNo <= 20){
                mapFileNo = 4;
            }else if (stageNo >= 21 && stageNo <= 25)
            {
                mapFileNo = 3;
            }else{
                mapFileNo = 2;
            }

            if (stageNo == 13 || stageNo == 14 || stageNo == 15)
            {
                mapFileNo = 7;
            }

            string fname = "Content/mapcg";
            string fnameNo = string.Format("{0:D2}", mapFileNo);  //ファイル名の番号部分作る
            string fnameExt = ".fmf";
            fname += fnameNo;
            fname += fnameExt;

            string file = Path.Combine(StorageContainer.TitleLocation, fname);
            FileStream fs = File.Open(file, FileMode.Open, FileAccess.Read);
            int length = (int)fs.Length;

            byte[] header = new byte[20];
            byte[] body = new byte[length - 20];

            fs.Read(header, 0, 20);
            fs.Read(body, 0, length - 20);
            fs.Close();

            byte[] endian = new byte[4];

            // Uses the same header layout and byte-order handling as stageRead, but fills the
            // background size and realMapBG instead.
            if (BitConverter.IsLittleEndian)
            {
                worldMapBGWidth = (int)BitConverter.ToUInt32(header, 8);
                worldMapBGHeight = (int)BitConverter.ToUInt32(header, 12);
            }
            else
            {
                Array.Copy(header, 8, endian, 0, 4);
                Array.Reverse(endian);
                worldMapBGWidth = (int)BitConverter.ToUInt32(endian, 0);

                Array.Copy(header, 12, endian, 0, 4);
                Array.Reverse(endian);
                worldMapBGHeight = (int)BitConverter.ToUInt32(endian, 0);
            }

            realMapBG = new int[worldMapBGWidth * worldMapBGHeight];
            for (int n = 0; n < worldMapBGWidth * worldMapBGHeight; n++)
            {
                realMapBG[n] = body[n];
            }

            return 1;
        }

        //--------------------------------------
        //ワールドマップのX表示部分座標を返す
        //--------------------------------------
        public int getFollowMapX()
        {
            return followMapX;
        }

        //--------------------------------------
        //ワールドマップのY表示部分座標を返す
        //--------------------------------------
        public int getFollowMapY()
        {
            return followMapY;
        }

        //--------------------------------------
        //ワールドマップのX表示部分座標を設定 
        //--------------------------------------
        public int setFollowMapX(int ifollowMapX)
        {
            followMapX = ifollowMapX;
            return 1;
        }

        //--------------------------------------
        //ワールドマップのY表示部分座標を設定 
        //--------------------------------------
        public int setFollowMapY(int ifollowMapY)
        {
            followMapY = ifollowMapY;
            return 1;
        }

        //--------------------------------------
        //画面に表示するマップのパーツを拾ってくる
        //--------------------------------------
        public int MapSpriteOnScroll(SpriteBatch spriteBatch, Texture2D texture, int ix, int iy, Player playerObj, CharaObjectManager enemyObj)
        {
            int mapWidth = worldMapWidth * 32;
            int mapHeight = worldMapHeight * 32;

            int disX = 280;
            int disY = 210;

            for (int i = 0; i < 12; i++)
            {

                // For example, ix 700 with followMapX 300 puts the point 400 pixels in from the
                // left edge, beyond 360 (640 minus 280), so the camera steps right. After 12 steps
                // followMapX is 312 and the point is still 388 in, so the catch-up continues over
                // later calls.
                if (ix - followMapX < disX && followMapX > 0)
                {
                    followMapX--;
                }
                if (followMapX - ix < -(screenWidth - disX) && followMapX < mapWidth - screenWidth)
                {
                    followMapX++;
                }
                if (iy - followMapY < disY && followMapY > 0)
                {
                    followMapY--;
                }
                if (followMapY - iy < -(screenHeight - disY) && followMapY < mapHeight - screenHeight)
                {
                    followMapY++;
                }
            }

            // Only the vertical position gets this extra clamp, which covers a camera that already
            // sits below the limit, for example one placed there by setFollowMapY.
            if (followMapY > mapHeight - screenHeight)
            {
                followMapY = mapHeight - screenHeight;
            }

            //画面振動カウンタが０ならば画面振動を振っている旨をフラグで判断し画面振動数値もリセット
            vibrationFlagX -= 8;
            if (vibrationFlagX < 0)
            {
                vibrationFlagX = 0;
                vibrationX = 0;
            }
            else
            {
                // The countdown is divided as an int before Math.Cos, so the angle moves in whole
                // radians: a flag of 40 gives 40/6 = 6, cos 6 is about 0.96, and times 8 that is
                // an offset of 7. Setting 48 gives six calls of shake, at flags 40, 32, 24, 16, 8
                // and 0, before the reset branch runs.
                vibrationX = (int)(Math.Cos(vibrationFlagX / 6) * 8.0);
            }

            vibrationFlagY -= 8;
            if (vibrationFlagY < 0)
            {
                vibrationFlagY = 0;
                vibrationY = 0;
            }
            else
            {
                vibrationY = (int)(Math.Cos(vibrationFlagY / 6) * 8.0);
            }

            // The shaken origin can be negative; MapSpriteOn clamps it to 0.
            MapSpriteOn(spriteBatch, texture, followMapX + vibrationX, followMapY + vibrationY, playerObj, enemyObj);

            return 1;
        }

        //--------------------------------------
        //画面に表示するマップのパーツを拾ってくる
        //--------------------------------------
        public int MapSpriteOn(SpriteBatch spriteBatch, Texture2D texture, int mapX, int mapY, Player playerObj, CharaObjectManager enemyObj)
        {
            //マップ座標系を考慮してマイナスの場合は０にする
            if (mapX < 0)
            {
                mapX = 0;
            }
            if (mapY < 0)
            {
                mapY = 0;
            }

            int dispHSquare = MaxStage;
            int dispVSquare = 20;

            int square_w, square_h, locate_x, locate_y;
            int squareSize = 32;

            //切りだし単位のマスの数とマスの端からの距離
            square_w = mapX / squareSize;
            locate_x = mapX % squareSize;
            square_h = mapY / squareSize;
            locate_y = mapY % squareSize;

            float squareX, squareY;
            int texY, texHeight, texX, texWidth, mapnumber, bpos;
            float layer = 0.7f;
            bool isMapSpriteHidden = true;	//マップチップを描写しないか

            //操作キャラクタの繰り返し回数を全部回せるように＋＋してあります。
            for (int j = 0; j < dispVSquare + 1; j++)
            {
                // bpos starts at the first visible cell of row square_h plus j and steps right;
                // cells at or past the end of realMap are read as tile 0.
                bpos = (square_h + j) * worldMapWidth + square_w;
                for (int i = 0; i < dispHSquare + 1; i++)
                {
                    if (bpos >= worldMapWidth * worldMapHeight)
                    {
                        mapnumber = 0;
                    }
                    else
                    {
                        mapnumber = realMap[bpos];
                    }
                    bpos++;

                    squareX = i * squareSize - locate_x;
                    squareY = j * squareSize - locate_y;

                    // The tileset is 16 tiles wide, so tile 37 is cut from row 2, column 5, at
                    // texY 64 and texX 160.
                    texY = (mapnumber / 16) * squareSize;			//テクスチャのＹオフセット
                    texHeight = 32;								//テクスチャの高さ
                    texX = (mapnumber % 16) * squareSize;			//テクスチャのＸオフセット
                    texWidth = 32;								//テクスチャの幅
                    layer = 0.7f;
                    // Tiles 64 to 95, except 93 and 95, are drawn at layer depth 0.4 instead of
                    // 0.7.
                    if (mapnumber >= 64 && mapnumber < 96 && mapnumber != 93 && mapnumber != 95)
                    {
                        layer = 0.4f;
                    }
                    // While enemyObj.IsNormaClear() returns 0, tile 93 is cut from the cell one to
                    // the right.
                    if (mapnumber == 93 && enemyObj.IsNormaClear() == 0)
                    {
                        texX += 32;
                    }

                    // Tiles 72 to 79 and 88 bypass the grid formula and use fixed texture cells;
                    // tile 72, for example, is cut at (128, 96).
                    if (mapnumber == 72)
                    {
                        texY = 96;
                        texX = 128;
                    }
                    else if (mapnumber == 73)
                    {
                        texY = 32;
                        texX = 0;
                    }
                    else if (mapnumber == 74)
                    {
                        texY = 32;
                        texX = 32;
                    }
                    else if (mapnumber == 75)
                    {
                        texY = 0;
                        texX = 64;
                    }
                    else if (mapnumber == 76)
                    {
                        texY = 32;
                        texX = 192;
                    }
                    else if (mapnumber == 77)
                    {
                        texY = 0;
                        texX = 192;
                    }else if (mapnumber == 78)
                    {
                        texY = 96;
                        texX = 192;
                    }
                    
                    else if (mapnumber == 79)
                    {
                        texY = 96;
                        texX = 384;
                    }
                    
                    else if (mapnumber == 88)
                    {
                        texY = 64;
                        texX = 224;
                    }

                    // Tiles 4, 18, 23, 103 and 136 to 139 are not drawn unless the player's debug
                    // mode is 1, which forces every tile to draw.
                    if (mapnumber == 4 || mapnumber == 18 || mapnumber == 23 || mapnumber == 103 || (mapnumber >= 136 && mapnumber <= 139))
                    {
                        isMapSpriteHidden = true;
                    }
                    else
                    {
                        isMapSpriteHidden = false;
                    }
                    
                    if(playerObj.getDebugMode() == 1){
                        isMapSpriteHidden = false;
                    }

                    if (isMapSpriteHidden == false)
                    {
                        //スプライトを表示
                        spriteBatch.Draw(texture, new Vector2(squareX, squareY), new Rectangle(texX, texY, texWidth, texHeight), Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1.0f, SpriteEffects.None, layer);
                    }
                }
            }

            return 1;
        }

        //--------------------------------------
        //画面に表示するマップのパーツを拾ってくる
        //--------------------------------------
        public int MapBGSpriteOnScroll(SpriteBatch spriteBatch, Texture2D texture, int ix, int iy)
        {
            int mapWidth = worldMapWidth * 32;
            int mapHeight = worldMapHeight * 32;

            int bgMapWidth = worldMapBGWidth * 32;
            int bgMapHeight = worldMapBGHeight * 32;

            int maxX = (mapWidth);
            int maxBGMapX = (bgMapWidth - screenWidth);
            int maxY = (mapHeight);
            int maxBGMapY = (bgMapHeight - screenHeight);

            int mapBGX = maxBGMapX * ix / maxX;
            int mapBGY = maxBGMapY * iy / maxY;            

            MapBGSpriteOn(spriteBatch, texture, mapBGX, mapBGY);

            return 1;
        }

        //--------------------------------------
        //画面に表示するマップのパーツを拾ってくる
        //--------------------------------------
        public int MapBGSpriteOn(SpriteBatch spriteBatch, Texture2D texture, int mapX, int mapY)
        {
            int dispHSquare = MaxStage;
            int dispVSquare = 20;

            //マップ座標系を考慮してマイナスの場合は０にする
            int bgMapWidth = worldMapBGWidth * 32;
            int bgMapHeight = worldMapBGHeight * 32;
            
            if (mapX > bgMapWidth - screenWidth)
            {
                mapX = bgMapWidth - screenWidth;
            }
            if (mapY > bgMapHeight - screenHeight)
            {
                mapY = bgMapHeight - screenHeight;
            }

            if (mapX < 0)
            {
                mapX = 0;
            }
            if (mapY < 0)
            {
                mapY = 0;
            }

            int square_w, square_h, locate_x, locate_y;
            int squareSize = 32;

            //切りだし単位のマスの数とマスの端からの距離
            square_w = mapX / squareSize;
            locate_x = mapX % squareSize;
            square_h = mapY / squareSize;
            locate_y = mapY % squareSize;

            float squareX, squareY;
            int texY, texHeight, texX, texWidth, mapnumber, bpos;
            float layer = 0.71f;

            //操作キャラクタの繰り返し回数を全部回せるように＋＋してあります。
            for (int j = 0; j < dispVSquare + 1; j++)
            {
                bpos = (square_h + j) * worldMapBGWidth + square_w;
                for (int i = 0; i < dispHSquare + 1; i++)
                {
                    if (bpos >= worldMapBGWidth * worldMapBGHeight)
                    {
                        mapnumber = 0;
                    }
                    else
                    {
                        mapnumber = realMapBG[bpos];
                    }
                    bpos++;

                    squareX = i * squareSize - locate_x;
                    squareY = j * squareSize - locate_y;

                    texY = (mapnumber / 16) * squareSize;			//テクスチャのＹオフセット
                    texHeight = 32;								//テクスチャの高さ
                    texX = (mapnumber % 16) * squareSize;			//テクスチャのＸオフセット
                    texWidth = 32;								//テクスチャの幅

                    //スプライトを表示
                    spriteBatch.Draw(texture, new Vector2(squareX, squareY), new Rectangle(texX, texY, texWidth, texHeight), Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1.0f, SpriteEffects.None, layer);
                }
            }

            return 1;
        }

        //--------------------------------------
        //振動用のエフェクト表示
        //--------------------------------------
        public int EffectSpriteOn(SpriteBatch spriteBatch, Texture2D texture, int mapX, int mapY)
        {
            Vector2 vector = new Vector2(mapX - 16 - followMapX, mapY - 16 - followMapY);
            Rectangle rec = new Rectangle(384, 160, 32, 32);
            SpriteEffects spriteEffect = SpriteEffects.None;
            Vector2 vector2 = new Vector2(0, 0);
            if (vibrationFlagX > 16 || vibrationFlagY > 16)
            {
                vector2.X = vector.X - vibrationFlagX - vibrationFlagY;
                vector2.Y = vector.Y - vibrationFlagX - vibrationFlagY;

                spriteBatch.Draw(texture, vector2, rec, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1.0f, spriteEffect, 0.3f);

                vector2.X = vector.X + vibrationFlagX + vibrationFlagY;
                vector2.Y = vector.Y - vibrationFlagX - vibrationFlagY;
                spriteBatch.Draw(texture, vector2, rec, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1.0f, spriteEffect, 0.3f);

                vector2.X = vector.X + vibrationFlagX + vibrationFlagY;
                vector2.Y = vector.Y + vibrationFlagX + vibrationFlagY;
                spriteBatch.Draw(texture, vector2, rec, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1.0f, spriteEffect, 0.3f);

                vector2.X = vector.X - vibrationFlagX - vibrationFlagY;
                vector2.Y = vector.Y + vibrationFlagX + vibrationFlagY;
                spriteBatch.Draw(texture, vector2, rec, Color.White, MathHelper.ToRadians(0), Vector2.Zero, 1.0f, spriteEffect, 0.3f);
            }

            return 1;
        }

        //--------------------------------------
        //指定した場所のマップパーツを拾ってくる
        //--------------------------------------
        public int GetMapPartsNo(int mapX, int mapY)
        {
            int mapnumber;

            //切りだし単位のマスの数とマスの端からの距離
            int bpos_x = (int)Math.Floor(mapX / 32.0);
            int bpos_y = (int)Math.Floor(mapY / 32.0);

            if (bpos_x < 0)
            {
                return 0;
            }

            if (bpos_y < 0)
            {
                return 0;
            }

            if (bpos_x > worldMapWidth - 1)
            {
                return 0;
            }

            if (bpos_y > worldMapHeight - 1)
            {
                return 0;
            }

            int bpos = worldMapWidth * bpos_y + bpos_x;
            if (bpos >= 0 && bpos < worldMapWidth * worldMapHeight)
            {
                mapnumber = realMap[bpos];
            }
            else
            {
                mapnumber = 0;
            }

            return mapnumber;
        }

        //--------------------------------------
        //変更前パーツ番号で返られたマップパーツを、変更後パーツ番号に全部入れ替える
        //--------------------------------------
        public int ChangeMapParts(int iFromPartNo, int iToPartNo)
        {
            for (int i = 0; i < getWorldMapWidth() * getWorldMapHeight(); i++){
                if (iFromPartNo == getRealMap(i))
                {
                    setRealMap(i, iToPartNo);
                }
            }

            return 1;
        }

        //--------------------------------------
        //指定した場所を別のパーツに差し替える
        //--------------------------------------
        public int SetMapPartsLocate(int mapX, int mapY, int iToPartNo)
        {
            //切りだし単位のマスの数とマスの端からの距離
            int bpos_x = (int)Math.Floor(mapX / 32.0);
            int bpos_y = (int)Math.Floor(mapY / 32.0);

            if (bpos_x < 0)
            {
                return 0;
            }

            if (bpos_y < 0)
            {
                return 0;
            }

            if (bpos_x > worldMapWidth - 1)
            {
                return 0;
            }

            if (bpos_y > worldMapHeight - 1)
            {
                return 0;
            }

            int bpos = worldMapWidth * bpos_y + bpos_x;
            if (bpos >= 0 && bpos < worldMapWidth * worldMapHeight)
            {
                setRealMap(bpos, iToPartNo);
            }
            else
            {
                return 0;
            }

            return 1;
        }

        //--------------------------------------
        //指定した場所を別のパーツに差し替える([一致するパーツ]指定)
        //--------------------------------------
        public int SetMapPartsLocate(int mapX, int mapY, int iFromPartNo, int iToPartNo)
        {
            if (GetMapPartsNo(mapX, mapY) == iFromPartNo)
            {
                SetMapPartsLocate(mapX, mapY, iToPartNo);
            }
            else
            {
                return 0;
            }

            return 1;
        }

        //--------------------------------------
        //画面振動(x)を設定
        //--------------------------------------
        public int SetVibrationFlagX(int i)
        {
            vibrationFlagX = i;
            return 1;
        }

        //--------------------------------------
        //画面振動(x)を返す
        //--------------------------------------
        public int GetVibrationFlagX()
        {
            return vibrationFlagX;
        }

        //--------------------------------------
        //画面振動(y)を設定
        //--------------------------------------
        public int SetVibrationFlagY(int i)
        {
            vibrationFlagY = i;
            return 1;
        }

        //--------------------------------------
        //画面振動(y)を返す
        //--------------------------------------
        public int GetVibrationFlagY()
        {
            return vibrationFlagY;
        }

        //--------------------------------------
        //扉を閉じる際の判定変数を設定
        //--------------------------------------
        public int SetCloseFlag(int i)
        {
            closeFlag = i;
            return 1;
        }

        //--------------------------------------
        //扉を閉じる際の判定変数を返す
        //--------------------------------------
        public int GetCloseFlag()
        {
            return closeFlag;
        }

        //--------------------------------------
        //扉を開く際の判定変数を設定
        //--------------------------------------
        public int SetOpenFlag(int i)
        {
            openFlag = i;
            return 1;
        }

        //--------------------------------------
        //扉を開く際の判定変数を返す
        //--------------------------------------
        public int GetOpenFlag()
        {
            return openFlag;
        }

        //--------------------------------------
        //マップのパーツをi番目から拾ってくる
        //--------------------------------------
        public int getRealMap(int i)
        {
            return realMap[i];
        }

        //--------------------------------------
        //マップのパーツをi番目から置き換える
        //--------------------------------------
        public int setRealMap(int i, int data)
        {
            realMap[i] = data;
            return 1;
        }
    }
}
