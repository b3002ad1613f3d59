/*
 * Numeric codes for the main loop's states, grouped by phase: controller check and title, game
 * setup, play and pause, result screens, ending, and storage menus. Most phases have an INIT code
 * and a LOOP code slightly above it, and the gaps between groups leave room for new states. These
 * are static fields rather than const, so they can change at run time and cannot be used as case
 * labels in a switch; compare them with == instead.
 */
namespace WindowsGame1
{
    static class AppState
    {
        public static int MAIN_CONNECT_PAD_SELECT_LOOP  = 20;  //コントローラー接続確認
        public static int MAIN_TITLE_LOOP  = 50;    //メインタイトル

        public static int MAIN_GAME_INIT  = 100;    //ゲーム初期化
        public static int MAIN_GAME_PLAYER_SELECT_INIT = 120;         //プレイアー選択初期化
        public static int MAIN_GAME_PLAYER_SELECT_LOOP = 130;         //プレイアー選択
        public static int MAIN_GAME_STAGE_INIT  = 150;    //ステージ初期化
        public static int MAIN_GAME_RESTAGE_INIT  = 160;    //再スタートからのステージ初期化
        public static int MAIN_STAGE_VIEW_LOOP  = 180;    //ステージ表示

        public static int MAIN_GAME_LOOP  = 200;    //ゲーム
        public static int MAIN_GAME_PAUSE  = 400;    //ポーズ

        public static int MAIN_STAGE_TIME_VIEW_INIT  = 580;    //ステージタイムリザルト初期
        public static int MAIN_STAGE_TIME_VIEW_LOOP  = 600;    //ステージタイムリザルト

        public static int MAIN_CLEAR_VIEW_INIT  = 900;    //ステージクリア初期
        public static int MAIN_CLEAR_VIEW_LOOP  = 920;    //ステージクリア
        public static int MAIN_ENDING_VIEW_INIT  = 1000;    //エンディング初期
        public static int MAIN_ENDING_VIEW_LOOP  = 1100;    //エンディング

        /// <summary>
        /// The storage menu codes sit far above the game codes, starting at 10000, with load at
        /// 11000 and save at 12000.
        /// </summary>
        public static int MAIN_STORAGE_SELECT_INIT  = 10000;    //保存メニュー初期
        public static int MAIN_STORAGE_SELECT_LOOP  = 10100;    //保存メニュー

        public static int MAIN_STORAGE_LOAD_STATUS_INIT  = 11000;    //保存メニュー初期
        public static int MAIN_STORAGE_LOAD_STATUS_LOOP  = 11100;    //保存メニュー

        public static int MAIN_STORAGE_SAVE_STATUS_INIT  = 12000;    //保存メニュー初期
        public static int MAIN_STORAGE_SAVE_STATUS_LOOP  = 12100;    //保存メニュー
        public static int MAIN_STORAGE_SAVE_STATUS_END  = 12200;    //保存メニュー
    }
}
