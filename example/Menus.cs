// The menu scenes, built in code: "menu" (cat_handler and its screens) and "menu_canvas" (the same
// screens driven by canvas_menu). Each button is named after the method its first listener calls.
using System;
using System.Linq;
using UnityEngine;
using static Example.Build;

namespace Example {
	static class Menus {
		/// <summary>
		/// These are named bike_1 to bike_10 and biker_1 to biker_10, so bikes[5] below is bike_6
		/// and bikers[8] is biker_9. Both menu scenes share these arrays.
		/// </summary>
		static readonly Texture[] bikes = Textures("bike", 10), bikers = Textures("biker", 10);

		/// <summary>The heavy and harlay menu bikes, with the children the menu scripts look up.</summary>
		static (GameObject heavy, GameObject harlay) Bikes(bool touch) {
			GameObject heavy = Obj("heavy_bike").At(0.1f, 0.75f, -621.2f);
			Anim(heavy, "tall_guy_anim_at_start:3");
			heavy.Add<touch_rotate>(t => t.enabled = touch);
			heavy.Add<bike_rotate>(b => b.enabled = false);
			GameObject tall = Obj("Tallguy_menu", heavy);
			Anim(tall, "start:1", "stop_run:1.5");
			Model("bike_crb", tall, bikes[5]);
			Model("biker-v3", tall, bikers[0]);
			GameObject harlay = Obj("harlay_bike", null, false).At(0.375f, 0.675f, -620.9f);
			harlay.Add<touch_rotate>(t => t.enabled = false);
			harlay.Add<bike_rotate>(b => b.enabled = false);
			GameObject fat = Obj("Fatguy_menu", harlay);
			Model("bike_body", fat, bikes[0]);
			Model("biker_fat-01", fat, bikers[8]);
			return (heavy, harlay);
		}

		/// <summary>
		/// The name must contain _func: "sound_func" yields a shown sound_on child and a hidden
		/// sound_off child. Both come back through out, so a menu script's fields can be filled
		/// directly.
		/// </summary>
		static void Toggle(string name, GameObject parent, Action call, out GameObject on, out GameObject off) {
			GameObject button = Btn(name, parent, call);
			on = Ui(name.Replace("_func", "_on"), button);
			off = Ui(name.Replace("_func", "_off"), button, false);
		}

		/// <summary>
		/// In this scene only main_menu starts shown. Each screen's script is added to the screen
		/// object itself and is wired to the other screens and the bikes.
		/// </summary>
		public static void Menu() {
			var handler = Obj("cat_handler").Add<cat_handler>();
			// The camera plays looping menu music of length 120. click_sound, using menu_intro, is
			// the single source handed to every screen as sound_source.
			AudioSource music = Source(Obj("Main Camera"), "menu_music", 120);
			music.loop = true;
			AudioSource click = Source(Obj("click_sound"), "menu_intro", 1.5f);
			// This scene passes false, so neither bike responds to touch.
			var (heavy, harlay) = Bikes(false);
			// The shadows are plain objects: main_menu_shadow, shadow1 and shadow2 start shown,
			// and biker_shadow and next_shadow start hidden.
			GameObject menu_shadow = Obj("main_menu_shadow"), biker_shadow = Obj("biker_shadow", null, false);
			GameObject next_shadow = Obj("next_shadow", null, false), shadow1 = Obj("shadow1"), shadow2 = Obj("shadow2");
			GameObject canvas = Ui("Canvas", null);

			GameObject main = Ui("main_menu", canvas);
			GameObject models = Ui("model_selection", canvas, false);
			GameObject customize = Ui("customize_menu", canvas, false);
			GameObject levels = Ui("level_selection", canvas, false);
			GameObject loading_screen = Ui("loading", canvas, false);
			GameObject quit = Ui("quit_menu", canvas, false);

			var menu = main.Add<main_menu_cat>();
			Btn("select_model", main, () => menu.select_model());
			Btn("at_settings_btn", main, () => menu.at_settings_btn()).Add<rotate_settings_btn>();
			GameObject share = Ui("share_more_panel", main, false);
			Anim(share, "share_more_panel:0.5");
			Btn("share", share, () => menu.share());
			Btn("more", share, () => menu.more());
			Btn("rate_us", share, () => menu.rate_us());
			GameObject sound_panel = Ui("sound_music_panel", main, false);
			Anim(sound_panel, "show_sound_btn:0.5");
			// out writes the on and off children straight into main_menu_cat's fields.
			Toggle("sound_func", sound_panel, () => menu.sound_func(), out menu.sound_on, out menu.sound_off);
			Toggle("music_func", sound_panel, () => menu.music_func(), out menu.music_on, out menu.music_off);
			menu.model_selection = models; menu.quit_menu = quit; menu.heavy_bike = heavy; menu.parent = canvas;
			menu.portal = Ui("portal", main, false); menu.music_source = music; menu.sound_source = click;
			menu.click = new AudioClip("click", 0.2f); menu.share_more_panel = share; menu.sound_music_panel = sound_panel;
			menu.biker_shadow = biker_shadow;

			// These fields are filled inside the setter, so select is fully wired before the
			// buttons below capture it.
			var select = models.Add<model_selection>(m => {
				m.main_menu = main; m.customize_cat = customize; m.heavy = heavy; m.harlay = harlay; m.sound_source = click;
				m.main_menu_shadow = menu_shadow; m.biker_shadow = biker_shadow; m.next_shadow = next_shadow;
			});
			Btn("heavy_selected", models, () => select.heavy_selected());
			Btn("harlay_selected", models, () => select.harlay_selected());
			Btn("back_to_main_menu", models, () => select.back_to_main_menu());

			var custom = customize.Add<customize_bike>();
			// The message Text is created inside the setter and starts hidden. The custom.msg
			// assignment below reads typer.text, which is already set because the setter runs
			// within Add.
			var typer = customize.Add<TyperEffectLevel3>(t => { t.enabled = false; t.text = Txt("msg", customize, false); });
			custom.level_screen = levels; custom.model_screen = models; custom.bike = bikes; custom.biker = bikers;
			custom.heavy = heavy; custom.harlay = harlay; custom.sound_source = click;
			custom.score = Txt("score", customize); custom.shadow1 = shadow1; custom.shadow2 = shadow2; custom.msg = typer.text.gameObject;
			Btn("next", customize, () => custom.next());
			Btn("back", customize, () => custom.back());
			// The four piles keep this order, so indices 0 to 3 below are riders, colours, axes
			// and guns.
			custom.customize_piles = new[] { "riders", "colours", "axes", "guns" }.Select(n => Ui("pile_" + n, customize, false)).ToArray();
			foreach (GameObject pile in custom.customize_piles) Anim(pile, "customize_selection:0.5");
			GameObject riders = custom.customize_piles[0], colours = custom.customize_piles[1];
			// Method groups bound to custom become nine Action delegates, and the loop names their
			// buttons biker_1 to biker_9 in that order.
			Action[] biker_calls = { custom.biker_1, custom.biker_2, custom.biker_3, custom.biker_4, custom.biker_5,
				custom.biker_6, custom.biker_7, custom.biker_8, custom.biker_9 };
			for (int i = 0; i < biker_calls.Length; i++) Btn("biker_" + (i + 1), riders, biker_calls[i]);
			Btn("bike_blue", colours, () => custom.bike_blue());
			Btn("bike_yellow", colours, () => custom.bike_yellow());
			Btn("bike_red", colours, () => custom.bike_red());
			Btn("bike_black", colours, () => custom.bike_black());
			// Only the orange and grey buttons are kept by customize_bike, along with the
			// not_available_bike_color marker.
			custom.orange_btn = Btn("bike_orange", colours, () => custom.bike_orange());
			custom.grey_btn = Btn("bike_grey", colours, () => custom.bike_grey());
			custom.not_available_bike_color = Ui("not_available_bike_color", colours);
			GameObject axes = custom.customize_piles[2], guns = custom.customize_piles[3];
			Btn("purchase_axe_1", axes, () => custom.purchase_axe_1());
			Btn("purchase_axe_2", axes, () => custom.purchase_axe_2());
			Btn("purchase_axe_3", axes, () => custom.purchase_axe_3());
			Btn("purchase_axe_4", axes, () => custom.purchase_axe_4());
			Btn("purchase_gun_1", guns, () => custom.purchase_gun_1());
			Btn("purchase_gun_2", guns, () => custom.purchase_gun_2());
			// The locks start shown and are stored axes first: indices 0 to 3 are lock_axe_1 to
			// lock_axe_4, and 4 and 5 are lock_gun_1 and lock_gun_2.
			custom.locks = Many("lock_axe", axes, 4, true).Concat(Many("lock_gun", guns, 2, true)).ToArray();
			// The previews are children of customize rather than of the piles, and they start
			// hidden.
			custom.axe = Many("axe_preview", customize, 4);
			custom.gun = Many("gun_preview", customize, 2);
			custom.Name_of_product = Txt("product_name", customize);
			custom.buy_panel = Ui("buy_panel", customize, false);
			custom.cash_to_buy = Txt("cash_to_buy", custom.buy_panel);
			// The buy panel and the equipped panel each get a cancel_purchase button, and both
			// call the same method.
			Btn("purchase", custom.buy_panel, () => custom.purchase());
			Btn("cancel_purchase", custom.buy_panel, () => custom.cancel_purchase());
			custom.equipted_panel = Ui("equipted_panel", customize, false);
			custom.Equipted_for_level = Txt("equipped_for_level", custom.equipted_panel);
			Btn("cancel_purchase", custom.equipted_panel, () => custom.cancel_purchase());

			// The bar starts empty with fillAmount 0, and loading also receives the canvas.
			var load = loading_screen.Add<loading>(l => { l.loading_bar = Ui("loading_bar", loading_screen).Add<UnityEngine.UI.Image>(i => i.fillAmount = 0); l.canvas_handler = canvas; });
			// notify_panel is created in this setter, so the typer added next can put its text
			// under pick.notify_panel. Swapping the two steps would leave the panel unset when the
			// text is built.
			var pick = levels.Add<level_select>(l => {
				l.loading_scren = loading_screen; l.customize_screen = customize; l.heavy = heavy; l.harlay = harlay; l.sound_source = click;
				l.notify_panel = Ui("notify_panel", levels, false);
				// Only levels 2 and 3 have lock objects, in that order, and both start shown.
				l.locked_level = new[] { Ui("lock_level_2", levels), Ui("lock_level_3", levels) };
			});
			levels.Add<TyperEffectLevel3>(t => { t.enabled = false; t.text = Txt("notify_text", pick.notify_panel); });
			// Each play button has two listeners: the level_select play method, then set_level_num
			// with that button's number, so play_2 passes 2.
			Btn("play_1", levels, () => pick.play_1(), () => load.set_level_num(1));
			Btn("play_2", levels, () => pick.play_2(), () => load.set_level_num(2));
			Btn("play_3", levels, () => pick.play_3(), () => load.set_level_num(3));
			Btn("back_to_customize_screen", levels, () => pick.back_to_customize_screen());

			// quit_cat gets the main menu, the heavy bike and the click source, and the canvas
			// scene adds the same component to its quit screen.
			var quit_dialog = quit.Add<quit_cat>(q => { q.main_menu = main; q.heavy_bike = heavy; q.sound_source = click; });
			Btn("quit_yes", quit, () => quit_dialog.quit_yes());
			Btn("quit_no", quit, () => quit_dialog.quit_no());

			// cat_handler is wired last, once every screen and both bikes exist.
			handler.main_menu = main; handler.model_Selection = models; handler.customize_menu = customize;
			handler.level_selection = levels; handler.loading = loading_screen; handler.quit_menu = quit;
			handler.heavy_bike = heavy; handler.harlay_bike = harlay;
		}

		/// <summary>
		/// In this scene canvas_menu drives every screen itself. Unlike Menu, all five screens are
		/// created shown, and the heavy bike responds to touch.
		/// </summary>
		public static void Canvas() {
			AudioSource music = Source(Obj("Main Camera"), "menu_music", 120);
			music.loop = true;
			AudioSource click = Source(Obj("click_sound"), "menu_intro", 1.5f);
			var (heavy, harlay) = Bikes(true);
			GameObject canvas = Ui("Canvas", null);
			var menu = canvas.Add<canvas_menu>();
			menu.main_menu = Ui("main_menu", canvas);
			menu.model_Selection = Ui("model_selection", canvas);
			menu.customize_menu = Ui("customize_menu", canvas);
			menu.loading = Ui("loading", canvas);
			menu.quit_menu = Ui("quit_menu", canvas);
			menu.sound_source = click; menu.click = new AudioClip("click", 0.2f);
			menu.heavy = heavy; menu.harlay = harlay; menu.bike = bikes; menu.biker = bikers;

			GameObject main = menu.main_menu;
			Btn("select_model", main, () => menu.select_model());
			// The settings gear is kept by canvas_menu and spins through rotate_settings_btn, like
			// the settings button in Menu.
			menu.settings_gear_btn = Btn("settings_func", main, () => menu.settings_func());
			menu.settings_gear_btn.Add<rotate_settings_btn>();
			// settings_pile starts shown here, while Menu's share and sound panels start hidden.
			menu.settings_pile = Ui("settings_pile", main);
			Anim(menu.settings_pile, "settings_pile:0.5");
			Toggle("sound_func", menu.settings_pile, () => menu.sound_func(), out menu.sound_on, out menu.sound_off);
			Toggle("music_func", menu.settings_pile, () => menu.music_func(), out menu.music_on, out menu.music_off);
			Btn("share", menu.settings_pile, () => menu.share());
			Btn("more", menu.settings_pile, () => menu.more());
			Btn("rate_us", menu.settings_pile, () => menu.rate_us());

			Btn("heavy_selected", menu.model_Selection, () => menu.heavy_selected());
			Btn("harlay_selected", menu.model_Selection, () => menu.harlay_selected());
			Btn("back_to_main_menu", menu.model_Selection, () => menu.back_to_main_menu());

			GameObject custom = menu.customize_menu;
			// Ten rider callbacks here against nine in Menu, so this screen has buttons biker_1 to
			// biker_10.
			Action[] bikers_calls = { menu.biker_1, menu.biker_2, menu.biker_3, menu.biker_4, menu.biker_5,
				menu.biker_6, menu.biker_7, menu.biker_8, menu.biker_9, menu.biker_10 };
			for (int i = 0; i < bikers_calls.Length; i++) Btn("biker_" + (i + 1), custom, bikers_calls[i]);
			// The method groups are passed directly, and each converts to an Action bound to menu.
			Btn("bike_blue", custom, menu.bike_blue);
			Btn("bike_yellow", custom, menu.bike_yellow);
			Btn("bike_red", custom, menu.bike_red);
			Btn("bike_black", custom, menu.bike_black);
			Btn("bike_orange", custom, menu.bike_orange);
			Btn("bike_grey", custom, menu.bike_grey);

			// Escape on the quit dialog goes back through quit_cat, as on the other menu.
			menu.quit_menu.Add<quit_cat>(q => { q.main_menu = main; q.heavy_bike = heavy; q.sound_source = click; });
			Btn("quit_yes", menu.quit_menu, menu.quit_yes);
			Btn("quit_no", menu.quit_menu, menu.quit_no);
		}
	}
}
