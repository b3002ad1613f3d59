/*
 * Entry point: creates the Game1 instance, runs its game loop until it ends, then disposes it.
 */
namespace WindowsGame1
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        static void Main(string[] args)
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
