/*
 * Drives the pause, game-over and level-complete dialogs and the ad scripts by pressing keys and
 * clicking the centres of their GUI rects. It then checks the log, Time.timeScale,
 * AudioListener.volume and the PlayerPrefs flags GameOver, Pause and LevelClear. The ad tests
 * raise those same flags, expecting adscript to turn each into one ad and clear it. Statics such
 * as DamageManager1.isGameOver, GamePlay.isPause and enemylength1.pass carry state between
 * objects.
 */
using System.Linq;
using AdmobAssets.AdmobTapIS2B;
using UnityEngine;
using Xunit;

// The pause, game-over and level-complete dialogs and the ads they lead to.
public class MenuTests : Scene {
	/// <summary>
	/// Each dialog gets an AudioSource and sound switched on through "SoundOn", so clicks can play
	/// their sound.
	/// </summary>
	static T Dialog<T>() where T : MonoBehaviour, new() {
		T dialog = Add<T>("Dialog");
		dialog.gameObject.AddComponent<AudioSource>();
		PlayerPrefs.SetString("SoundOn", "True");
		return dialog;
	}

	static GameObject PlayerCar() {
		return Make("PlayerCar", tag: "Player");
	}

	// GamePlay as the level holds it, pausing the player's car.
	static void Play() {
		GamePlay play = Dialog<GamePlay>();
		play.carScript = PlayerCar();
		play.guiSkin = Skin();
		play.Paused = new Texture { name = "PausedTex" };
	}

	static bool CarActive() {
		// The car counts as active when a Player-tagged object is found; deactivating it is
		// expected to hide it from this search.
		return GameObject.FindWithTag("Player") != null;
	}

	[Fact]
	public void GameOverScriptStopsTheGameAndItsButtonsLeaveOrRestart() {
		GameOverScript over = Dialog<GameOverScript>();
		over.carScript = PlayerCar();
		over.guiSkin = Skin();
		over.GameOver = new Texture { name = "GameOverTex" };
		over.buttonClick = new AudioClip { name = "click" };
		Engine.Step(Frame);
		// After 1.4 s the car is off, the dialog drawn and GameOver set while time still runs.
		// Once the flag is cleared, as adscript does after an ad, time stops within 0.2 s.
		DamageManager1.isGameOver = true;
		Run(1.4f);
		Assert.False(CarActive());
		Assert.True(Logged("DrawTexture GameOverTex"));
		Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
		Assert.Equal(1, Time.timeScale);
		PlayerPrefs.SetInt("GameOver", 0);
		Run(0.2f);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
		// The upper button loads level 0 with the click sound. The lower one reloads the current
		// level 2 and restores time and the car.
		Click(new Rect(SW * 0.33f, SH * 0.35f, SW * 0.32f, SH * 0.1f));
		Assert.True(Logged("LoadLevel 0"));
		Assert.True(Logged("PlayOneShot click"));
		Application.loadedLevel = 2;
		Click(new Rect(SW * 0.33f, SH * 0.55f, SW * 0.32f, SH * 0.1f));
		Assert.True(Logged("LoadLevel 2"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(CarActive());
	}

	[Fact]
	public void GamePlayPausesOnEscapeAndResumes() {
		Play();
		Engine.Step(Frame);
		// Escape pauses: time 0, car off, Pause flag 1, sound muted, texture drawn. The button at
		// 0.3 of the height undoes all of it.
		Press(KeyCode.Escape);
		Assert.True(GamePlay.isPause);
		Assert.Equal(0, Time.timeScale);
		Assert.False(CarActive());
		Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Logged("DrawTexture PausedTex"));
		Click(new Rect(SW * 0.33f, SH * 0.3f, SW * 0.32f, SH * 0.1f));
		Assert.False(GamePlay.isPause);
		Assert.Equal(1, Time.timeScale);
		Assert.True(CarActive());
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void GamePlayPauseButtonAndTheDialogsRestartAndMainMenu() {
		Play();
		Engine.Step(Frame);
		// The square pause button; restart then reloads the current level 4 and reactivates the
		// car, and the button below loads level 0.
		Click(new Rect(SW * 0.06f, SH * 0.37f, SH * 0.108f, SH * 0.108f));
		Assert.True(GamePlay.isPause);
		Assert.False(CarActive());
		Application.loadedLevel = 4;
		Click(new Rect(SW * 0.33f, SH * 0.44f, SW * 0.32f, SH * 0.1f));
		Assert.True(Logged("LoadLevel 4"));
		Assert.True(CarActive());
		Click(new Rect(SW * 0.33f, SH * 0.58f, SW * 0.32f, SH * 0.1f));
		Assert.True(Logged("LoadLevel 0"));
	}

	[Fact]
	public void MainscriptPausesAndItsLevelCompleteDialogLoadsTheNextLevel() {
		mainscript main = Dialog<mainscript>();
		main.guiSkin = Skin();
		main.LeveLCompleteTex = new Texture { name = "ClearTex" };
		Engine.Step(Frame);
		Press(KeyCode.Escape);
		Assert.True(main.isPause);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
		Assert.Equal(0, AudioListener.volume);
		// Unpaused by hand; pass then raises the level-complete dialog and LevelClear.
		main.isPause = false;
		enemylength1.pass = true;
		Engine.Step(Frame);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelClear"));
		Assert.True(Logged("DrawTexture ClearTex"));
		Application.loadedLevel = 2;
		Click(new Rect(SW * 0.33f, SH * 0.63f, SW * 0.32f, SH * 0.1f));
		// Cleared before the checks so the static can't carry into other tests if one fails. With
		// loadedLevel 2, next loads level 3.
		enemylength1.pass = false;
		Assert.True(Logged("LoadLevel 3"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TestButtonsCallTheAdScripts() {
		Unity_Add unity = Add<Unity_Add>("Ads");
		unity.unityAdId = "1234567";
		Test test = unity.gameObject.AddComponent<Test>();
		test.un = unity;
		test.inter = unity.gameObject.AddComponent<AdmobVNTIS_Interstitial>();
		test.ban = unity.gameObject.AddComponent<AdmobVNTIS>();
		Engine.Step(Frame);
		// Three buttons, 150 wide, at x 100, 400 and 700: the Unity ad, the interstitial and
		// hiding the banner.
		Click(new Rect(100, 10, 150, 150));
		Assert.True(Logged("Add displayed"));
		Click(new Rect(400, 10, 150, 150));
		Assert.True(Logged("showInterstitial"));
		Click(new Rect(700, 10, 150, 150));
		Assert.True(Logged("hideBanner"));
	}

	[Fact]
	public void UnityAddShowsAnAdOnlyOnceInitializedWithAnId() {
		Unity_Add unity = Add<Unity_Add>("Ads");
		unity.unityAdId = "1234567";
		Engine.Step(Frame);
		unity.ShowUnityAdd();
		Assert.True(Logged("Advertisement.Show"));
		Assert.True(Logged("Add displayed"));
		Engine.Reset();
		unity = Add<Unity_Add>("Ads");
		// With an empty id, no ad shows and nothing at all is logged.
		unity.unityAdId = "";
		Engine.Step(Frame);
		unity.ShowUnityAdd();
		Assert.Empty(Engine.log);
	}

	static adscript Ads() {
		adscript ads = Add<adscript>("Ads");
		ads.un = ads.gameObject.AddComponent<Unity_Add>();
		ads.un.unityAdId = "1234567";
		ads.x = ads.gameObject.AddComponent<AdmobVNTIS_Interstitial>();
		return ads;
	}

	static int Count(string text) {
		return Engine.log.Count(line => line.Contains(text));
	}

	[Fact]
	public void AdscriptShowsOneInterstitialForAPause() {
		Ads();
		Play();
		Engine.Step(Frame);
		Press(KeyCode.Escape);
		// One pause yields exactly one interstitial over 0.5 s.
		Run(0.5f);
		Assert.Equal(1, Count("showInterstitial"));
	}

	[Fact]
	public void AdscriptClearsTheFlagsAtStartAndAfterEachAd() {
		Ads();
		PlayerPrefs.SetInt("GameOver", 1);
		PlayerPrefs.SetInt("Pause", 1);
		PlayerPrefs.SetInt("LevelClear", 1);
		// Flags raised before the first frame are cleared at start, so no ad is shown.
		Run(0.1f);
		Assert.Empty(Engine.log);
		PlayerPrefs.SetInt("GameOver", 1);
		// GameOver leads to the Unity ad and LevelClear to an interstitial, each clearing its
		// flag.
		Run(0.1f);
		Assert.Equal(1, Count("Advertisement.Show"));
		Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
		PlayerPrefs.SetInt("LevelClear", 1);
		Run(0.1f);
		Assert.Equal(1, Count("showInterstitial"));
		Assert.Equal(0, PlayerPrefs.GetInt("LevelClear"));
	}
}
