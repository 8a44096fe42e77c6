// Tests of the levels, played through the example's level scenes.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityHost;
using Xunit;

public class LevelTests {
	static GameObject Enemy(int i) => Play.Find("enemy_" + i);
	static int EnemyHealth(int i) => Enemy(i).GetComponent<enemy_attack>().health;
	static string Text(string path) => Play.Get<Text>(path).text;

	/// <summary>Runs frames until the condition holds, failing after max seconds.</summary>
	static void Until(Func<bool> condition, float max = 40) {
		// The condition is checked before any frame runs, so one that already holds passes at
		// once.
		bool held = condition();
		// max seconds allow max × 60 frames, e.g. 2400 for the default 40.
		for (int i = 0; i < max * 60 && !held; i++) {
			Host.Frame();
			held = condition();
		}
		Assert.True(held);
	}

	/// <summary>
	/// Waits until the enemy is level with or behind the rider along x.
	/// </summary>
	static void Alongside(Bike_rider rider, int enemy) =>
		Until(() => Enemy(enemy).transform.position.x <= rider.transform.position.x);

	/// <summary>Attacks until the enemy has lost a point of health.</summary>
	static void Hit(int enemy, string attack) {
		int health = EnemyHealth(enemy);
		// Each try clicks and waits 0.7 s itself, so the 0.2 limit allows 0.2 × 60 = 12 tries, not
		// frames.
		Until(() => {
			Host.Click(attack);
			Play.Wait(0.7f);
			return EnemyHealth(enemy) < health;
		}, 0.2f);
	}

	static void Kill(int enemy, string attack) {
		while (EnemyHealth(enemy) > 0) Hit(enemy, attack);
	}

	[Fact]
	public void Briefing_circles_the_camera_then_shows_the_objective_and_skip_starts_the_race() {
		Play.Start("level_1", 1, true);
		Play.Wait(0.5f);
		// Camera z half a second in; the briefing's circling must move it more than 0.5 toward +z
		// by the next check.
		float side = Play.Find("Main Camera").transform.position.z;
		Play.Wait(0.5f);
		Assert.InRange(Play.Find("Player/cam_follow").transform.localEulerAngles.y, 20, 30);
		Assert.True(Play.Find("Main Camera").transform.position.z > side + 0.5f);
		Play.Wait(1);
		Assert.Equal(0.4f, Time.timeScale);
		// Pausing with the rider still at the start holds: the briefing does not start again.
		Play.Key(KeyCode.Escape);
		Play.Wait(0.1f);
		Assert.Equal(0f, Time.timeScale);
		Play.Click("pause_resume");
		Assert.Contains("Kill All Enemy Bikers", Play.Get<EffectManager>("Canvas/Objective_l1").Text);
		// The heavy rider's controller stays disabled through the briefing; skip enables steering.
		Assert.False(Play.Get<heavy_controller>("Player/heavy_bike").enabled);
		Play.Click("at_skip");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.Active("Canvas/play_mode/boost_btn") && Play.Active("Canvas/play_mode/health_bar") && Play.Active("finish"));
		Assert.True(Play.Get<heavy_controller>("Player/heavy_bike").can_turn);
	}

	[Fact]
	public void Level_2_briefing_starts_the_race_by_itself_after_5_5_s_of_slow_motion() {
		Play.Start("level_2", 2);
		Play.Wait(2);
		Assert.Contains("Kill The Boss Biker", Play.Get<EffectManager>("Canvas/Objective_l2").Text);
		Play.Key(KeyCode.Escape);
		Play.Wait(0.1f);
		Assert.Equal(0f, Time.timeScale);
		Play.Click("pause_resume");
		// The objective is still shown at about 14 s and gone two seconds later, bracketing the
		// race's own start.
		Play.Wait(12);
		Assert.True(Play.Active("Canvas/Objective_l2"));
		Play.Wait(2);
		Assert.False(Play.Active("Canvas/Objective_l2"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.Get<harlay_control>("Player/harlay_bike").can_turn);
	}

	[Fact]
	public void Tilt_steers_between_the_lane_limits_and_boost_doubles_the_speed() {
		var rider = Play.Level(1);
		// Tilt past the 0.2 dead zone moves the bike toward -z until heavy_controller's clamp at
		// -3.25; -0.5 leads to the 0.16 limit.
		Host.Tilt(0.5f);
		Play.Wait(3);
		Assert.Equal(-3.25f, rider.transform.position.z, 3);
		Host.Tilt(-0.5f);
		Play.Wait(3);
		Assert.Equal(0.16f, rider.transform.position.z, 3);
		Host.Tilt(0);
		Play.Click("boost_enter");
		Play.Wait(1);
		// enable_boost's length of 20; the exit gives disable_boost's 10 with no wait.
		Assert.Equal(20, rider.rigidbody.velocity.magnitude, 2);
		Assert.True(Play.Get<MotionBlur>("Main Camera").enabled);
		Play.Click("boost_exit");
		Assert.Equal(10, rider.rigidbody.velocity.magnitude, 2);
	}

	[Fact]
	public void A_traffic_crash_costs_3_health_slows_the_bike_and_locks_boost_for_3_s() {
		var rider = Play.Level(1);
		// A tenth of a second of tilt shifts the bike into the traffic's lane; neutral tilt then
		// holds it there.
		Host.Tilt(0.5f);
		Play.Wait(0.1f);
		Host.Tilt(0);
		Until(() => rider.health < 10);
		// One crash costs 3 of 10 health, so the red bar fills 7 / 10 = 0.7.
		Assert.Equal(7, rider.health);
		Assert.Equal(0.7f, Play.Get<Image>("Canvas/play_mode/health_bar/red").fillAmount, 3);
		Assert.Equal(1, rider.rigidbody.velocity.magnitude, 2);
		Play.Click("boost_enter");
		// Boost is locked right after the crash, so motion blur stays off; after 3 s it works
		// again.
		Assert.False(Play.Get<MotionBlur>("Main Camera").enabled);
		Play.Wait(3);
		Play.Click("boost_enter");
		Play.Wait(1);
		Assert.Equal(20, rider.rigidbody.velocity.magnitude, 2);
	}

	[Fact]
	public void Kick_punch_and_both_axes_hurt_enemies_in_reach() {
		var rider = Play.Level(1);
		// Enemy 1 rides on the +z side, reached forward; enemy 2 on the -z side, reached backward.
		foreach (var (enemy, bare, axe) in new[] { (1, "punch", "hand_hit_ammo_left"), (2, "kick", "hand_hit_ammo_right") }) {
			Alongside(rider, enemy);
			Play.Click(bare);
			Play.Wait(0.6f);
			Assert.Equal(2, EnemyHealth(enemy));
			Play.Wait(1);
			Play.Click(axe);
			Play.Wait(1.5f);
			Assert.Equal(-1, EnemyHealth(enemy));
		}
	}

	[Fact]
	public void Enemies_get_a_random_model_attack_in_reach_stagger_fade_and_die() {
		var rider = Play.Level(1);
		Assert.Equal(2, enemy_movement.total_enemy);
		GameObject enemy = Enemy(1);
		var looks = enemy.GetComponent<emeny_selection>();
		// player_type picks the heavy or harlay model and the other is inactive; the bike texture
		// sits on bike_crb for heavy and bike_body for harlay.
		GameObject model = looks.player_type ? looks.heavy : looks.harlay;
		Assert.True(model.activeSelf && !(looks.player_type ? looks.harlay : looks.heavy).activeSelf);
		Renderer bike = model.transform.FindChild(looks.player_type ? "bike_crb" : "bike_body").renderer;
		Assert.StartsWith("enemy_bike_", bike.material.mainTexture.name);
		Alongside(rider, 1);
		Play.Click("punch");
		Play.Wait(0.6f);
		Assert.Equal("unstable", model.animation.playing);
		// The stagger swaps the bike to the very mat[1] material, not a copy.
		Assert.Same(looks.mat[1], bike.material);
		Until(() => rider.health < 10, 3);
		// After the next hit the material fades to an alpha of 0.6 to 0.7; the one after that
		// kills the enemy and lowers the static count from 2 to 1.
		Hit(1, "punch");
		Assert.InRange(bike.material.color.a, 0.6f, 0.7f);
		Hit(1, "punch");
		Assert.Equal(1, enemy_movement.total_enemy);
		Assert.Equal("death", model.animation.playing);
		Until(() => !enemy.activeSelf, 8);
	}

	[Fact]
	public void On_level_3_a_killed_enemy_comes_back_ahead_armed_and_stronger() {
		var rider = Play.Level(3);
		Alongside(rider, 1);
		Kill(1, "punch");
		// A killed enemy reappears more than 20 ahead of the rider along x and is counted again.
		Until(() => Enemy(1).transform.position.x > rider.transform.position.x + 20, 8);
		Assert.Equal(2, enemy_movement.total_enemy);
		Play.Wait(0.3f);
		Assert.Equal(6, EnemyHealth(1));
		var attack = Enemy(1).GetComponent<enemy_attack>();
		Assert.Contains(attack.ammo_at_back, a => a.activeSelf);
	}

	[Fact]
	public void The_boss_swings_at_the_rider_and_five_axe_hits_kill_it_for_100() {
		var rider = Play.Level(2);
		GameObject boss = Play.Find("boss");
		var life = boss.GetComponent<dirt_bike_movement>();
		Until(() => rider.health < 10);
		Assert.Equal("axe_left", Play.Find("boss/boss_rider").animation.playing);
		// A kick on the boss shocks the rider instead.
		Play.Wait(0.7f);
		// Waits for the rider to be on the boss's +z side, closer than 0.6.
		Until(() => rider.transform.position.z - boss.transform.position.z is > 0 and < 0.6f);
		float health = rider.health;
		Play.Click("kick");
		Play.Wait(0.6f);
		Assert.Equal(health - 1, rider.health);
		Assert.True(Play.Active("Canvas/play_mode/shock_indicator"));
		var score = Play.Get<calculate_score>("Canvas/play_mode/score");
		int before = 0;
		while (life.health > 0) {
			// Captured before each swing, so after the loop it holds the score just before the
			// killing blow, and the difference is that blow's reward.
			before = score.score;
			// Axe on the boss's side: left when it is at larger z, as with enemy 1 above.
			Play.Click(boss.transform.position.z > rider.transform.position.z ? "hand_hit_ammo_left" : "hand_hit_ammo_right");
			Play.Wait(1.3f);
		}
		Assert.True(rider.health > 0);
		Assert.Equal(100, score.score - before);
		Assert.Equal("+ 100", life.cash_got.text);
		Assert.Equal("Boss Biker Is Dead", Play.Get<EffectManager>("Canvas/play_mode/text_fx").Text);
		Until(() => !boss.activeSelf, 5);
	}

	[Fact]
	public void The_boss_steers_around_traffic_and_shoots_the_car_ahead_beside_the_rider() {
		Play.Level(2);
		GameObject boss = Play.Find("boss");
		// Half a second of tilt moves the rider toward -z; the boss must stay above -1.1 by x 70
		// and later make car_1 play its distraction clip.
		Host.Tilt(0.5f);
		Play.Wait(0.5f);
		Host.Tilt(0);
		Until(() => boss.transform.position.x > 70);
		Assert.True(boss.transform.position.z > -1.1f);
		Until(() => Play.Find("car_1").animation.playing == "cars_distraction", 20);
	}

	[Fact]
	public void Enemy_hits_lower_health_and_bar_until_the_fight_death_and_its_screen() {
		var rider = Play.Level(1);
		Alongside(rider, 1);
		// The first enemy hit takes health from 10 to 9 and the bar to 0.9.
		Until(() => rider.health == 9, 5);
		Assert.Equal(0.9f, Play.Get<Image>("Canvas/play_mode/health_bar/red").fillAmount, 3);
		Until(() => rider.health <= 0, 60);
		Assert.Equal("death", Play.Find("Player/heavy_bike/heavy").animation.playing);
		Assert.Equal("Keep Safe Distance From Bikers", rider.heavy.GetComponent<heavy_controller>().death_reason.text);
		// death_from_fight schedules the death screen; once it shows, time stops and Escape no
		// longer opens the pause menu.
		Until(() => Play.Active("Canvas/death_mode"), 9);
		Assert.Equal(0f, Time.timeScale);
		Play.Key(KeyCode.Escape);
		Assert.False(Play.Active("Canvas/pause_mode"));
	}

	[Fact]
	public void A_shock_the_rider_survives_shows_its_indicator_and_a_deadly_one_ends_the_ride() {
		var rider = Play.Level(2);
		var red = Play.Get<Image>("Canvas/play_mode/health_bar/red");
		rider.got_shock(2);
		Assert.Equal(8, rider.health);
		Assert.Equal(0.8f, red.fillAmount, 3);
		Assert.True(Play.Active("Canvas/play_mode/shock_indicator"));
		// A shock of 8 is deadly and runs death_from_electric_shock: its reason text, the
		// heavy_ragdoll object and the 0.5 time scale.
		rider.got_shock(8);
		Assert.Equal(0.7f, red.fillAmount, 3);
		Assert.Equal("Watch-out For Boss Biker With Bat ", rider.heavy.GetComponent<heavy_controller>().death_reason.text);
		Assert.True(Play.Active("Player/heavy_bike/heavy_ragdoll"));
		Assert.Equal(0.5f, Time.timeScale);
	}

	[Fact]
	public void The_harlay_rider_dies_in_a_crash_at_low_health() {
		var rider = Play.Level(1, false);
		var red = Play.Get<Image>("Canvas/play_mode/health_bar/red");
		// Health 3 so that one 3-point crash ends the ride.
		rider.health = 3;
		Host.Tilt(0.5f);
		Play.Wait(0.1f);
		Host.Tilt(0);
		Until(() => rider.health <= 0);
		Assert.Equal("Avoid Traffic Cars On Your Way", rider.harlay.GetComponent<harlay_control>().death_reason.text);
		Assert.Equal(0, red.fillAmount);
		Assert.True(Play.Active("Player/harlay_bike/harlay_ragdoll"));
		Until(() => Play.Active("Canvas/death_mode"));
		// The bike stops short of x 340 and lap_over never shows, so the death was not a finish.
		Assert.Equal(0, rider.rigidbody.velocity.magnitude);
		Assert.True(rider.transform.position.x < 340);
		Assert.False(Play.Active("Canvas/lap_over"));
	}

	[Fact]
	public void Near_misses_score_10_and_a_close_pass_30_with_the_point_arc() {
		var rider = Play.Level(1);
		// By x 130 the close pass has scored 30 and shown the point arc; a near miss before x 160
		// adds 10.
		Until(() => rider.transform.position.x > 130);
		Assert.Equal("30", Text("Canvas/play_mode/score"));
		Assert.True(Play.Active("Canvas/play_mode/point_arc"));
		Until(() => rider.transform.position.x > 160);
		Assert.Equal("40", Text("Canvas/play_mode/score"));
	}

	[Fact]
	public void With_every_enemy_dead_the_finish_stops_the_bike_and_unlocks_level_2() {
		var rider = Play.Level(1);
		Alongside(rider, 1);
		Kill(1, "punch");
		Alongside(rider, 2);
		Kill(2, "kick");
		Until(() => Play.Active("Canvas/lap_over"), 60);
		Assert.Equal(0, rider.rigidbody.velocity.magnitude);
		Assert.True(Play.Get<lap_complete>("finish").pointer.transform.localPosition.y > 390);
		Assert.Equal("LEVEL COMPLETE", Text("Canvas/lap_over/game_over_msg"));
		Assert.Equal(1, Play.Saved("Level_2"));
		Play.Wait(2);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void Reaching_the_finish_with_enemies_alive_loses() {
		Play.Level(1);
		Host.Tilt(0.5f);
		Until(() => Play.Active("Canvas/lap_over"), 60);
		Assert.Equal("YOU LOOSE BECAUSE ENEMY BIKERS ARE STILL ALIVE", Text("Canvas/lap_over/game_over_msg"));
		Assert.Equal(0, Play.Saved("Level_2"));
	}

	[Fact]
	public void Pause_resume_restart_and_menu_keep_the_runs_score() {
		var rider = Play.Level(1);
		Play.Key(KeyCode.Escape);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Active("Canvas/pause_mode"));
		Play.Click("pause_resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.Active("Canvas/play_mode"));
		Until(() => rider.transform.position.x > 130);
		Play.Key(KeyCode.Escape);
		// Restart saves the run's 30 points under Score and reloads level_1; the static enemy
		// count is back at 2 shortly after.
		Play.Click("reset");
		Assert.Equal(30, Play.Saved("Score"));
		Assert.Equal("level_1", Application.loadedLevelName);
		Play.Wait(0.1f);
		Assert.Equal(2, enemy_movement.total_enemy);
		Play.Key(KeyCode.Escape);
		Play.Click("move_to_menu");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(30, Play.Saved("Score"));
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void The_boost_button_pulses_and_wheels_and_gear_spin() {
		Play.Level(1);
		var button = Play.Get<Image>("Canvas/play_mode/boost_btn");
		float alpha = button.color.a;
		Play.Wait(0.1f);
		// Alpha drops 0.03 a frame: 0.1 s is 6 frames at 60 a second, 0.18 in all.
		Assert.Equal(alpha - 6 * 0.03f, button.color.a, 3);
		Transform wheel = Play.Find("Player/heavy_bike/heavy/front_wheel").transform, gear = Play.Find("Canvas/play_mode/pause_resume").transform;
		float spin = wheel.localEulerAngles.x, turn = gear.localEulerAngles.z;
		Play.Wait(Host.FrameTime);
		// One frame turns the wheel by 340 modulo 360, that is 20° backward.
		Assert.Equal((spin + 340) % 360, wheel.localEulerAngles.x, 2);
		Play.Wait(59 / 60f);
		// One frame plus 59 more since the capture make a second, in which the gear turns by 310
		// modulo 360.
		Assert.Equal((turn + 310) % 360, gear.localEulerAngles.z, 2);
	}
}
