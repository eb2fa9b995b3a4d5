/*
 * Holds shared static values: resource paths, a saved-preference key, a game-start flag and two
 * timing values. Being static, they are shared by every script and keep their values across scene
 * loads.
 */
using UnityEngine;

public class Literals:MonoBehaviour {

    public static string EnemyBotsAddress = "Prefabs/grimEnemy";
    public static string FatEnemyBotsAddress = "Prefabs/FatEnemy";
    public static string NotEnemyBotsAddress = "Prefabs/GoodGuys";
    public static string LeaderBoardTabAddress = "Prefabs/LeaderBoardTab";

    public static string PlayerPrefLoggedIn = "PPLoggedIn";

    public static bool startGame = false;

    public static float EnemyDeactivateTime = 1.5f;
    public static float TimeForGemsOnScren = 4f;
}
