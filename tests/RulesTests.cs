using UnityEngine;
using Xunit;

// The Unity stand-in is static state shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests {

    [Fact]
    public void ScoreIsDistancePlusGoldGainedAndHits() {
        PlayerDate.playerGold = 5;
        GameDate.Init();
        GameDate.gameDistance = 1234;
        GameDate.hitCarNumber = 2;
        new GameObject("Gold").AddComponent<Props>().Initiate();
        Assert.Equal(1234 + 1 * 100 + 2 * 200, GameDate.gameScore);
    }
}
