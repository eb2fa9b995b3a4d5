using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 1 to 5: launch, settings, mode, energy, story intro.
public class MenuTests : GameTest
{
	[Fact]
	public void LaunchLoadsGamePlayAndShowsTheMenu()
	{
		Start("Loading");
		string printed = Play("wait 0.1");
		Assert.Contains("Loaded : 0.3", printed);
		Play("wait 2");
		Assert.Equal("GamePlay", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.Equal("level : 1", Find<Text>("HandLevel").text);
		Assert.Equal("0 / 20 wisps", Find<Text>("XP").text);
		Assert.Equal("kills: 0", Find<Text>("MenuKills").text);
		Assert.Equal(1, PlayerPrefs.GetInt("PPLoggedIn"));
		Assert.Contains("OnInitialized: PASS", Printed);
		Assert.Contains("[ads] interstitial loaded", Printed);
		Assert.InRange(Object("HandEntry").transform.position.x, -6.5f, -5.5f);
	}
}
