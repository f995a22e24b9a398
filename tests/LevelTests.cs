/*
 * Plays levels through the host's commands and checks the printed screens and the fields of the
 * game's scripts. Each test advances a level with wait commands of 60 frames a second, or with
 * calls such as "playercontrols.OnTriggerEnter2D boss(Clone)". It then matches the lines
 * Host.Screen prints, such as lives: "x4". Waits count real seconds of frames, so at a time scale
 * other than 1 the game clock runs faster or stops. Spawned objects are found by their (Clone)
 * names.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void LevelStartsWithItsBackgroundFiveLivesAndACountingScore ()
	{
		string screen = Level ();
		// The bg and tree lines rely on Screen grouping objects by name in scene order, which puts
		// bg1 right before the trees.
		Assert.Contains ("bg1: [bg1]\ntree x15: [tree]", screen);
		Assert.Contains ("gold: \"0\"\nlives: \"x5\"", screen);
		float score = Get<TextManager> ("TextManager").score;
		Run ("wait 1");
		// 60 frames of 1/60 s at timeScale 1 move Time.time by 1. The score must grow by 20,
		// compared after rounding to one decimal.
		Assert.Equal (20, Get<TextManager> ("TextManager").score - score, 1);
	}

	[Fact]
	public void LevelsCycleBackgroundsAndSpawnFasterAboveFive ()
	{
		// Level 2 shows bg2 with five trees, and these are the last five of the 21, indices 16 to
		// 20.
		Assert.Contains ("bg2: [bg2]\ntree x5: [tree]", Level (2));
		Assert.True (Get<spwan> ("spwanmaps")._tree.Skip (16).All (t => t.activeSelf));
		Assert.Contains ("bg3: [bg3]\ntree x15: [tree]", Level (6));
		// From level 6 on, the enemy spawner's delay lies between 1 and 1.5 inclusive.
		Assert.InRange (Get<spwanboss> ("spwanboss").delay, 1, 1.5f);
	}

	[Fact]
	public void GroundScrollsAndLeavingCheckPlacesTheNextPiece ()
	{
		Level ();
		GameObject ground = GameObject.Find ("map"), standing = GameObject.Find ("ckeckboss");
		float x = ground.transform.position.x;
		Run ("wait 1");
		// The ground is expected to move 8 units left per second.
		Assert.Equal (x - 8, ground.transform.position.x, 1);
		// Repeats the exit from check until a Coins object shows, however many pieces that takes.
		while (!Shown ("Coins"))
			Run ("map.OnTriggerExit2D check");
		// Instantiate appends each copy to the end of Engine.objects, so Last picks the newest
		// piece and the newest coin group.
		GameObject piece = Engine.objects.Last (g => g.name.StartsWith ("map"));
		GameObject coins = Engine.objects.Last (g => g.name.StartsWith ("coins"));
		Assert.Equal ("map0(Clone)", piece.name);
		// Precision 0 rounds to whole numbers, so the coins must start at about x 27.
		Assert.Equal (27, coins.transform.position.x, 0);
		Run ("wait 1");
		// After a second the coins have moved along with the piece and share its x.
		Assert.Equal (piece.transform.position.x, coins.transform.position.x, 1);
		// The three contacts with checkdestroy must remove or deactivate the ground, the coins and
		// ckeckboss.
		Run ("map.OnTriggerExit2D checkdestroy", coins.name + ".OnTriggerEnter2D checkdestroy", "ckeckboss.OnTriggerEnter2D checkdestroy");
		Assert.False (ground.activeInHierarchy || coins.activeInHierarchy || standing.activeInHierarchy);
	}

	[Fact]
	public void SpawnersBringCloudsItemsAndEnemiesOnTime ()
	{
		Level ();
		// Times add up: a cloud by 2.2 s, an item by 4.2 s, the first enemy absent at 9.7 s and
		// present at 11.1 s, boss3 absent at 19.7 s and present at 21.1 s.
		Assert.Contains ("cloud", Run ("wait 2.2"));
		Assert.Contains ("item", Run ("wait 2"));
		Assert.DoesNotContain ("boss(Clone)", Run ("wait 5.5"));
		Assert.Contains ("boss(Clone)", Run ("wait 1.4"));
		Assert.DoesNotContain ("boss3(Clone)", Run ("wait 8.6"));
		Assert.Contains ("boss3(Clone)", Run ("wait 1.4"));
	}

	[Fact]
	public void MoversGoTheirWayAndLeaveWhereTheySay ()
	{
		Level ();
		Run ("wait 11.5");
		GameObject[] movers = {
			Engine.objects.First (g => g.name.StartsWith ("cloud")),
			Engine.objects.First (g => g.name.StartsWith ("item")),
			GameObject.Find ("boss(Clone)"),
			GameObject.Find ("ckeckboss")
		};
		float[] x = movers.Select (g => g.transform.position.x).ToArray ();
		// Expected change of x over one second: cloud +2, item -6, enemy -12, ckeckboss -8.
		float[] speeds = { 2, -6, -12, -8 };
		Run ("wait 1");
		for (int i = 0; i < movers.Length; i++)
			Assert.Equal (x [i] + speeds [i], movers [i].transform.position.x, 1);
		// Assigning position leaves hasChanged as it was. Within 5 s, both ckeckboss and the cloud
		// must be gone.
		movers [3].transform.position = new Vector3 (0, -1.9f);
		Run ("wait 5");
		Assert.False (movers [0].activeInHierarchy || movers [3].activeInHierarchy);
	}

	[Fact]
	public void PlayerJumpsTwiceUntilItLands ()
	{
		Level ();
		Rigidbody2D body = Get<Rigidbody2D> ("playercontrols");
		Animator animator = Get<Animator> ("playercontrols");
		Run ("playercontrols.ClickJumpDown");
		// The first press sets jump and the second sets jump2.
		Assert.True (animator.GetBool ("jump") && !animator.GetBool ("jump2"));
		Run ("playercontrols.ClickJumpDown");
		Assert.True (animator.GetBool ("jump2"));
		// With velocity set to zero, a third press in the air must leave it at 0.
		body.velocity = new Vector2 ();
		Run ("playercontrols.ClickJumpDown");
		Assert.Equal (0, body.velocity.y);
		// Landing on the ground returns the hero to running. After that, two presses work again,
		// and the jump gives the velocity of 10 set in Host.
		Run ("playercontrols.OnCollisionEnter2D map");
		Assert.True (animator.GetBool ("running") && !animator.GetBool ("jump"));
		Run ("playercontrols.ClickJumpDown", "playercontrols.ClickJumpDown");
		Assert.True (animator.GetBool ("jump2"));
		Assert.Equal (10, body.velocity.y);
	}

	[Fact]
	public void AttackShowsAHitThatGuardsAndAComboRightAfterAJump ()
	{
		Level ();
		WaitFor ("boss(Clone)");
		// An attack shows killthuong, and an enemy touched during the attack costs no life.
		string screen = Run ("playercontrols.clickdownattack", "playercontrols.OnTriggerEnter2D boss(Clone)");
		Assert.Contains ("killthuong: [killthuong]", screen);
		Assert.Contains ("lives: \"x5\"", screen);
		Assert.DoesNotContain ("killthuong", Run ("playercontrols.clickupattack"));
		Animator animator = Get<Animator> ("playercontrols");
		Run ("playercontrols.ClickJumpDown", "playercontrols.clickdownattack");
		// An attack right after a jump is a combo and shows no killthuong.
		Assert.True (animator.GetBool ("combox"));
		Assert.False (Shown ("killthuong"));
		// 0.4 s later, the same press is a plain hit again.
		Run ("playercontrols.clickupattack", "wait 0.4", "playercontrols.clickdownattack");
		Assert.False (animator.GetBool ("combox"));
		Assert.True (Shown ("killthuong"));
	}

	[Fact]
	public void WeaponItemFiresProjectilesForTenSeconds ()
	{
		Endless ();
		WaitFor ("itemkiem(Clone)");
		WaitFor ("boss(Clone)");
		// With the weapon item, an attack fires a killkiem copy instead of a hit.
		string screen = Run ("playercontrols.OnTriggerEnter2D itemkiem(Clone)", "playercontrols.clickdownattack");
		Assert.Contains ("killkiem(Clone): [killkiem] at", screen);
		Assert.DoesNotContain ("killrong(Clone)", screen);
		Assert.DoesNotContain ("killthuong", screen);
		GameObject boss = GameObject.Find ("boss(Clone)");
		// The projectile removes the enemy it hits, leaves an explosion and removes itself.
		screen = Run ("killkiem(Clone).OnTriggerEnter2D boss(Clone)");
		Assert.False (boss.activeInHierarchy);
		Assert.Contains ("explosion(Clone)", screen);
		Assert.DoesNotContain ("killkiem(Clone)", screen);
		// A new projectile is gone after half a second.
		Run ("playercontrols.clickupattack", "playercontrols.clickdownattack", "wait 0.5");
		Assert.False (Shown ("killkiem(Clone)"));
		// After 10 s the weapon is over, and an attack is a plain hit again.
		screen = Run ("playercontrols.clickupattack", "wait 10", "playercontrols.clickdownattack");
		Assert.Contains ("killthuong", screen);
		Assert.DoesNotContain ("killkiem(Clone)", screen);
	}

	[Fact]
	public void CoinsAddGoldAndPowerAndTheFiftiethStartsTheBoost ()
	{
		Level ();
		WaitFor ("boss(Clone)");
		string screen = Coin ();
		Assert.Contains ("effcoins(Clone)", screen);
		// The coin effect lasts less than 0.4 s.
		Assert.DoesNotContain ("effcoins(Clone)", Run ("wait 0.4"));
		for (int i = 1; i < 49; i++)
			screen = Coin ();
		Assert.Contains ("gold: \"49\"", screen);
		// 49 coins give 49 gold and a power fill of 0.98, that is 49 × 0.02.
		Assert.Contains ("[power 0.98]", screen);
		Assert.DoesNotContain ("checkpower", screen);
		screen = Coin ();
		// The fiftieth coin empties power and raises timeScale to 1.5.
		Assert.StartsWith ("== ingame (time x1.5)", screen);
		Assert.Contains ("[power 0.00]", screen);
		// During the boost, touching an enemy costs no life.
		Assert.Contains ("lives: \"x5\"", Run ("playercontrols.OnTriggerEnter2D boss(Clone)"));
		// At time x1.5, 6.6 s of frames is 9.9 s of Time.time. The boost must end within the next
		// 0.1 s, near 10.05.
		Assert.Contains ("checkpower", Run ("wait 6.6"));
		screen = Run ("wait 0.1");
		Assert.StartsWith ("== ingame (time x1)", screen);
		Assert.DoesNotContain ("checkpower", screen);
	}

	[Fact]
	public void LifeItemAddsUpToFiveAndTheShieldGuardsForTenSeconds ()
	{
		Endless ();
		WaitFor ("itemmang(Clone)");
		WaitFor ("boss(Clone)");
		// A life item at five lives leaves the count at five.
		Assert.Contains ("lives: \"x5\"", Run ("playercontrols.OnTriggerEnter2D itemmang(Clone)"));
		Assert.Contains ("lives: \"x4\"", Run ("playercontrols.OnTriggerEnter2D boss(Clone)"));
		WaitFor ("itemmang(Clone)");
		Assert.Contains ("lives: \"x5\"", Run ("playercontrols.OnTriggerEnter2D itemmang(Clone)"));
		WaitFor ("itembaove(Clone)");
		WaitFor ("boss(Clone)");
		string screen = Run ("wait 1.6", "playercontrols.OnTriggerEnter2D itembaove(Clone)", "playercontrols.OnTriggerEnter2D boss(Clone)");
		// The shield shows killgiap and stops the enemy's damage.
		Assert.Contains ("killgiap: [killgiap]", screen);
		Assert.Contains ("lives: \"x5\"", screen);
		GameObject boss = GameObject.Find ("boss(Clone)");
		// A shield contact destroys the enemy with an explosion, and 10 s later the shield is
		// gone.
		Assert.Contains ("explosion(Clone)", Run ("killgiap.OnTriggerEnter2D boss(Clone)"));
		Assert.False (boss.activeInHierarchy);
		Assert.DoesNotContain ("killgiap", Run ("wait 10"));
	}

	[Fact]
	public void EnemiesCostALifeAtMostOnceInTheDamagePause ()
	{
		Level ();
		WaitFor ("boss3(Clone)");
		WaitFor ("boss(Clone)");
		GameObject boss = GameObject.Find ("boss(Clone)");
		// The first contact removes the enemy, costs a life and shows panelhead.
		string screen = Run ("playercontrols.OnTriggerEnter2D boss(Clone)");
		Assert.False (boss.activeInHierarchy);
		Assert.Contains ("lives: \"x4\"", screen);
		Assert.Contains ("panelhead", screen);
		// A second contact during the pause costs nothing, and the pause ends within 1.6 s.
		Assert.Contains ("lives: \"x4\"", Run ("playercontrols.OnTriggerEnter2D boss3(Clone)"));
		Assert.DoesNotContain ("panelhead", Run ("wait 1.6"));
		// Each later contact, 1.6 s apart, costs one life, leaving 3, then 2, then 1.
		for (int lives = 3; lives > 0; lives--)
			Assert.Contains ("lives: \"x" + lives + "\"", Run ("playercontrols.OnTriggerEnter2D boss3(Clone)", "wait 1.6"));
		// The contact at one life ends the game: time stops at x0, and the enemy stays on the
		// screen.
		screen = Run ("playercontrols.OnTriggerEnter2D boss3(Clone)");
		Assert.StartsWith ("== ingame (time x0)", screen);
		Assert.Contains ("gameover: [gameover]", screen);
		Assert.Contains ("boss3(Clone)", screen);
	}

	[Fact]
	public void StompingAHeadRemovesTheEnemyAndFallingEndsTheGame ()
	{
		Level ();
		WaitFor ("headboss");
		GameObject enemy = GameObject.Find ("headboss").transform.parent.gameObject;
		// Landing on a head removes its enemy and bounces the hero up at 13.
		Run ("playercontrols.OnCollisionEnter2D headboss");
		Assert.False (enemy.activeInHierarchy);
		Assert.Equal (13, Get<Rigidbody2D> ("playercontrols").velocity.y);
		// Touching checkover is a fall, which also ends the game.
		string screen = Run ("playercontrols.OnTriggerEnter2D checkover");
		Assert.StartsWith ("== ingame (time x0)", screen);
		Assert.Contains ("gameover: [gameover]", screen);
	}

	[Fact]
	public void GameOverReplaysOrGoesHome ()
	{
		Level ();
		WaitFor ("boss(Clone)");
		// Replay restarts the level with time x1 and five lives.
		string screen = Run ("playercontrols.OnTriggerEnter2D boss(Clone)", "playercontrols.OnTriggerEnter2D checkover", "playercontrols.clickReplay");
		Assert.StartsWith ("== ingame (time x1)", screen);
		Assert.Contains ("lives: \"x5\"", screen);
		Assert.DoesNotContain ("gameover", screen);
		screen = Run ("playercontrols.OnTriggerEnter2D checkover", "playercontrols.ClickHome");
		// Home first shows the loading screen with its icon turning, and the map loads within the
		// frames of a 0.1 s wait.
		Assert.Contains ("loading: [loading]", screen);
		Assert.Contains ("loadingicon: [loadingicon] at 0,0 turned", screen);
		Assert.StartsWith ("== map (time x1)", Run ("wait 0.1"));
	}

	[Fact]
	public void PauseStopsTimeUntilResumedAndLeadsToMenuOrRestart ()
	{
		Level ();
		string screen = Run ("wait 1", "PauseControls.clickPause");
		Assert.StartsWith ("== ingame (time x0)", screen);
		Assert.Contains ("resume: [resume]", screen);
		Assert.DoesNotContain ("pause: [pause]", screen);
		float score = Get<TextManager> ("TextManager").score;
		// Paused frames still run, but Time.deltaTime is 0, so the score must match exactly.
		Run ("wait 1");
		Assert.Equal (score, Get<TextManager> ("TextManager").score);
		screen = Run ("PauseControls.clickResume");
		Assert.StartsWith ("== ingame (time x1)", screen);
		Assert.Contains ("pause: [pause]", screen);
		// Restart runs the level's builder again, so the score starts anew.
		Assert.StartsWith ("== ingame (time x1)", Run ("PauseControls.clickPause", "PauseControls.clickReStart"));
		Assert.True (Get<TextManager> ("TextManager").score < 1);
		Assert.StartsWith ("== map (time x1)", Run ("PauseControls.clickPause", "PauseControls.clickMenu"));
	}

	[Fact]
	public void TargetScoreFinishesTheLevelAndUnlocksTheNext ()
	{
		Level ();
		// At 20 points a second, the score reaches the 1000 that FileManager gives each new record
		// at 50 s: 980 after 49 s and 1020 after 51 s.
		Assert.DoesNotContain ("popupGameFinish", Run ("wait 49"));
		string screen = Run ("wait 2");
		Assert.StartsWith ("== ingame (time x0)", screen);
		Assert.Contains ("popupGameFinish", screen);
		// CapNhatLevel goes to the map, where level 2 is now animated as unlocked.
		screen = Run ("GameFinish.CapNhatLevel");
		Assert.StartsWith ("== map", screen);
		Assert.Contains ("level2: [level2] animated", screen);
		// The argument 2 reaches OnLevelCLick as an int and opens level 2 with bg2.
		Assert.Contains ("bg2: [bg2]", Run ("LevelManager.OnLevelCLick 2", "wait 0.1"));
	}
}
