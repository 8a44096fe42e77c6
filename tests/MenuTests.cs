// Tests of the menus, played through the example's "menu" and "menu_canvas" scenes.
using UnityEngine;
using UnityEngine.UI;
using UnityHost;
using Xunit;

public class MenuTests {
	/// <summary>
	/// Fetches a T component from the named child of Canvas.
	/// </summary>
	static T Screen<T>(string name) where T : class => Play.Get<T>("Canvas/" + name);

	/// <summary>From a new menu to the customize screen with the rider chosen.</summary>
	static customize_bike ToCustomize(bool heavy = true) {
		Play.Start("menu");
		// The waits let each menu transition finish before the next click.
		Play.Wait(0.5f);
		Play.Click("select_model");
		Play.Wait(0.2f);
		Play.Click(heavy ? "heavy_selected" : "harlay_selected");
		Play.Wait(0.2f);
		return Screen<customize_bike>("customize_menu");
	}

	static void Next(int times) {
		for (int i = 0; i < times; i++) {
			Play.Click("next");
			// 0.6 s lets the carousel clip finish, so each call moves one step.
			Play.Wait(0.6f);
		}
	}

	/// <summary>
	/// Null, not an exception, when the material has no main texture.
	/// </summary>
	static string Texture(GameObject o) => o.renderer.material.mainTexture?.name;

	[Fact]
	public void Menu_start_restores_saved_sound_and_a_return_from_a_level_opens_level_selection() {
		Play.Start("menu");
		// Set after the scene starts but before its first second; a saved 1 means sound off, and
		// the menu picks it up.
		PlayerPrefs.SetInt("Sound", 1);
		Play.Wait(1);
		Assert.True(Play.Active("Canvas/main_menu"));
		Assert.False(global_variable.sound);
		// Only sound was set off, so the music still plays.
		Assert.True(Play.Get<AudioSource>("Main Camera").isPlaying);

		ToCustomize();
		// Four steps through the customize carousel reach level selection.
		Next(4);
		Play.Click("play_1");
		Play.Wait(2.5f);
		Play.Key(KeyCode.Escape);
		Play.Click("move_to_menu");
		Play.Wait(0.5f);
		Assert.Equal("menu", Application.loadedLevelName);
		// Coming back from a level opens level selection instead of the main menu.
		Assert.True(Play.Active("Canvas/level_selection"));
		Assert.False(Play.Active("Canvas/main_menu"));
		var handler = Play.Get<cat_handler>("cat_handler");
		// The heavy menu bike wears bike_6 after the round trip.
		Assert.Equal("bike_6", Texture(handler.heavy_bike.transform.FindChild("Tallguy_menu").FindChild("bike_crb").gameObject));
	}

	[Fact]
	public void Sound_and_music_toggles_are_saved_and_restored_at_the_next_start() {
		Play.Start("menu");
		Play.Wait(3);
		Play.Click("at_settings_btn");
		Play.Wait(1);
		// Both toggles in one go; each stores 1, which means off.
		Play.Click("sound_func", "music_func");
		Assert.Equal(1, Play.Saved("Sound"));
		Assert.Equal(1, Play.Saved("Music"));
		Assert.False(Play.Get<AudioSource>("Main Camera").isPlaying);

		// Reloading the menu shows that the saved values come back as the off icons, sound off and
		// music silent.
		Play.Load("menu");
		Play.Wait(0.5f);
		var menu = Screen<main_menu_cat>("main_menu");
		Assert.True(menu.sound_off.activeSelf && menu.music_off.activeSelf);
		Assert.False(global_variable.sound);
		Assert.False(Play.Get<AudioSource>("Main Camera").isPlaying);
	}

	[Fact]
	public void Canvas_menu_toggles_sound_and_restores_it() {
		Play.Start("menu_canvas");
		Play.Wait(0.2f);
		Play.Click("sound_func");
		Assert.False(global_variable.sound);
		Play.Load("menu_canvas");
		Play.Wait(0.2f);
		Assert.True(Play.Active("Canvas/main_menu/settings_pile/sound_func/sound_off"));
	}

	[Fact]
	public void Settings_panels_take_turns_and_the_sound_panel_goes_back_after_6_s() {
		Play.Start("menu");
		Play.Wait(3);
		var menu = Screen<main_menu_cat>("main_menu");
		Assert.True(menu.share_more_panel.activeSelf);
		Play.Click("at_settings_btn");
		Play.Wait(1);
		Assert.True(menu.sound_music_panel.activeSelf);
		Assert.False(menu.share_more_panel.activeSelf);
		// 6.5 s after the click the sound panel is still up; by 8 s the share panel is back.
		Play.Wait(5.5f);
		Assert.True(menu.sound_music_panel.activeSelf);
		Play.Wait(1.5f);
		Assert.True(menu.share_more_panel.activeSelf);
		Assert.False(menu.sound_music_panel.activeSelf);
	}

	[Fact]
	public void Canvas_settings_opens_and_closes_the_pile_and_stops_the_gear() {
		Play.Start("menu_canvas");
		Play.Wait(0.2f);
		Play.Click("settings_func");
		var pile = Play.Find("Canvas/main_menu/settings_pile").animation;
		var gear = Play.Get<rotate_settings_btn>("Canvas/main_menu/settings_func");
		// First click plays settings_pile forward at speed 1 and disables the gear's
		// rotate_settings_btn, so its angle holds over the next half second.
		Assert.Equal(("settings_pile", 1f, false), (pile.playing, pile["settings_pile"].speed, gear.enabled));
		float angle = gear.transform.eulerAngles.z;
		Play.Wait(0.5f);
		Assert.Equal(angle, gear.transform.eulerAngles.z);
		Play.Click("settings_func");
		// Second click plays the same clip backward at -1 and lets the gear turn again.
		Assert.Equal((-1f, true), (pile["settings_pile"].speed, gear.enabled));
	}

	[Fact]
	public void Share_more_and_rate_us_send_the_store_link_to_the_share_sheet() {
		Play.Start("menu");
		Play.Wait(3);
		foreach (string button in new[] { "share", "more", "rate_us" }) {
			// Cleared before each button so the check sees only that button's share.
			SocialNetworks.last_shared = null;
			Play.Click(button);
			// Each of the three sends the same store link prefix.
			Assert.Contains("https://play.google.com/store/apps/details?id=", SocialNetworks.last_shared);
		}
	}

	[Fact]
	public void Escape_opens_the_quit_dialog_no_or_escape_goes_back_and_yes_quits() {
		Play.Start("menu");
		Play.Wait(1);
		Play.Key(KeyCode.Escape);
		Assert.True(Play.Active("Canvas/quit_menu"));
		// The quit dialog hides the menu's heavy bike; a second Escape acts as No.
		Assert.False(Play.Active("heavy_bike"));
		Play.Key(KeyCode.Escape);
		Assert.True(Play.Active("Canvas/main_menu") && Play.Active("heavy_bike"));
		QuitAnsweringNoThenYes();
	}

	[Fact]
	public void Canvas_menu_quit_dialog_opens_on_escape_and_answers_no_and_yes() {
		Play.Start("menu_canvas");
		Play.Wait(0.2f);
		QuitAnsweringNoThenYes();
	}

	/// <summary>Escape opens the quit dialog, No goes back with the bike shown, Yes quits.</summary>
	static void QuitAnsweringNoThenYes() {
		Play.Key(KeyCode.Escape);
		Assert.True(Play.Active("Canvas/quit_menu"));
		Assert.False(Play.Active("heavy_bike"));
		Play.Click("quit_no");
		Assert.True(Play.Active("Canvas/main_menu") && Play.Active("heavy_bike"));
		// The dialog is opened again before Yes, which sets the host's quit flag.
		Play.Key(KeyCode.Escape);
		Play.Click("quit_yes");
		Assert.True(Host.quit);
	}

	[Fact]
	public void Rider_selection_remembers_the_rider_and_whether_it_changed() {
		Play.Start("menu");
		Play.Wait(0.5f);
		Play.Click("select_model");
		Play.Wait(0.1f);
		Assert.True(Play.Active("heavy_bike") && Play.Active("harlay_bike"));
		Play.Click("harlay_selected");
		Assert.False(global_variable.player);
		// The first pick of harlay counts as no change; switching to heavy sets both flags.
		Assert.False(global_variable.is_player_selection_change);
		Assert.True(Play.Active("Canvas/customize_menu"));
		Play.Wait(0.1f);
		// Escape from customize leads back to the rider selection.
		Play.Key(KeyCode.Escape);
		Play.Click("heavy_selected");
		Assert.True(global_variable.player);
		Assert.True(global_variable.is_player_selection_change);
		Play.Wait(0.1f);
		Play.Key(KeyCode.Escape);
		Play.Click("back_to_main_menu");
		Assert.True(Play.Active("Canvas/main_menu") && Play.Active("heavy_bike"));
		Assert.False(Play.Active("harlay_bike"));
	}

	[Fact]
	public void Canvas_rider_selection_picks_the_rider_and_goes_back() {
		Play.Start("menu_canvas");
		Play.Wait(0.2f);
		Play.Click("select_model");
		// The canvas menu's selection shows the harlay bike with its bike_rotate turning it.
		Assert.True(Play.Active("harlay_bike") && Play.Get<bike_rotate>("harlay_bike").enabled);
		Play.Click("back_to_main_menu");
		Assert.True(Play.Active("Canvas/main_menu"));
		Assert.False(Play.Active("harlay_bike"));
		Play.Click("select_model", "harlay_selected");
		Assert.False(global_variable.player);
		Assert.True(Play.Active("Canvas/customize_menu"));
		Assert.False(Play.Active("heavy_bike"));
	}

	[Fact]
	public void Customize_carousel_walks_four_categories_to_level_selection_and_back() {
		var custom = ToCustomize();
		Next(1);
		// customize_level_num counts carousel steps from 0: colours at 1, guns at 3, and a fourth
		// Next leaves for level selection.
		Assert.Equal(1, custom.customize_level_num);
		Assert.True(Play.Active("Canvas/customize_menu/pile_colours"));
		// A second tap before the clip has played back still moves one step.
		Play.Click("next", "next");
		Play.Wait(0.6f);
		Assert.Equal(2, custom.customize_level_num);
		// Two Escapes before the clip ends likewise move back one step.
		Play.Key(KeyCode.Escape);
		Play.Key(KeyCode.Escape);
		Play.Wait(0.6f);
		Assert.Equal(1, custom.customize_level_num);
		Play.Key(KeyCode.Escape);
		Play.Wait(0.6f);
		Assert.Equal(0, custom.customize_level_num);
		Next(3);
		Assert.True(Play.Active("Canvas/customize_menu/pile_guns"));
		Next(1);
		Assert.True(Play.Active("Canvas/level_selection"));
		Play.Click("back_to_customize_screen");
		Play.Wait(0.1f);
		// Coming back from level selection starts the carousel at 0 again.
		Assert.Equal(0, custom.customize_level_num);
		Play.Click("back");
		Assert.True(Play.Active("Canvas/model_selection"));
	}

	[Fact]
	public void Chosen_rider_texture_and_bike_colour_are_worn_in_the_level() {
		ToCustomize();
		Play.Click("biker_3");
		// The rider texture reaches the menu bike at once.
		Assert.Equal("biker_3", Texture(Play.Find("heavy_bike/Tallguy_menu/biker-v3")));
		Next(1);
		Play.Click("bike_blue");
		Next(3);
		Play.Click("play_1");
		Play.Wait(2.5f);
		Assert.Equal("level_1", Application.loadedLevelName);
		// In the level the colour picked on the menu, bike_blue, shows as bike_9 on bike_crb, and
		// the rider keeps biker_3.
		Assert.Equal("bike_9", Texture(Play.Find("heavy_bike/heavy/bike_crb")));
		Assert.Equal("biker_3", Texture(Play.Find("heavy_bike/heavy/biker-v3")));
	}

	[Fact]
	public void Canvas_customize_paints_the_menu_bike() {
		Play.Start("menu_canvas");
		Play.Wait(0.2f);
		// One Click call with several names taps them in order.
		Play.Click("select_model", "harlay_selected", "biker_2", "bike_red");
		Assert.Equal("biker_2", Texture(Play.Find("harlay_bike/Fatguy_menu/biker_fat-01")));
		Assert.Equal("bike_3", Texture(Play.Find("harlay_bike/Fatguy_menu/bike_body")));
	}

	[Fact]
	public void Buying_axe_1_takes_its_price_unlocks_it_and_opens_level_3() {
		ToCustomize();
		PlayerPrefs.SetInt("Score", 4000);
		Next(2);
		Play.Click("purchase_axe_2");
		// With 4000 cash, axe 2 is priced 3500; buying leaves 4000 - 3500 = 500 and saves
		// weapon_2Buyed as 1.
		Assert.Equal("3500", Play.Get<Text>("Canvas/customize_menu/buy_panel/cash_to_buy").text);
		// The buy panel hides the menu bike until it is closed.
		Assert.False(Play.Active("heavy_bike"));
		Play.Click("purchase");
		Play.Wait(1);
		Assert.Equal((500, 1), (Play.Saved("Score"), Play.Saved("weapon_2Buyed")));
		Assert.Equal("Purchased !!!", Play.Get<Text>("Canvas/customize_menu/msg").text);
		Assert.False(Play.Active("Canvas/customize_menu/pile_axes/lock_axe_2"));
		// A bought axe opens the equipped panel instead of the buy panel.
		Play.Click("purchase_axe_2");
		Assert.Equal("Equipped For Level 3", Play.Get<Text>("Canvas/customize_menu/equipted_panel/equipped_for_level").text);
		Play.Click("cancel_purchase");
		Assert.False(Play.Active("Canvas/customize_menu/equipted_panel"));
		Assert.True(Play.Active("heavy_bike"));
		// From the axes at step 2, two Next taps reach level selection, where level 3 now loads.
		Next(2);
		Play.Click("play_3");
		Play.Wait(2.5f);
		Assert.Equal("level_3", Application.loadedLevelName);
	}

	[Fact]
	public void Too_little_cash_buys_nothing_and_says_so() {
		ToCustomize();
		PlayerPrefs.SetInt("Score", 999);
		Next(2);
		// 999 is below axe 1's price: score and flag stay unchanged.
		Play.Click("purchase_axe_1", "purchase");
		Play.Wait(1.5f);
		Assert.Equal((999, 0), (Play.Saved("Score"), Play.Saved("weapon_1Buyed")));
		Assert.Equal("Not Enough Cash !!!", Play.Get<Text>("Canvas/customize_menu/msg").text);
	}

	[Fact]
	public void Level_selection_shows_locks_names_the_missing_weapon_and_loads_level_1() {
		ToCustomize();
		// Level_3 unlocked by its pref while Level_2 stays locked.
		PlayerPrefs.SetInt("Level_3", 1);
		Next(4);
		Assert.True(Play.Active("Canvas/level_selection/lock_level_2"));
		Assert.False(Play.Active("Canvas/level_selection/lock_level_3"));
		Play.Click("play_2");
		Play.Wait(1);
		// Level 2 without its weapon names it in the notify panel and stays on the menu.
		Assert.Equal("BASEBALL BAT", Play.Get<Text>("Canvas/level_selection/notify_panel/notify_text").text);
		Assert.Equal("menu", Application.loadedLevelName);
		Play.Click("play_1");
		Play.Wait(1);
		float fill = Play.Get<Image>("Canvas/loading/loading_bar").fillAmount;
		// One second in, the loading bar is partly filled; the level is loaded by 2.5 s.
		Assert.InRange(fill, 0.1f, 0.9f);
		Play.Wait(1.5f);
		Assert.Equal("level_1", Application.loadedLevelName);
		Assert.Equal(1, global_variable.level);
	}

	[Fact]
	public void Level_2_loads_once_the_bat_is_bought() {
		ToCustomize();
		// The weapon_1Buyed flag alone is enough to load level 2.
		PlayerPrefs.SetInt("weapon_1Buyed", 1);
		Next(4);
		Play.Click("play_2");
		Play.Wait(2.5f);
		Assert.Equal("level_2", Application.loadedLevelName);
	}

	[Fact]
	public void Dragging_turns_the_bike_and_the_selection_screen_spins_it() {
		ToCustomize();
		Play.Wait(0.1f);
		float start = Play.Find("heavy_bike").transform.eulerAngles.y;
		Host.Drag(100);
		// 0.35 degrees a pixel against the drag, while the selection spin still adds 20 a second.
		Assert.Equal(360 - 35 + 20 / 60f, (Play.Find("heavy_bike").transform.eulerAngles.y - start + 360) % 360, 2);
		Play.Key(KeyCode.Escape);
		Play.Wait(0.1f);
		float before = Play.Find("harlay_bike").transform.eulerAngles.y;
		Play.Wait(1);
		// In the selection screen the harlay bike spins 20° a second.
		Assert.Equal(20f, Play.Find("harlay_bike").transform.eulerAngles.y - before, 0);
	}
}
