/*
 * Loads each stage directly through MapRead and CharaObjectManager, without running Game1, and
 * checks the tiles and enemy counts it reads. Trial mode is turned off first so stages past 9
 * load, and the finally block turns it back on even if an assertion fails.
 */
using Xunit;

namespace WindowsGame1.Tests
{
    public class MapTests
    {
        // Every stage 1..30 and its background load through MapRead; each has the goal crystal, a
        // norma of half its counted enemies, and boss stages a big enemy behind a door.
        [Fact]
        public void Every_stage_loads_with_a_goal_and_a_norma()
        {
            var map = new MapRead(20, 15);
            var enemies = new CharaObjectManager(256);
            try
            {
                GameDriver.SetTrial(false);
                for (int stage = 1; stage <= 30; stage++)
                {
                    map.setStageNo(stage);
                    map.stageRead(0);
                    map.stageBGRead(0);
                    // Enemies are taken from the map just read, so this must follow stageRead.
                    enemies.CharaObjectReadFromMap(map, 1);
                    Assert.True(map.getWorldMapWidth() > 25 && map.getWorldMapHeight() >= 15);
                    int goals = 0, doors = 0;
                    for (int i = 0; i < map.getWorldMapWidth() * map.getWorldMapHeight(); i++)
                    {
                        goals += map.getRealMap(i) == 93 ? 1 : 0;
                        doors += map.getRealMap(i) == 50 ? 1 : 0;
                    }
                    Assert.Equal(1, goals);
                    Assert.True(enemies.getMaxObjNum() > 0, "stage " + stage);
                    // The norma is integer half the enemy count: 7 enemies give a norma of 3.
                    Assert.Equal(enemies.getMaxObjNum() / 2, enemies.getNormaNum());
                    Assert.Equal(0, enemies.IsNormaClear());
                    // Stages 5, 10 and so on up to 30 need both a big enemy and a door tile; every
                    // other stage must lack at least one of them.
                    Assert.Equal(stage % 5 == 0, enemies.getCurrentBigNum() > 0 && doors > 0);
                }
            }
            finally
            {
                GameDriver.SetTrial(true);
            }
        }
    }
}
