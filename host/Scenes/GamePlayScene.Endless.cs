using System.Collections.Generic;
using UnityEngine;
using static Kit;

// Endless play (the endless manager, its lists, pools and spawn points, the punch-fill video panel), the
// game-over panel's leaderboard report, and the sign-in services' leaderboard and achievements buttons.
public static partial class GamePlayScene
{
	public static Endless_Manager EndlessManager;
	public static GameObject LeaderboardPanel;

	static partial void Endless()
	{
		BuildEndlessManager();
		BuildPunchVideoPanel();
		BuildEndlessGameOver();
		BuildLeaderboard();
	}

	static BasicEnemies Kind(BasicEnemies.EnemiesChoose who, float damage, float health, float speed)
	{
		return new BasicEnemies { EnemyChoice = who, DamageToHand = damage, AttackRate = 2, Health = health, MovementSpeed = speed };
	}

	// Basic enemies come at once and every gap, which shrinks by a step each interval down to its minimum; the
	// fireball enemy (BasicEnemies[2], the entry the random pick never takes) after its own gap; the bosses, minutes
	// after the start or the last boss's death, in list order and then at random. Nothing reads Boss_2_Enemies.
	static void BuildEndlessManager()
	{
		Endless_Manager m = EndlessManager = Entry.EndlessManager.Add<Endless_Manager>();
		m.BasicEnemies = new List<BasicEnemies> {
			Kind(BasicEnemies.EnemiesChoose.Grim, 20, 50, 4), Kind(BasicEnemies.EnemiesChoose.BigGrim, 30, 100, 3),
			Kind(BasicEnemies.EnemiesChoose.FireBall, 10, 10, 3) };
		m.Boss_1_Enemies = new List<BasicEnemies> {
			Kind(BasicEnemies.EnemiesChoose.DarkAura, 10, 50, 2), Kind(BasicEnemies.EnemiesChoose.CutThroatBitch, 10, 60, 2),
			Kind(BasicEnemies.EnemiesChoose.Death, 15, 80, 2) };
		m.Boss_2_Enemies = new List<BasicEnemies> {
			Kind(BasicEnemies.EnemiesChoose.CutThroatBitch, 15, 100, 2), Kind(BasicEnemies.EnemiesChoose.Death, 20, 120, 2) };
		m.BasicEnemy_TimeGap = 4;
		m.basictimeGap_DecInterval = 5;
		m.basictimeGap_DecFact = 1;
		m.basic_MinTimeGap = 2;
		m.Fireball_Enemy_TimeGap = 8;
		m.Fireball_basictimeGap_DecInterval = 5;
		m.Fireball_basictimeGap_DecFact = 2;
		m.Fireball_basic_MinTimeGap = 4;
		m.BossEnemy_TimeGap = 0.5f;
		m.boss_inrementFactor = 1;

		// Pools of their own, standing in the scene so their copies exist before the manager first wakes.
		GameObject root = Obj("EndlessPools").At(SpawnPoint.transform.position.x, SpawnPoint.transform.position.y);
		m.EnemyPools = new List<PoolManager>(new PoolManager[System.Enum.GetValues(typeof(BasicEnemies.EnemiesChoose)).Length]);
		void Pool(BasicEnemies.EnemiesChoose kind, GameObject prefab, int size)
		{
			PoolManager pool = Obj("Endless" + prefab.name + "_Pool", root).Add<PoolManager>();
			pool.Enemy = prefab;
			pool.Enemy_List = new List<GameObject>();
			pool.poolSize = size;
			m.EnemyPools[(int)kind] = pool;
		}
		Pool(BasicEnemies.EnemiesChoose.Grim, GrimEnemyPrefab, 6);
		Pool(BasicEnemies.EnemiesChoose.BigGrim, FatEnemyPrefab, 3);
		Pool(BasicEnemies.EnemiesChoose.FireBall, FireBallEnemyPrefab, 3);
		Pool(BasicEnemies.EnemiesChoose.DarkAura, DarkAuraBossPrefab, 1);
		Pool(BasicEnemies.EnemiesChoose.CutThroatBitch, CutThroatBossPrefab, 1);
		Pool(BasicEnemies.EnemiesChoose.Death, DeathBossPrefab, 1);

		m.basicEnemy_SpawnPt = Obj("EndlessSpawnPoint").At(SpawnPoint.transform.position.x, SpawnPoint.transform.position.y);
		m.bossEnemy_SpawnPt = Obj("EndlessBossSpawnPoint").At(SpawnPoint.transform.position.x, 4);
	}

	// At or above RageManager.StartLevel the endless start shows this panel first; cancel starts play.
	static void BuildPunchVideoPanel()
	{
		GameObject panel = Entry.watchVideoPunchFill_Panel;
		Label("PunchVideoText", panel, "watch a video to fill the punch faster?");
		Button("CancelPunchVideo", panel, Entry.Cancel_PunchVideoPanel, Sounds.Button_Sound);
	}

	// A record time goes to the leaderboard from the game-over panel.
	static void BuildEndlessGameOver()
	{
		GameOverEvents.gpgDemo_Scr = GameOverGO.Add<GPGDemo>();
		// The endless panel's own restart and home: both reset the timer and take the record mark down.
		Button("EndlessRestart", GOEndlessElements, Menu.disableGameOver, Events.ResetTempKills, GameOverEvents.TurnOff_NewHighScoreObj,
			Events.GO_EndlessRestart_Game, Sounds.Button_Sound);
		Button("EndlessHome", GOEndlessElements, Menu.disableGameOver, Events.ResetTempKills, Events.Endless_Home_ClearReset,
			Events.Home_ClearReset, Menu.GameOFF, Sounds.Button_Sound);
	}

	// The sign-in services' buttons in the menu's leaderboard panel, and the leaderboard panel with its rows.
	static void BuildLeaderboard()
	{
		LeaderboardPanel = Obj("Leaderboard", MenuCanvas, false);
		Leaderboard board = LeaderboardPanel.Add<Leaderboard>();
		for (int rank = 1; rank <= 3; rank++)
		{
			LeaderBoardTabScript row = Obj("LeaderBoardTab" + rank, LeaderboardPanel).Add<LeaderBoardTabScript>();
			row.PlayerRankText = Label("Rank", row.gameObject, "" + rank);
			row.PlayerNameText = Label("Name", row.gameObject, "-");
			row.PlayerScoreText = Label("Score", row.gameObject, "-");
		}
		Button("CloseLeaderboard", LeaderboardPanel, board.CloseLeaderboard, Sounds.Button_Sound);

		GameObject buttons = Menu.LeaderBoard.gameObject;
		Button("ShowLeaderboard", buttons, GPG.ShowLeaderBoardUI, () => LeaderboardPanel.SetActive(true), Sounds.Button_Sound);
		Button("ShowAchievements", buttons, GPG.ShowAchievementsUI, Sounds.Button_Sound);
	}
}
