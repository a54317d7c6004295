// The host's part: builds one level as the game's scene holds it, then steps it with scripted input and
// prints what it sees once a simulated second.
using System;
using AdmobAssets.AdmobTapIS2B;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Seconds per step, so frame / 10 is the whole simulated second and the status line prints on
	/// every tenth frame, ten lines over 100 frames.
	/// </summary>
	const float Frame = 0.1f;

	static GameObject Make(string name, Vector3 position, string tag = "Untagged") {
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.position = position;
		return o;
	}

	public static void Main() {
		GameObject player = Make("PlayerCar", new Vector3(15, 0, 80), "Player");
		player.AddComponent<Collider>();

		Transform path = Make("Path", new Vector3(15, 0, 15)).transform;
		// The four corners form a 30-unit square centred on Path's position (15, 0, 15) and become
		// Path's children in this order.
		Vector3[] waypoints = { new Vector3(0, 0, 30), new Vector3(30, 0, 30), new Vector3(30, 0, 0), new Vector3(0, 0, 0) };
		foreach (Vector3 p in waypoints)
			Make("Waypoint", p).transform.parent = path;

		// The enemy starts on the last corner, about 81.4 units from the player: sqrt(15 * 15 + 80
		// * 80) = sqrt(6625).
		GameObject enemy = Make("EnemyCar", new Vector3(0, 0, 0), "Enemy");
		enemy.AddComponent<Collider>();
		Rigidbody body = enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<AudioSource>();
		AICarScript ai = enemy.AddComponent<AICarScript>();
		ai.pathGroup = path;
		ai.currentPathObj = 1;
		ai.distFromPath = 5;
		ai.isControll = true;
		ai.wheelFL = enemy.AddComponent<WheelCollider>();
		ai.wheelFR = enemy.AddComponent<WheelCollider>();
		ai.wheelRL = enemy.AddComponent<WheelCollider>();
		ai.wheelRR = enemy.AddComponent<WheelCollider>();
		// No wheel simulation runs, so the rear wheels keep whatever radius and rpm the host sets
		// here.
		ai.wheelRL.radius = ai.wheelRR.radius = 0.4f;
		ai.wheelRL.rpm = ai.wheelRR.rpm = 250;
		EnemyAI chase = enemy.AddComponent<EnemyAI>();
		// Only the path AI starts enabled; the status line reports path or chase from ai.enabled.
		chase.enabled = false;
		chase.range = 20;
		chase.range2 = 25;
		chase.stop = 3;
		chase.moveSpeed = 8;
		Activation3 switcher = enemy.AddComponent<Activation3>();
		switcher.ch = chase;
		switcher.AI = ai;
		switcher.fighter = player.transform;
		switcher.activationdistance = 20;

		GameObject ads = Make("Ads", new Vector3());
		adscript adverts = ads.AddComponent<adscript>();
		adverts.un = ads.AddComponent<Unity_Add>();
		adverts.un.unityAdId = "example-game";
		adverts.x = ads.AddComponent<AdmobVNTIS_Interstitial>();
		GameObject manager = Make("GameManager", new Vector3());
		manager.AddComponent<AudioSource>();
		GUISkin skin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle() } };
		GamePlay play = manager.AddComponent<GamePlay>();
		play.carScript = player;
		play.guiSkin = skin;
		play.Paused = new Texture { name = "Paused" };
		GameOverScript over = manager.AddComponent<GameOverScript>();
		over.carScript = player;
		over.guiSkin = skin;
		over.GameOver = new Texture { name = "GameOver" };

		for (int frame = 1; frame <= 100; frame++) {
			// Inputs are cleared each frame, so each scripted press lasts exactly one frame and
			// reads as down in that frame only.
			Input.keys.Clear();
			Input.mouseButton = false;
			if (frame == 61)
				Input.keys.Add(KeyCode.Escape);
			if (frame == 71) {
				// At 1280 by 720 this is (627.2, 468); GUI.Button measures y from the top, so the
				// click lands at y = 720 - 468 = 252.
				Input.mousePosition = new Vector3(Screen.width * 0.49f, Screen.height * 0.65f, 0);
				Input.mouseButton = true;
			}
			if (frame == 81)
				DamageManager1.isGameOver = true;
			Engine.Step(Frame);

			// What physics would do: the path AI's steering turns and drives the enemy car, and the player
			// drives toward it.
			if (ai.enabled && ai.wheelRL.motorTorque > 0) {
				// Time.deltaTime already includes timeScale, so a timeScale of 0 freezes these
				// moves; at timeScale 1 a steer angle of 10 turns the car 10 * 4 * 0.1 = 4 degrees
				// per frame.
				enemy.transform.Rotate(0, ai.wheelFL.steerAngle * 4 * Time.deltaTime, 0);
				body.velocity = enemy.transform.forward * 10;
				enemy.transform.position += body.velocity * Time.deltaTime;
			}
			Vector3 toEnemy = enemy.transform.position - player.transform.position;
			// FindWithTag skips inactive objects, so the player stops moving once its object is
			// deactivated; stopping within 4 units also keeps the division below away from zero.
			if (GameObject.FindWithTag("Player") != null && toEnemy.magnitude > 4)
				player.transform.position += toEnemy / toEnemy.magnitude * 9 * Time.deltaTime;

			if (frame % 10 == 0)
				Console.WriteLine("t={0}s enemy {1} steer {2:F1} waypoint {3} {4} player {5} distance {6:F1} timeScale {7} paused {8}",
					frame / 10, enemy.transform.position, ai.wheelFL.steerAngle, ai.currentPathObj, ai.enabled ? "path" : "chase",
					player.transform.position, toEnemy.magnitude, Time.timeScale, GamePlay.isPause);
		}
	}
}
