/*
 * Turns a Languages key into display text through one switch table per language. GetText picks the
 * English table, and each table returns the key's enum name when it has no case for it.
 */
using UnityEngine;

/// <summary>
/// Members are numbered from 0 in declaration order, so inserting one before others changes the
/// number of every later member, and any stored numeric value then points at different text.
/// </summary>
public enum Languages
{
    startGame,
    unlimiteGame,
    gamePuash,
    gameOver,
    Level,
    SelectLevel,
    Best,
    BestScore,
    LastScore,
    Price,
    Amount,
    Purchase,
    Score,
    store_GameStore,
    store_GoldLack,
    store_BuySuccess,
    level_lock,
    game_NotPass,
    game_PropsLack,
    game_CarLock,
    ohWell,
    great,
    perfect,
    newRecord
}

/// <summary>
/// 游戏语言
/// </summary>
public class GameLanguage {

    public static string GetText(Languages language) {
        // Every caller goes through here because both tables are private, so changing the called
        // method switches the language everywhere.
        return GetEnglishLanguage(language);
    }

    /// <summary>
    /// 中文语言包
    /// </summary>
    /// <returns>The chinese language.</returns>
    /// <param name="language">Language.</param>
    private static string GetChineseLanguage(Languages language) {
        // Has a case for each of the 24 members, so the fallback below only catches a value cast
        // from an int outside the enum or a member added without a case here.
        switch (language) {
            case Languages.startGame:
                return "开始游戏";
            case Languages.unlimiteGame:
                return "无限模式";
            case Languages.gamePuash:
                return "游戏暂停";
            case Languages.gameOver:
                return "游戏结束";
            case Languages.Level:
                return "关卡";
            case Languages.SelectLevel:
                return "选择关卡";
            case Languages.Best:
                return "最高";
            case Languages.BestScore:
                return "最高得分";
            case Languages.LastScore:
                return "最后得分";
            case Languages.Price:
                return "价格";
            case Languages.Amount:
                return "数量";
            case Languages.Purchase:
                return "购买";
            case Languages.Score:
                return "得分";
            case Languages.store_GameStore:
                return "游戏商店";
            case Languages.store_GoldLack:
                // The \n splits these messages into two lines: the short exclamation first, then
                // the explanation.
                return "非常抱歉！\n您的金币不够了,您可以到游戏中赚取金币！";
            case Languages.store_BuySuccess:
                return "恭喜您！\n购买成功，可以到游戏中使用了。";
            case Languages.level_lock:
                return "很遗憾！这一关还没开通哦！";
            case Languages.game_NotPass:
                return "无法通过这个位置";
            case Languages.game_PropsLack:
                return "道具不够了哦！请到商店购买。";
            case Languages.game_CarLock:
                return "很遗憾！这辆车还未解锁！";
            case Languages.ohWell:
                return "不错哦！";
            case Languages.great:
                return "太棒了！";
            case Languages.perfect:
                return "完美！";
            case Languages.newRecord:
                return "新纪录";
        }
        // For example, (Languages)99 returns "99", since ToString on an undefined enum value gives
        // its number.
        return language.ToString();
    }

    /// <summary>
    /// 英文语言包
    /// </summary>
    /// <returns>The english language.</returns>
    /// <param name="language">Language.</param>
    private static string GetEnglishLanguage(Languages language) {
        // Mirrors the Chinese table key for key. A new Languages member needs a case in both
        // tables, or this table shows its enum name.
        switch (language) {
            case Languages.startGame:
                return "Start Game";
            case Languages.unlimiteGame:
                return "Unlimite";
            case Languages.gamePuash:
                return "Game Puash";
            case Languages.gameOver:
                return "Game Over";
            case Languages.Level:
                return "Level";
            case Languages.SelectLevel:
                return "Select Level";
            case Languages.Best:
                return "Best";
            case Languages.BestScore:
                return "Highest";
            case Languages.LastScore:
                return "Last";
            case Languages.Price:
                return "Price";
            case Languages.Amount:
                return "Amount";
            case Languages.Purchase:
                return "Buy";
            case Languages.Score:
                return "Score";
            case Languages.store_GameStore:
                return "Games Store";
            case Languages.store_GoldLack:
                return "Sorry! \nYour gold coins have been used out and you can earn them through new game!";
            case Languages.store_BuySuccess:
                return "Congratulations! \nYou have bought them successfully and can use them in the game!";
            case Languages.level_lock:
                return "I am sorry. You have no access to this level yet.";
            case Languages.game_NotPass:
                return "You can not pass through this position.";
            case Languages.game_PropsLack:
                return "The props is not enough! Please go to shop to buy them.";
            case Languages.game_CarLock:
                return "I am sorry. You have no access to this car yet.";
            case Languages.ohWell:
                return "Well!";
            case Languages.great:
                return "Great!";
            case Languages.perfect:
                return "Perfect";
            case Languages.newRecord:
                return "New Record";
        }
        // Same fallback as the Chinese table, so missing text shows as the identifier instead of
        // an empty string or an exception.
        return language.ToString();
    }

}
