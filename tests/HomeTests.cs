/*
 * Plays the home screen, level select and in-level menus as a player would, through the Play and
 * Engine helpers: each test boots the game or a small level built inline, clicks objects by name,
 * waits simulated time, then checks what is shown, loaded, saved or played. Ward supplies a
 * two-view level so the menus can be tried over a real room. Boot with SaveFolder starts again on
 * the previous run's save file, which the restore and refused-save tests rely on. Each test ends
 * with Play.NoErrors.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Soomla.Store;
using UnityEngine;
using UnityStandIn;
using Xunit;

/// <summary>The home screen's jobs, level select, and the settings and hints a level shows.</summary>
public class HomeTests
{
	/// <summary>
	/// A property rather than a field, so after a second Boot it reads the controller of the new
	/// run.
	/// </summary>
	static GameController GC { get { return GameController.controller; } }

	/// <summary>Level 1 (or the one given) with a room whose door opens a zoom view that plays a sound; Back returns.</summary>
	static void Ward(string scene = "Scene_01", int level = 1)
	{
		// Door on Room opens Zoom and Back returns to Room; Scene3Camera learns that Room is the
		// starting view, and Zoom's AudioSource is the one the sound test counts.
		Play.Level(scene, level, (cam, all) =>
		{
			GameObject room = Play.Obj("Room", all, 0, 0);
			GameObject zoom = Play.Obj("Zoom", all, 0, 0, typeof(AudioSource));
			Play.Go("Door", room, -3, -1, "Zoom");
			Play.Go("Back", zoom, -3, -2, "Room");
			Scene3Camera reg = cam.GetComponent<Scene3Camera>();
			reg.parentSceneName = "Room";
			reg.names = new[] { "Room", "Zoom" };
		}, typeof(Scene3Camera));
	}

	[Fact]
	public void G2_first_run_shows_the_intro_and_its_language_rules_the_texts()
	{
		Play.Boot();
		Assert.True(Play.Shown("IntroSettingLang"));
		Assert.False(Play.Shown("HPETitle"));
		// Picking a flag only moves the glow; the language takes effect at IntroLanguageYesBtn,
		// after which the intro text and the replay prompt both read in Russian.
		Play.Click("Language2");
		Assert.Equal(Play.Find("Language2").transform.position, Play.Find("FlagGlow").transform.position);
		Play.Click("IntroLanguageYesBtn");
		Assert.False(Play.Shown("IntroSettingLang"));
		Assert.StartsWith("Вы заключенного", Play.Text("IntroText"));
		Assert.Equal("Russian", GC.currentlanguage);
		Assert.Same(LanguageScript.LangScript.RussionLanguage, GC.LanguageColumn);
		Assert.StartsWith("Вы хотите", Play.Text("ReplayCamvasText"));
		Play.NoErrors();
	}

	[Fact]
	public void G3_level_select_enters_only_up_to_the_next_level_and_settings_show_in_it()
	{
		Play.Boot();
		Play.Click("IntroLanguageYesBtn");
		Play.Click("PlayBtn");
		Assert.Equal("LevelScene", Application.loadedLevelName);
		// Settings stay hidden on the level select, and Level2 is refused while level 1 is the
		// next to play.
		Assert.False(Play.Shown("SettingBtn"));
		Play.Click("Level2");
		Assert.Equal("LevelScene", Application.loadedLevelName);
		Play.Click("Level1");
		Assert.Equal("Scene_01", Application.loadedLevelName);
		Assert.Equal(1, GC.getCurrentLevel());
		Assert.True(Play.Shown("SettingBtn") && Play.Shown("HelpBtn"));
		Assert.False(Play.Shown("CaveWay"));
		Play.NoErrors();
	}

	[Fact]
	public void G3_progress_only_moves_forward_and_a_replay_keeps_it()
	{
		Play.Boot();
		GC.setCurrentLevel(5); // as NextLevel does on leaving level 4
		// The completed level is one below the current one: 5 gives Level4.
		Assert.Equal("Level4", GC.getcompletedLevel());
		Play.Click("IntroLanguageYesBtn");
		Play.Click("PlayBtn");
		// Level6 lies past the next level, 5, so the click is refused; Level2, already done, opens
		// and leaves progress at Level4.
		Play.Click("Level6");
		Assert.Equal("LevelScene", Application.loadedLevelName);
		Play.Click("Level2");
		Assert.Equal("Scene_02", Application.loadedLevelName);
		Assert.Equal("Level4", GC.getcompletedLevel());
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel")); // ProgressLevel loads the one after: Scene_02
		Play.NoErrors();
	}

	[Fact]
	public void Level_14_exit_asks_for_Scene_15_which_shows_the_updates_panel_instead()
	{
		Play.Level("Scene_14", 14, (cam, all) => Play.Spot("Exit", all, 0, 0, typeof(NextLevel)));
		Play.Click("Exit");
		Assert.Equal("Scene_14", Application.loadedLevelName);
		Assert.True(GC.updatesSet && Play.Shown("Updates"));
		// Leaving level 14 still records Level14 as done, though no scene loads.
		Assert.Equal("Level14", GC.getcompletedLevel());
		Play.NoErrors();
	}

	[Fact]
	public void G10_settings_menu_opens_silences_mutes_changes_language_and_goes_home()
	{
		Ward();
		Engine.Click(Play.Find("SettingBtn"));
		Play.Wait(0.2f);
		Assert.True(Play.Shown("SettingMusic"));
		Assert.Equal(Vector3.zero, Play.Find("SettingMusic").transform.localPosition); // its move starts at 0.4 s
		Play.Wait(1f);
		// -4 is SettingMusic's built slot, -0.8 × 5: after 1.2 s in all, the menu has slid out to
		// where Scenes placed it.
		Assert.Equal(new Vector3(0, -4f), Play.Find("SettingMusic").transform.localPosition);
		// One click on SettingSound stops the zoom's sound, so opening Zoom plays nothing; a
		// second click lets it play once.
		Play.Click("SettingSound");
		Assert.True(GC.getSoundOn());
		Play.Click("Door");
		Assert.True(Play.Shown("Zoom"));
		Assert.Equal(0, Play.Get<AudioSource>("Zoom").playCount);
		Play.Click("SettingSound");
		Play.Click("Back");
		Play.Click("Door");
		Assert.Equal(1, Play.Get<AudioSource>("Zoom").playCount);
		Play.Click("SettingMusic");
		Assert.True(Play.Get<AudioSource>("SettingBtn").mute);
		Play.Click("SettingLanguage");
		Play.Click("Language5");
		Play.Click("LanguageYesBtn");
		Assert.Equal("German", GC.currentlanguage);
		Assert.Same(LanguageScript.LangScript.GermanLanguage, GC.LanguageColumn);
		Assert.StartsWith("Wollen", Play.Text("ReplayCamvasText"));
		Assert.False(Play.Shown("SettingHome")); // the choice closed the menu
		Play.Click("SettingBtn");
		Play.Click("SettingLanguage");
		Play.Click("Language2");
		// LanguageNoBtn drops the unconfirmed Language2 pick, so the replay prompt stays German.
		Play.Click("LanguageNoBtn");
		Play.Click("SettingBtn");
		Play.Click("SettingReplay");
		Assert.StartsWith("Wollen", Play.Text("ReplayCamvasText")); // not the flag left unconfirmed
		Play.Click("NoBtn");
		Play.Click("SettingHome");
		Assert.Equal("LevelScene", Application.loadedLevelName);
		Assert.False(Play.Shown("SettingBtn"));
		Play.NoErrors();
	}

	[Fact]
	public void G11_hint_shows_the_current_level_step_moved_on_by_setHintVr_in_the_chosen_language()
	{
		Ward();
		Play.Click("HelpBtn");
		Assert.True(Play.Shown("HintAll"));
		Play.Click("HintButton");
		Assert.Equal("Find battery", Play.Text("HelpText"));
		GC.setHintVr(3); // as TvZoom does once the TV shows the code
		// Moving the step clears the shown hint until HintButton is clicked again; that step then
		// reads in the current language, French and then Japanese.
		Assert.Equal("", Play.Text("HelpText"));
		GC.changeLanguage(4); // French, as the intro's choice
		Play.Click("HintButton");
		Assert.Equal("Obtenir la clé", Play.Text("HelpText"));
		GC.changeLanguage(1);
		GC.setHintVr(3);
		Play.Click("HintButton");
		Assert.Equal("キーの取得", Play.Text("HelpText"));
		Play.Click("CloseBtn");
		Assert.False(Play.Shown("HintAll"));
		Play.NoErrors();
	}

	[Fact]
	public void G11_hints_of_levels_13_and_14_show_in_each_language()
	{
		Ward("Scene_14", 14);
		Play.Click("HelpBtn");
		// Languages 2, 1 and 7 are Russian, Japanese and Spanish; step 0 of level 14 is read in
		// each.
		string[] hints = new[] { 2, 1, 7 }.Select(language =>
		{
			GC.changeLanguage(language);
			GC.setHintVr(0);
			Play.Click("HintButton");
			return Play.Text("HelpText");
		}).ToArray();
		Assert.Equal(new[] { "Переместить его", "彼を移動します", "Le Mover" }, hints);
		Play.NoErrors();
	}

	[Fact]
	public void G12_games_panel_opens_on_Escape_saves_pages_links_continues_and_quits()
	{
		Play.Boot();
		Play.Click("IntroLanguageYesBtn"); // the intro's flags lie over the icons
		string save = Path.Combine(Play.SaveFolder, "inventory.dat");
		File.Delete(save);
		Engine.PressKey(KeyCode.Escape);
		// The panel opens after a delay, waited out with 2.1 s, by which time the save file must
		// have been written.
		Play.Wait(2.1f);
		Assert.True(Play.Shown("GamesPanel") && File.Exists(save));
		// Two clicks and a drag that moved 0.2 each open one game's store page, checked in order.
		Engine.Click(Play.Find("GymEscape1"));
		Play.Click("HouseOnTree");
		Engine.Drag(Play.Find("Bank"), Play.Find("Bank").transform.position + new Vector3(0.2f, 0)); // a tap that slid a little
		Assert.Equal(new[] { "market://details?id=com.galsavel.EscapeGameGymEscape&hl=en",
			"market://details?id=com.galsavel.EscapeGameHouseonTreeAdventureFree&hl=en",
			"market://details?id=com.galsavel.EscapeGameBankEscape&hl=en" }, Application.openedURLs);
		Engine.Drag(Play.Find("AdsIcons"), new Vector3(-7, 0.5f));
		Play.Wait(2.1f);
		// Released at x -7, the strip settles at -8.9, compared to three decimal places.
		Assert.Equal(-8.9f, Play.Find("AdsIcons").transform.position.x, 3);
		Play.Click("ContinueBtn");
		Assert.False(Play.Shown("GamesPanel"));
		// Menu reopens the panel, as Escape did, so QuitBtn can be clicked.
		Engine.PressKey(KeyCode.Menu);
		Play.Click("QuitBtn");
		Assert.True(Application.quitRequested);
		Play.NoErrors();
	}

	[Fact]
	public void G13_walkthrough_store_answers_unpaid_and_only_a_marked_payment_adds()
	{
		Play.Boot();
		for (int p = 0; p < 4; p++) GC.runPurchaseFlow(p);
		// Purchase flows 0 to 3 without a completed market purchase leave the walkthrough count at
		// 0.
		Assert.Equal(0, GC.getWtVr());
		SoomlaStore.CompleteMarketPurchaseForTest("walk_through_10");
		Assert.Equal(12, GC.getWtVr());
		GC.runPurchaseFlow(3); // a walkthrough, paid with one of them
		Assert.Equal(11, GC.getWtVr());
		Play.NoErrors();
	}

	[Fact]
	public void G14_a_second_start_restores_progress_and_language()
	{
		Play.Boot();
		// Language6 is Italian and setCurrentLevel(4) marks Level3 done; both must come back after
		// the second boot, with no intro.
		Play.Click("Language6");
		Play.Click("IntroLanguageYesBtn");
		GC.setCurrentLevel(4);
		Play.Boot(Play.SaveFolder);
		Assert.False(Play.Shown("IntroScene"));
		Assert.Equal("Level3", GC.getcompletedLevel());
		Assert.Equal("Italian", GC.currentlanguage);
		Assert.Same(LanguageScript.LangScript.ItalianLanguage, GC.LanguageColumn);
		Play.NoErrors();
	}

	/// <summary>
	/// A serializable type that is not the game's save type, with a field named like the saved
	/// progress and a later level; loading it must not change progress.
	/// </summary>
	[Serializable]
	public class Forged { public string completedLevel = "Level13"; }

	[Fact]
	public void G14_a_save_file_holding_another_type_or_cut_short_is_refused_and_the_defaults_kept()
	{
		Play.Boot();
		string save = Path.Combine(Play.SaveFolder, "inventory.dat");
		using (FileStream f = File.Create(save)) new BinaryFormatter().Serialize(f, new Forged());
		Play.Boot(Play.SaveFolder);
		Play.NoErrors();
		Assert.Equal("Level0", GC.getcompletedLevel());
		// The language column keeps its default 49 entries after the refused load.
		Assert.Equal(49, GC.LanguageColumn.Count);
		GC.setCurrentLevel(4);
		// The save is cut to its first 100 bytes; the reload must still give Level0 rather than
		// the Level3 just saved.
		File.WriteAllBytes(save, File.ReadAllBytes(save)[..100]);
		Play.Boot(Play.SaveFolder);
		Play.NoErrors();
		Assert.Equal("Level0", GC.getcompletedLevel());
	}
}
