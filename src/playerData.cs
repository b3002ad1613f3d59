/*
 * Serializable save record holding a high score, a stage value, and six per-stage int arrays of
 * 100 slots each, all zero when the object is created.
 */
using System;

namespace WindowsGame1
{
    [Serializable]
    public class playerData
    {
        public int hiScore;
        public int currentMaxStage;
        public int[] stageTime0 = new int[100];
        public int[] stageTime1 = new int[100];
        public int[] stageTime2 = new int[100];
        public int[] stageTime3 = new int[100];
        public int[] stageRedCoin = new int[100];
        public int[] stagePerfectEnemy = new int[100];
    }
}
