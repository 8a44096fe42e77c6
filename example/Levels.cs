// The level scenes, built in code: the rider on the road along +x (bikes start at speed 10, as wheel
// physics is not rebuilt), the HUD and its panels, enemy bikers, traffic, the boss on levels 2 and 3,
// and the start and finish lines.
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example {
	static class Levels {
		// The road's height: the boss pins itself to it.
		const float Y = 2.383563f;
		/// <summary>
		/// Built once for the class and shared by every enemy in every level built afterwards:
		/// enemy_bike_1 to enemy_bike_10 and enemy_biker_1 to enemy_biker_10.
		/// </summary>
		static readonly Texture[] bikes = Textures("enemy_bike", 10), bikers = Textures("enemy_biker", 10);

		/// <summary>
		/// n is only ever tested as n == 1 or n &gt; 1, so level 2 and level 3 build identical
		/// scenes. Only level 1 gets l_1_global, its own objective name, closer enemies, no car_4
		/// and no boss.
		/// </summary>
		public static void Level(int n) {
			if (n == 1) Obj("l_1_global").Add<l_1_global_script>();
			GameObject cam = Obj("Main Camera");
			Anim(cam, "shock:0.5", "got_hit:0.5", "left_enemy_die:1.5", "right_enemy_die:1.5");
			cam.Add<MotionBlur>(m => m.enabled = false);

			// HUD and panels
			GameObject canvas = Ui("Canvas", null);
			GameObject start_mode = Ui("start_mode", canvas), play = Ui("play_mode", canvas);
			// The pause, death and lap-over panels start hidden. They are handed to the handler
			// and to the finish-line script below.
			GameObject pause = Ui("pause_mode", canvas, false), death = Ui("death_mode", canvas, false), lap_over = Ui("lap_over", canvas, false);
			var handler = Obj("canvas_handler").Add<play_mode_canvas>();
			// The button lambdas below capture this variable, not its current null value, so they
			// call the Bike_rider assigned further down.
			Bike_rider rider = null;
			// Each action has a clickable button plus a separate hidden copy that carries the 0.4
			// press animation, and Bike_rider receives both.
			GameObject kick = Btn("kick", play, () => rider.kick()), kick_anim = Ui("kick_anim", play, false);
			GameObject punch = Btn("punch", play, () => rider.punch()), punch_anim = Ui("punch_anim", play, false);
			Anim(kick_anim, "kick btn:0.4");
			Anim(punch_anim, "punch btn:0.4");
			Btn("hand_hit_ammo_left", play, () => rider.hand_hit_ammo_left());
			Btn("hand_hit_ammo_right", play, () => rider.hand_hit_ammo_right());
			// The pause panel holds a second button named pause_resume; while pause_mode is
			// hidden, only this one is active.
			Btn("pause_resume", play, () => handler.pause_resume()).Add<rotate_settings_btn>();
			// The boost panel starts hidden, and its enter and exit buttons are created as its
			// children.
			GameObject boost = Ui("boost_btn", play, false);
			boost.Add<Image>();
			boost.Add<play_bth_heartbeat>(h => h.change = 0.03f);
			Btn("boost_enter", boost, () => rider.boost_enter());
			Btn("boost_exit", boost, () => rider.boost_exit());
			GameObject health = Ui("health_bar", play, false);
			health.tag = "health_player";
			// The red and green images are created inside the setter, so both are children of the
			// bar and are assigned before health_handler is returned.
			health.Add<health_handler>(h => { h.red = Ui("red", health).Add<Image>(); h.green = Ui("green", health).Add<Image>(); });
			// Only the Text's gameObject is kept, because the score is passed around as an object:
			// to calculate_score here, then to the handler, close_cross_vehicle, the start-line
			// script and the boss.
			GameObject score = Txt("score", play, false, "0").gameObject;
			score.Add<calculate_score>();
			GameObject distance = Ui("distance_pile", play, false), pointer = Ui("pointer", distance);
			GameObject shock = Ui("shock_indicator", play, false);
			Anim(shock, "got_shock:0.5");
			GameObject arc = Ui("point_arc", play, false);
			arc.Add<EffectManager>();
			Text cash = Txt("cash_got", play, false);
			GameObject text_fx = Ui("text_fx", play, false);
			text_fx.Add<EffectManager>();
			// The objective is named Objective_l1 on level 1 and Objective_l2 on any other level.
			GameObject person = Ui("person", canvas, false), objective = Ui("Objective_l" + (n == 1 ? 1 : 2), canvas, false);
			objective.Add<EffectManager>();
			GameObject skip = null;
			Btn("pause_resume", pause, () => handler.pause_resume());
			// Each of the three panels gets its own reset and move_to_menu buttons, so six buttons
			// share two names. Which one can be reached depends on the panel showing.
			foreach (GameObject panel in new[] { pause, death, lap_over }) {
				Btn("reset", panel, () => handler.reset());
				Btn("move_to_menu", panel, () => handler.move_to_menu());
			}
			handler.start_mode = start_mode; handler.play_mode = play; handler.pause_mode = pause; handler.death_mode = death; handler.score = score;
			Text death_reason = Txt("death_reason", death), result = Txt("game_over_msg", lap_over);

			// The rider
			GameObject player = Obj("Player").At(0, Y, -0.15f);
			player.tag = "Player";
			// This turns the player to face +x. With cam_follow under it, SmoothFollowCSharp's
			// defaults place the camera at target + (-sin 90° · 3, 0.5, -cos 90° · 3) = (-3, 0.5,
			// 0), which is three units behind along the road.
			player.transform.eulerAngles = new Vector3(0, 90, 0);
			player.Add<Rigidbody>(r => { r.velocity = new Vector3(10, 0, 0); r.isKinematic = true; });
			// Through Box, this is a 1 × 0.6 × 0.3 box centred 0.25 above the origin; enemies and
			// the boss get the same size.
			Box(player, 1, 0.3f);
			GameObject cam_follow = Obj("cam_follow", player);
			cam.Add<SmoothFollowCSharp>(f => f.target = cam_follow.transform);
			// Assigning rider here completes the closures made above for the kick, punch, axe and
			// boost buttons.
			rider = player.Add<Bike_rider>(r => {
				r.cam = cam; r.cam_follow = cam_follow; r.COM = Obj("COM", player).At(0, 0.2f, 0).transform;
				r.shock_indicator = shock; r.punch_btn = punch; r.punch_btn_with_anim = punch_anim;
				r.kick_btn = kick; r.kick_btn_with_anim = kick_anim; r.boost_btn = boost;
			});
			// Each call fills rider.heavy or rider.harlay with that model's holder through out. It
			// returns the animated child, which is kept here for the lap scripts.
			GameObject heavy = Rider(true, player, death_reason, out rider.heavy), harlay = Rider(false, player, death_reason, out rider.harlay);
			player.Add<close_cross_vehicle>(c => { c.score_calculator = score; c.point_Arc = arc; });

			// The road: start, finish, enemies, traffic and the boss
			GameObject start = Obj("start_line").At(20, Y, -0.15f), finish = Obj("finish", null, false).At(340, Y, -1.5f);
			// On levels 2 and 3 the enemies ride further ahead, past the boss.
			Enemy(1, n == 1 ? 60 : 120, 0.3f, cam);
			Enemy(2, n == 1 ? 90 : 150, -0.6f, cam);
			// Cars get no Rigidbody or script besides their animation, and their z values lie
			// between the rails at 0.8 and -3.8.
			Car("car_1", 130, -0.75f);
			Car("car_2", 160, -1.6f);
			Car("car_3", 300, -2.5f);
			// Only levels after the first add car_4, at x = 75, short of the enemies at 120 and
			// 150.
			if (n > 1) Car("car_4", 75, -1.5f);
			// The road's side rails, which the boss's side rays see.
			Box(Obj("rail_left").At(200, Y, 0.8f), 420, 0.2f);
			// Each rail is 420 long and centred at x = 200, so it spans x = -10 to 410 and covers
			// the run from the player at 0 to the finish at 340.
			Box(Obj("rail_right").At(200, Y, -3.8f), 420, 0.2f);
			// Level 1 pairs time_enter with lap_complete. Other levels pair lap_2_enter with
			// lap_2_complete and add the boss, which lap_2_complete receives.
			if (n == 1) {
				var enter = start.Add<time_enter>(t => {
					t.race_end_line = finish; t.health_bar = health; t.person = person; t.distance_pile = distance; t.boost_btn = boost;
					t.score = score; t.Objective_l1 = objective; t.cam_follow = cam_follow;
				});
				// The chained assignment gives the same button to the enter script and to skip,
				// and its listener calls at_skip on the enter script captured here.
				skip = enter.skip_button = Btn("at_skip", canvas, () => enter.at_skip());
				finish.Add<lap_complete>(l => {
					l.heavy = heavy; l.harlay = harlay; l.canvas_handler = handler.gameObject; l.play_cat = play; l.boost = boost;
					l.lap_over = lap_over; l.game_over_msg = result; l.distance_pile = distance; l.start_line = start; l.pointer = pointer;
				});
			}
			else {
				var enter = start.Add<lap_2_enter>(t => {
					t.race_end_line = finish; t.health_bar = health; t.person = person; t.distance_pile = distance; t.boost_btn = boost;
					t.score = score; t.Objective_l2 = objective; t.cam_follow = cam_follow;
				});
				skip = enter.skip_button = Btn("at_skip", canvas, () => enter.at_skip());
				// The boss arrow sits in the play HUD and is passed to the boss along with the
				// cash text, the score and the text effect.
				GameObject boss = Boss(Ui("boss_arrow", play), cash, score, text_fx);
				finish.Add<lap_2_complete>(l => {
					l.heavy = heavy; l.harlay = harlay; l.canvas_handler = handler.gameObject; l.play_cat = play; l.boost = boost;
					l.lap_over = lap_over; l.game_over_msg = result; l.distance_pile = distance; l.start_line = start; l.pointer = pointer;
					l.boss = boss;
				});
			}
			// Both branches assign skip, so it is set here, and the button starts hidden whichever
			// lap script holds it.
			skip.SetActive(false);
		}

		/// <summary>One rider model under the player: its controller, actions and sounds; returns the animated
		/// child that the finish line stops.</summary>
		static GameObject Rider(bool is_heavy, GameObject player, Text death_reason, out GameObject holder) {
			// The heavy rider uses the biker-v3 skin and the harlay rider uses biker_fat-01; kind
			// prefixes every child's name.
			string kind = is_heavy ? "heavy" : "harlay", skin = is_heavy ? "biker-v3" : "biker_fat-01";
			// Both holders start inactive under the player, each with a trigger box of the
			// player's size.
			holder = Obj(kind + "_bike", player, false);
			Box(holder, 1, 0.3f, true);
			GameObject anim = Obj(kind, holder);
			Anim(anim, "start_run:1", "slow_run:1", "unstable:0.6", "traffic_colision:1", "kick:0.8", "punch:0.8", "boost_enter:0.5",
				"boost:0.5", "boost_exit:0.5", "death:1.5", "rear_wheel_to_stop:1", "stunt_3:1", "stop_run:1", "stop:1");
			// The rider's models are built with no texture.
			Model(is_heavy ? "bike_crb" : "bike_body", anim, null);
			GameObject body = Model(skin, anim, null), bip = Obj("Bip01", anim);
			Obj("front_wheel", anim).Add<wheel_rotation>();
			Obj("rear_wheel", anim).Add<wheel_rotation>();
			// The shooter rig and the ragdoll start hidden beside the animated model, and each
			// carries its own copy of the skin.
			GameObject shooter = Obj(kind + "_shooter", holder, false), ragdoll = Obj(kind + "_ragdoll", holder, false);
			Anim(shooter, "axe_left:1.2", "axe_right:1.2");
			Model(skin, shooter, null);
			Model(skin, ragdoll, null);
			GameObject ragdoll_bip = Obj(kind + "_ragdoll_bip", ragdoll);
			ragdoll_bip.Add<Rigidbody>(r => r.mass = 100);
			// dynamic lets one set of assignments serve heavy_controller and harlay_control, since
			// the field names are resolved at run time on whichever type was added; the actions
			// component below works the same way.
			dynamic control = is_heavy ? holder.Add<heavy_controller>() : holder.Add<harlay_control>();
			control.parent = player; control.wheel_r = Obj(kind + "_wheel_r", holder).Add<WheelCollider>(); control.animation_obj = anim;
			control.orig_biker = body; control.rackdoll_obj = ragdoll; control.rackdoll_bip = ragdoll_bip; control.death_reason = death_reason;
			dynamic actions = is_heavy ? holder.Add<heavy_bike_Actions>() : holder.Add<harlay_bike_Actions>();
			actions.anim_obj = anim; actions.orig_biker = body; actions.orig_biker_bip = bip; actions.shooter_biker = shooter;
			actions.hit_ammo_at_back = Obj(kind + "_axe_at_back", anim);
			actions.hit_ammo_at_lhand = Obj(kind + "_axe_in_lhand", anim, false);
			actions.hit_ammo_at_rhand = Obj(kind + "_axe_in_rhand", anim, false);
			GameObject sound = Obj(kind + "_sound", holder);
			sound.Add<AudioSource>();
			// Seven clips in a fixed order are handed to sounds as one array, together with the
			// child that holds the AudioSource.
			holder.Add<sounds>(s => { s.clip = Clips("kick", "punch", "axe", "crash_death", "fight_death", "shock", "wobble"); s.action_sound_obj = sound; });
			return anim;
		}

		/// <summary>An enemy biker riding at speed 5 with both models, their shooter rigs and two weapon sets
		/// each (heavy at 0 and 1, harlay at 2 and 3).</summary>
		static void Enemy(int i, float x, float z, GameObject cam) {
			// p prefixes the child names, so enemy 1's children read e1_heavy, e1_sound and so on,
			// and the two enemies' children keep distinct names.
			string p = "e" + i + "_";
			GameObject e = Obj("enemy_" + i).At(x, Y, z);
			e.tag = "Enemy";
			// Unlike the player's, this Rigidbody is not made kinematic; it starts at speed 5,
			// half the player's 10.
			e.Add<Rigidbody>(r => r.velocity = new Vector3(5, 0, 0));
			Box(e, 1, 0.3f);
			// Both models and both shooter rigs start hidden, and emeny_selection and enemy_attack
			// receive the pairs.
			GameObject heavy = Obj(p + "heavy", e, false), harlay = Obj(p + "harlay", e, false);
			GameObject heavy_shooter = Obj(p + "heavy_shooter", e, false), harlay_shooter = Obj(p + "harlay_shooter", e, false);
			foreach (GameObject model in new[] { heavy, harlay }) Anim(model, "kick:1", "punch:1", "unstable:0.8", "death:1.5", "slow_run:1");
			foreach (GameObject model in new[] { heavy_shooter, harlay_shooter }) Anim(model, "axe_left:1.2", "axe_right:1.2");
			Model("bike_crb", heavy, null);
			Model("biker-v3", heavy, null);
			Obj("Bip01", heavy);
			Model("bike_body", harlay, null);
			Model("biker_fat-01", harlay, null);
			Obj("Bip01", harlay);
			Model("biker-v3", heavy_shooter, null);
			Model("biker_fat-01", harlay_shooter, null);
			// One array of four materials is shared by emeny_selection and enemy_attack, so both
			// hold the same material objects.
			Material[] mat = Materials(4);
			e.Add<emeny_selection>(s => { s.heavy = heavy; s.harlay = harlay; s.bike = bikes; s.biker = bikers; s.mat = mat; });
			e.Add<enemy_attack>(a => {
				a.heavy = heavy; a.harlay = harlay; a.heavy_shooter = heavy_shooter; a.harlay_shooter = harlay_shooter; a.cam = cam; a.mat = mat;
				a.ammo_orig_player = new GameObject[4]; a.ammo_at_back = new GameObject[4]; a.ammo_in_lhand = new GameObject[4]; a.ammo_in_rhand = new GameObject[4];
				// Weapons 0 and 1 belong to heavy and weapons 2 and 3 to harlay, and k % 2 + 1
				// numbers them 1 and 2 within each model. For enemy 1, k = 2 gives e1_axe_1 under
				// harlay, with its three copies under harlay_shooter.
				for (int k = 0; k < 4; k++) {
					GameObject rig = k < 2 ? heavy_shooter : harlay_shooter;
					string w = p + "axe_" + (k % 2 + 1);
					a.ammo_orig_player[k] = Obj(w, k < 2 ? heavy : harlay, false);
					a.ammo_at_back[k] = Obj(w + "_at_back", rig, false);
					a.ammo_in_lhand[k] = Obj(w + "_in_lhand", rig, false);
					a.ammo_in_rhand[k] = Obj(w + "_in_rhand", rig, false);
				}
			});
			e.Add<enemy_movement>();
			GameObject sound = Obj(p + "sound", e);
			sound.Add<AudioSource>();
			e.Add<sound_enemy>(s => { s.clip = Clips("enemy_kick", "enemy_punch", "enemy_hit", "enemy_death"); s.action_sound_obj = sound; });
		}

		/// <summary>
		/// A traffic car is tagged traffic and gets a 2 × 0.8 box and one animation, with no
		/// Rigidbody.
		/// </summary>
		static void Car(string name, float x, float z) {
			GameObject car = Obj(name).At(x, Y, z);
			car.tag = "traffic";
			Box(car, 2, 0.8f);
			Anim(car, "cars_distraction:1");
		}

		/// <summary>The boss on its dirt bike, ahead of the rider at speed 6; its parent takes the lean.</summary>
		static GameObject Boss(GameObject arrow, Text cash, GameObject score, GameObject text_fx) {
			// The boss sits under boss_parent and starts at x = 40, between the start line at 20
			// and the enemies at 120 and 150. It moves at 6 while the player starts at 10.
			GameObject parent = Obj("boss_parent"), boss = Obj("boss", parent).At(40, Y, -1.5f);
			boss.tag = "Boss_biker";
			boss.Add<Rigidbody>(r => r.velocity = new Vector3(6, 0, 0));
			Box(boss, 1, 0.3f);
			Anim(boss, "dirt_dangle:0.8");
			GameObject anim = Obj("boss_rider", boss);
			Anim(anim, "axe_left:1", "axe_right:1", "shotgun:1.5", "sitting:1");
			// Unlike the rider and enemy models, the boss's two models get textures named after
			// themselves.
			GameObject bike = Model("boss_bike", boss, new Texture("boss_bike")), biker = Model("boss_biker", anim, new Texture("boss_biker"));
			boss.Add<dirt_bike_movement>(m => {
				// The centre-of-mass child and the wheel collider are created inside the setter,
				// so both exist before dirt_bike_movement is returned.
				m.com = Obj("boss_com", boss).transform; m.wheel_r = Obj("boss_wheel_r", boss).Add<WheelCollider>(); m.motor_tor = 300;
				m.parnet_obj = parent; m.arrow = arrow; m.bike_trans_material = new Material(); m.biker_trans_material = new Material();
				m.bike = bike; m.biker = biker; m.cash_got = cash; m.score_calculator = score; m.text_fx = text_fx;
			});
			boss.Add<dirt_bike_actions>(a => {
				// The gun and bat at the back start shown, while the in-hand copies and the muzzle
				// flash start hidden.
				a.anim_obj = anim; a.gun_at_back = Obj("gun_at_back", anim); a.gun_in_hand = Obj("gun_in_hand", anim, false);
				a.flash = Obj("flash", anim, false); a.base_ball_at_back = Obj("bat_at_back", anim);
				a.base_ball_in_lhand = Obj("bat_in_lhand", anim, false); a.base_ball_in_rhand = Obj("bat_in_rhand", anim, false);
			});
			GameObject sound = Obj("boss_sound", boss);
			sound.Add<AudioSource>();
			boss.Add<sound_dirt>(s => { s.clip = Clips("bat_swing", "boss_hit"); s.sound_obj = sound; });
			return boss;
		}
	}
}
