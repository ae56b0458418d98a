using UnityEngine;

/// <summary>
/// The Game scene's controller: starts the run with the player's car, counts down, then fills the
/// N2O tank and turns its use into speed.
/// </summary>
public class GameManger : MonoBehaviour {

    public Car curCar;

    private static GameManger inter;
    private float countTime = 0;

    public static Car getCurCar {
        get { return inter.curCar; }
    }

    public static void GameOver() {
        GameDate.gameStatus = GameStatus.GameOver;
        PlayerDate.Save();
    }

    void Awake() {
        inter = this;
        GameDate.Init();
        curCar.Init();
    }

    void Update() {
        if (GameDate.gameStatus == GameStatus.WaitStart) {
            countTime += Time.deltaTime;
            if (countTime >= 1) {
                countTime -= 1;
                GameDate.countdown--;
                if (GameDate.countdown <= 0) {
                    GameDate.gameStatus = GameStatus.Gaming;
                }
            }
        }
        if (GameDate.gameStatus == GameStatus.Gaming) {
            // An empty tank fills in 10 seconds; a boost drains a full one in 5.
            if (curCar.isUseN2O) {
                curCar.N2O -= curCar.getMaxN2O / 5 * Time.deltaTime;
                if (curCar.N2O <= 0) {
                    curCar.UseN2O(false);
                }
            }
            else {
                curCar.N2O += curCar.getMaxN2O / 10 * Time.deltaTime;
            }
        }
        GameDate.speedMultiple = curCar.isUseN2O ? 2 : 1;
    }
}
