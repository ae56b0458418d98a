public class GameSetting {

    public static bool aiShiftOff = false;//关闭AI换道

    // The outer lanes sit at x = -4 and 4, and a car must pass a lane's x to arrive in it.
    public static float maxShiftDir = 5;
}
