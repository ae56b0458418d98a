/*
 * Holds one run's global state in static fields. Init resets them and snapshots the player's gold,
 * so it must run before each game for gameScore to count only the gold earned in that run.
 */
using UnityEngine;

public enum GameStatus
{
    WaitStart,
    Gaming,
    GameOver
}

public class GameDate  {

    public static int countdown = 4;//游戏开始倒计时

    public static float speedMultiple = 1;//速度倍增
    public static float throttleSpeed =1;//加速度倍增

    public static float loadCarPro = 0.5f;
    public static float loadGoldPro = 0.4f;

    private static bool _gamePuash = false;

    public static bool gamePuash {
        get {
            return _gamePuash;
        }
        set {
            if (value == false) {
                Time.timeScale = 1;
            }
            else {
                // Pausing sets timeScale to 0, which stops deltaTime-driven movement until the
                // flag is cleared.
                Time.timeScale = 0;
            }
            _gamePuash = value;
        }
    }

    public static GameStatus gameStatus = GameStatus.WaitStart;
    private static int _gameStartGold = 0;
    public static int gameStartGold {
        get {
            return _gameStartGold;
        }
    }
    public static int gameDistance = 0;//行驶距离
    public static int hitCarNumber = 0;//撞到汽车的次数

    public static int gameScore {
        get {
            // Distance 1500, gold up from 200 to 230 and 2 hits give 1500 + 3000 + 400 = 4900.
            return gameDistance + (PlayerDate.playerGold - gameStartGold) * 100 + hitCarNumber * 200;
        }
    }

    public static void Init() {
        gameStatus = GameStatus.WaitStart;
        countdown = 4;
        gameDistance = 0;
        hitCarNumber = 0;
        speedMultiple = 1;
        throttleSpeed = 1;
        Props.isMagnet = false;
        _gameStartGold = PlayerDate.playerGold;
        gamePuash = false;
    }

    public static bool InProbability(float pro) {
        // ran runs from 0 to 1999, so a pro of 0.5 succeeds for 1001 of the 2000 values.
        int ran = Random.Range(0,2000);
        if ((float)ran / 2000 <= pro) {
            return true;
        }
        else {
            return false;
        }
    }

    /// <summary>
    /// 数字转换.
    /// </summary>
    /// <returns>The digital.</returns>
    /// <param name="digital">Digital.</param>
    public static string NormalizedDigital(int digital) {
        string result = digital.ToString();
        if (result.Length > 3) {
            // Commas are inserted from the right end leftward, so earlier positions stay valid:
            // 1234567 gets one at 4, then one at 1, giving 1,234,567.
            for (int i = result.Length - 3; i >= 0; i -= 3) {
                if (i > 0) {
                    result = result.Insert(i, ",");
                }
            }
        }
        return result;
    }
}
