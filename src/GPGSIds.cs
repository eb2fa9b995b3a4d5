/// <summary>
/// Holds string constants whose values name achievements and leaderboards. Being const, each value
/// is copied into any code that uses it when that code is compiled, so changing a value here needs
/// those users rebuilt too.
/// </summary>
public static class GPGSIds
{
	public const string achievement_devil_hunter = "ACHIEVEMENT_DEVIL_HUNTER_ID";

	public const string achievement_flick_wizard = "ACHIEVEMENT_FLICK_WIZARD_ID";

	public const string achievement_wipe_them_all = "ACHIEVEMENT_WIPE_THEM_ALL_ID";

	public const string achievement_soul_collector = "ACHIEVEMENT_SOUL_COLLECTOR_ID";

	public const string achievement_hunting_maestro = "ACHIEVEMENT_HUNTING_MAESTRO_ID";

	public const string achievement_flick_master = "ACHIEVEMENT_FLICK_MASTER_ID";

	public const string achievement_flick_them_all = "ACHIEVEMENT_FLICK_THEM_ALL_ID";

	public const string achievement_amateur = "ACHIEVEMENT_AMATEUR_ID";

	/// <summary>
	/// This and the kills constant below are the only leaderboard values; the rest are achievement
	/// values. Their order in the class has no effect.
	/// </summary>
	public const string leaderboard_endless_leaderboard = "LEADERBOARD_ENDLESS_LEADERBOARD_ID";

	public const string achievement_wizard_of_souls = "ACHIEVEMENT_WIZARD_OF_SOULS_ID";

	public const string achievement_hunt_them_all = "ACHIEVEMENT_HUNT_THEM_ALL_ID";

	public const string leaderboard_kills_leaderboard = "LEADERBOARD_KILLS_LEADERBOARD_ID";

	public const string achievement_diabolical = "ACHIEVEMENT_DIABOLICAL_ID";
}
