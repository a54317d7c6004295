/*
 * Drives each AI, turret, pickup and wheel script through a freshly reset scene built with the
 * Scene helpers. It steps the engine in 0.02 s frames with Engine.Step or Run and asserts on the
 * transforms, wheel colliders and flags the scripts leave behind. Several checks read static state
 * that outlives one object, such as GunShooter.Shooting, GunShooter1.Shooting and
 * Enemy_a1_v2.player, so the tests rely on running one at a time. Car builds the path group and
 * waypoints that the AICarScript tests share, and Switchable builds the trigger sphere and chase
 * component that the radius tests share.
 */
using System;
using UnityEngine;
using Xunit;

// The AI cars, turrets and marines.
public class CarTests : Scene {
	[Fact]
	public void AICArPatrolsBetweenItsTargetsTurningByYawOnly() {
		Transform target = Make("Target", new Vector3(0, 0, 10)).transform;
		Transform target2 = Make("Target2", new Vector3(10, 0, 10)).transform;
		AICAr car = Add<AICAr>("Car");
		car.gameObject.AddComponent<Rigidbody>();
		car.target = target;
		car.target2 = target2;
		car.target3 = Make("Target3", new Vector3(-50, 0, -50)).transform;
		car.speed = 10;
		int frames = 0;
		// The post-increment caps the loop at 200 frames, 4 s of game time. Hitting the cap leaves
		// frames at 201, which the check after the loop reports as never arriving.
		while (car.transform.position != target2.position && frames++ < 200) {
			Engine.Step(Frame);
			// Checked on every frame: pitch and roll must stay at 0 to three places, so the car
			// turns about the vertical axis only.
			Assert.Equal(0, car.transform.eulerAngles.x, 3);
			Assert.Equal(0, car.transform.eulerAngles.z, 3);
		}
		Assert.True(frames < 200, "never reached target2");
		// After reaching target2, the distance to the first target must shrink. At speed 10, the
		// 0.2 s run covers about 2 units.
		float distance = Vector3.Distance(car.transform.position, target.position);
		Run(0.2f);
		Assert.True(Vector3.Distance(car.transform.position, target.position) < distance);
		// The Rigidbody added before the run must end up kinematic.
		Assert.True(car.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void AICarScriptDrivesItsWaypointPath() {
		// The path group stands at (0,0,-100) with waypoints (10,0,10) and (0,0,60), so path holds
		// three entries: the group itself at index 0, then the two waypoints.
		AICarScript ai = Car(new Vector3(0, 0, -100), new Vector3(10, 0, 10), new Vector3(0, 0, 60));
		// Index 1 aims the car at (10,0,10); the moves below show that coming within distFromPath
		// 5 of a waypoint advances the index.
		ai.currentPathObj = 1;
		ai.distFromPath = 5;
		ai.isControll = true;
		ai.wheelRL.radius = 0.4f;
		ai.wheelRL.rpm = 500;
		// Read on the first frame; the car's AudioSource volume is expected to take this value.
		PlayerPrefs.SetFloat("SoundVol", 0.3f);
		Engine.Step(Frame);
		Assert.Same(ai.pathGroup, ai.path[0]);
		Assert.Equal(new Vector3(10, 0, 10), ((Transform)ai.path[1]).position);
		// From the origin facing +z, the waypoint (10,0,10) has x over distance 10/√200 ≈ 0.707.
		// Full steer is therefore scaled to maxSteer·sin 45°, the same on both front wheels.
		Assert.Equal(ai.maxSteer * Math.Sin(Math.PI / 4), ai.wheelFL.steerAngle, 3);
		Assert.Equal(ai.wheelFL.steerAngle, ai.wheelFR.steerAngle);
		Assert.Equal(1, ai.currentPathObj);
		// The expected speed comes from the rear-left wheel's radius 0.4 and 500 rpm. At this
		// speed, full maxTorque drives both rear wheels with no brake.
		Assert.Equal(72, ai.currentSpeed);
		Assert.Equal(ai.maxTorque, ai.wheelRL.motorTorque);
		Assert.Equal(ai.maxTorque, ai.wheelRR.motorTorque);
		Assert.Equal(0, ai.wheelRL.brakeTorque);
		Assert.Equal(0.3f, ai.GetComponent<AudioSource>().volume);
		// (9,0,9) is √2 ≈ 1.41 from the waypoint, inside 5, so the index advances to 2.
		ai.transform.position = new Vector3(9, 0, 9);
		Engine.Step(Frame);
		Assert.Equal(2, ai.currentPathObj);
		// (0,0,58) is 2 from the last waypoint, so the index passes 2; with three path entries it
		// wraps to 0.
		ai.transform.position = new Vector3(0, 0, 58);
		Engine.Step(Frame);
		Assert.Equal(0, ai.currentPathObj);
	}

	[Fact]
	public void AICarScriptBrakesAboveTopSpeedReversesAndLeavesTorqueInASector() {
		AICarScript ai = Car(new Vector3(0, 0, -100), new Vector3(0, 0, 100));
		ai.isControll = true;
		ai.wheelRL.radius = 0.4f;
		// 2000 rpm pushes the speed over the top: motor torque drops to 0 and both rear wheels
		// brake with decellarationSpeed.
		ai.wheelRL.rpm = 2000;
		Engine.Step(Frame);
		Assert.Equal(0, ai.wheelRL.motorTorque);
		Assert.Equal(ai.decellarationSpeed, ai.wheelRL.brakeTorque);
		Assert.Equal(ai.decellarationSpeed, ai.wheelRR.brakeTorque);
		// Back under the limit with reversing set, both rear wheels get the full torque negated.
		ai.wheelRL.rpm = 500;
		ai.reversing = true;
		Engine.Step(Frame);
		Assert.Equal(-ai.maxTorque, ai.wheelRL.motorTorque);
		Assert.Equal(-ai.maxTorque, ai.wheelRR.motorTorque);
		// With inSector set, a preset torque of 7 survives even at 2000 rpm, so the rear-left
		// motor torque is left untouched.
		ai.inSector = true;
		ai.wheelRL.motorTorque = 7;
		ai.wheelRL.rpm = 2000;
		Engine.Step(Frame);
		Assert.Equal(7, ai.wheelRL.motorTorque);
	}

	[Fact]
	public void AICarScriptSensorsBrakeForABlockAheadAndSteerAroundItOrOneAtTheCorner() {
		AICarScript ai = Car(new Vector3(0, 0, -100), new Vector3(0, 0, 100));
		// A RoadBlock-tagged collider 5 ahead and 0.2 to the side. One frame later, flag is 1, the
		// front-left wheel steers 50 and the rear wheels brake.
		Transform block = Make("Block", new Vector3(0.2f, 0, 5), "RoadBlock").transform;
		block.gameObject.AddComponent<Collider>();
		Engine.Step(Frame);
		Assert.Equal(1, ai.flag);
		Assert.Equal(50, ai.wheelFL.steerAngle);
		Assert.Equal(ai.decellarationSpeed, ai.wheelRL.brakeTorque);
		// Shifted sideways by frontSensorSideDist, the block is met at the corner: both front
		// wheels steer -50 and no brake is applied.
		block.position = new Vector3(ai.frontSensorSideDist, 0, 5);
		Engine.Step(Frame);
		Assert.Equal(1, ai.flag);
		Assert.Equal(-50, ai.wheelFL.steerAngle);
		Assert.Equal(-50, ai.wheelFR.steerAngle);
		Assert.Equal(0, ai.wheelRL.brakeTorque);
	}

	[Fact]
	public void AICarScriptRespawnsAStuckCarAtThePreviousWaypoint() {
		// With currentPathObj 2, the previous waypoint is path[1], (50,0,50).
		AICarScript ai = Car(new Vector3(0, 0, -100), new Vector3(50, 0, 50), new Vector3(-50, 0, 100));
		ai.currentPathObj = 2;
		// A 10° roll; the first frame must level it without moving the car.
		ai.transform.eulerAngles = new Vector3(0, 0, 10);
		Engine.Step(Frame);
		Assert.Equal(0, ai.transform.localEulerAngles.z, 3);
		Assert.Equal(new Vector3(), ai.transform.position);
		Rigidbody body = ai.GetComponent<Rigidbody>();
		Run(2);
		// One frame of forward velocity interrupts the rest, so the next 2 s still bring no
		// respawn.
		body.velocity = new Vector3(0, 0, 5);
		Engine.Step(Frame);
		body.velocity = new Vector3();
		Run(2);
		Assert.Equal(new Vector3(), ai.transform.position);
		// 3.1 s after moving, the car is put back on path[1]; a respawn therefore needs more than
		// 2 s and at most about 3.1 s of rest.
		Run(1.1f);
		Assert.Equal(((Transform)ai.path[1]).position, ai.transform.position);
	}

	[Fact]
	public void ActivationShootsWhileTheFighterIsNear() {
		Activation turret = Add<Activation>("Turret");
		// The fighter 5 away is within activationdistance 10, so the static GunShooter1.Shooting
		// turns on; at 20 away it turns off.
		turret.fighter = Make("Fighter", new Vector3(5, 0, 0)).transform;
		turret.activationdistance = 10;
		Engine.Step(Frame);
		Assert.True(GunShooter1.Shooting);
		turret.fighter.position = new Vector3(20, 0, 0);
		Engine.Step(Frame);
		Assert.False(GunShooter1.Shooting);
	}

	[Fact]
	public void Activation1AimsAndShootsWhileTheEnemyIsNearTheFighter() {
		// The Enemy-tagged object sits 5 from the fighter. The Tracker is enabled and
		// GunShooter.Shooting, a separate flag from GunShooter1's, is set.
		Make("Enemy", tag: "Enemy");
		Activation1 marine = Add<Activation1>("Marine");
		marine.marines = Add<Tracker>("Aim", new Vector3(0, 0, -5));
		marine.fighter = Make("Fighter", new Vector3(5, 0, 0)).transform;
		marine.activationdistance = 10;
		Engine.Step(Frame);
		Assert.True(marine.marines.enabled);
		Assert.True(GunShooter.Shooting);
		marine.fighter.position = new Vector3(20, 0, 0);
		Engine.Step(Frame);
		Assert.False(marine.marines.enabled);
		Assert.False(GunShooter.Shooting);
	}

	[Fact]
	public void Activation2CountsTheExactDistanceAndFollowsANewEnemy() {
		GameObject enemy = Make("Enemy", tag: "Enemy");
		Activation2 marine = Add<Activation2>("Marine");
		marine.marines = Add<Tracker>("Aim", new Vector3(0, 0, -5));
		// Exactly 10 from the enemy, equal to activationdistance, still activates.
		marine.fighter = Make("Fighter", new Vector3(10, 0, 0)).transform;
		marine.activationdistance = 10;
		Engine.Step(Frame);
		Assert.True(marine.marines.enabled);
		Assert.True(GunShooter1.Shooting);
		// With the first enemy inactive, the test expects the distance to be measured to the new
		// enemy, 30 from the fighter, so both switch off.
		enemy.SetActive(false);
		Make("Enemy2", new Vector3(40, 0, 0), "Enemy");
		Engine.Step(Frame);
		Assert.False(marine.marines.enabled);
		Assert.False(GunShooter1.Shooting);
	}

	[Fact]
	public void Activation3SwitchesBetweenThePathAndTheChase() {
		AICarScript ai = Car(new Vector3(0, 0, -100), new Vector3(0, 0, 100));
		EnemyAI chase = ai.gameObject.AddComponent<EnemyAI>();
		Activation3 switcher = ai.gameObject.AddComponent<Activation3>();
		switcher.ch = chase;
		switcher.AI = ai;
		switcher.activationdistance = 10;
		// Within 10 the chase runs and the path AI stops; 50 away they swap back.
		switcher.fighter = Make("Player", new Vector3(0, 0, 5), "Player").transform;
		Engine.Step(Frame);
		Assert.True(chase.enabled);
		Assert.False(ai.enabled);
		switcher.fighter.position = new Vector3(0, 0, 50);
		Engine.Step(Frame);
		Assert.False(chase.enabled);
		Assert.True(ai.enabled);
	}

	[Fact]
	public void EnemyAIFindsThePlayerAndChasesIt() {
		Transform player = Make("Player", new Vector3(0, 0, 5), "Player").transform;
		EnemyAI enemy = Add<EnemyAI>("Enemy");
		// Beyond stop 2, one frame finds the Player-tagged target and moves moveSpeed·0.02 along z
		// toward it.
		enemy.stop = 2;
		Engine.Step(Frame);
		Assert.Same(player, enemy.target);
		Assert.Equal(enemy.moveSpeed * Frame, enemy.transform.position.z, 4);
	}

	[Fact]
	public void EnemyAIOnlyTurnsWhenCloserThanStopOrInTheOuterBand() {
		// Closer than stop 2, the enemy stays put but turns so its forward gains positive x.
		Transform player = Make("Player", new Vector3(1.5f, 0, 0), "Player").transform;
		EnemyAI enemy = Add<EnemyAI>("Enemy");
		enemy.stop = 2;
		Run(0.2f);
		Assert.Equal(new Vector3(), enemy.transform.position);
		Assert.True(enemy.transform.forward.x > 0.1f);
		// Exactly range away, on the other side, it still doesn't move.
		player.position = new Vector3(-enemy.range, 0, 0);
		Run(0.2f);
		Assert.Equal(new Vector3(), enemy.transform.position);
	}

	[Fact]
	public void EnemyA1V2ChasesThePlayerAtTwiceItsSpeed() {
		// player is static, so it is set before the enemy exists and cleared at the end so later
		// tests don't see this transform.
		Enemy_a1_v2.player = Make("Player", new Vector3(0, 0, 100)).transform;
		Enemy_a1_v2 enemy = Add<Enemy_a1_v2>("Enemy");
		Run(1);
		// After 1 s the gap of 100 shrinks by 2·speed.
		Assert.Equal(100 - 2 * enemy.speed, Vector3.Distance(enemy.transform.position, Enemy_a1_v2.player.position), 2);
		Enemy_a1_v2.player = null;
	}

	[Fact]
	public void NearestFollowsWhicheverObjectIsNearestNow() {
		// High is √125 ≈ 11.2 away and Low √2 ≈ 1.41, so Low is picked; moved to about 70.7 away,
		// it loses to High.
		GameObject high = Make("High", new Vector3(3, 10, 4), "Pickup");
		GameObject low = Make("Low", new Vector3(1, 0, 1), "Pickup");
		nearest seeker = Add<nearest>("Seeker");
		seeker.otherTrans = seeker.transform;
		seeker.searchTag = "Pickup";
		Engine.Step(Frame);
		Assert.Same(low.transform, seeker.nearestObj);
		low.transform.position = new Vector3(50, 0, 50);
		Engine.Step(Frame);
		Assert.Same(high.transform, seeker.nearestObj);
	}

	[Fact]
	public void PartclsExplodesOnlyWhenThePlayerHitsIt() {
		// The prefab itself is tagged Boom and is yawed 90° far below, so a spawned copy can be
		// told apart by count, position and rotation.
		GameObject prefab = Make("Explosion", new Vector3(0, -50, 0), "Boom");
		prefab.transform.eulerAngles = new Vector3(0, 90, 0);
		partcls mine = Add<partcls>("Mine", new Vector3(3, 0, 3));
		mine.gameObject.AddComponent<Collider>();
		mine.explosionPrefab = prefab.transform;
		Transform stranger = Make("Stranger", new Vector3(30, 0, 0)).transform;
		stranger.gameObject.AddComponent<Collider>();
		Transform player = Make("Player", new Vector3(-30, 0, 0), "Player").transform;
		player.gameObject.AddComponent<Collider>();
		// A first frame with every collider apart, so the overlaps made after it are new contacts.
		Engine.Step(Frame);
		stranger.position = mine.transform.position;
		Engine.Step(Frame);
		Assert.Single(GameObject.FindGameObjectsWithTag("Boom"));
		player.position = mine.transform.position;
		Engine.Step(Frame);
		GameObject[] booms = GameObject.FindGameObjectsWithTag("Boom");
		Assert.Equal(2, booms.Length);
		// booms[1] is taken as the spawned explosion: at the mine with identity rotation, not the
		// prefab's yaw.
		Assert.Equal(mine.transform.position, booms[1].transform.position);
		Assert.Equal(0, Quaternion.Angle(Quaternion.identity, booms[1].transform.rotation), 3);
	}

	// An enemy car whose trigger sphere switches it between its path and the chase of a far player.
	static (EnemyAI, AICarScript) Switchable() {
		// The player stays 200 away, well outside the radius-5 trigger, so only the objects each
		// test moves change the switch.
		Make("Player", new Vector3(0, 0, 200), "Player");
		AICarScript ai = Car(new Vector3(0, 0, -100), new Vector3(0, 0, 100));
		Collider sphere = ai.gameObject.AddComponent<Collider>();
		sphere.isTrigger = true;
		sphere.radius = 5;
		return (ai.gameObject.AddComponent<EnemyAI>(), ai);
	}

	[Fact]
	public void RadiusChasesWhileACubeIsInside() {
		(EnemyAI chase, AICarScript ai) = Switchable();
		radius zone = ai.gameObject.AddComponent<radius>();
		zone.ch = chase;
		zone.AI = ai;
		// The lowercase "cube" tag is what this zone reacts to; 30 is outside the sphere and 3
		// inside.
		Transform cube = Make("Cube", new Vector3(0, 0, 30), "cube").transform;
		cube.gameObject.AddComponent<Collider>();
		Engine.Step(Frame);
		Assert.False(chase.enabled);
		cube.position = new Vector3(0, 0, 3);
		Engine.Step(Frame);
		Assert.True(chase.enabled);
		Assert.False(ai.enabled);
		cube.position = new Vector3(0, 0, 30);
		Engine.Step(Frame);
		Assert.False(chase.enabled);
		Assert.True(ai.enabled);
	}

	[Fact]
	public void Radius1ChasesWhenAShieldEntersAndStopsWhenACubeLeaves() {
		(EnemyAI chase, AICarScript ai) = Switchable();
		radius1 zone = ai.gameObject.AddComponent<radius1>();
		zone.ch = chase;
		zone.AI = ai;
		Transform shield = Make("Shield", new Vector3(0, 0, 30), "shield").transform;
		shield.gameObject.AddComponent<Collider>();
		Transform cube = Make("Cube", new Vector3(0, 0, -30), "cube").transform;
		cube.gameObject.AddComponent<Collider>();
		Engine.Step(Frame);
		shield.position = new Vector3(0, 0, 3);
		Engine.Step(Frame);
		Assert.True(chase.enabled);
		Assert.False(ai.enabled);
		// The shield leaving while a cube enters keeps the chase on; only the cube leaving ends
		// it.
		shield.position = new Vector3(0, 0, 30);
		cube.position = new Vector3(0, 0, -3);
		Engine.Step(Frame);
		Assert.True(chase.enabled);
		cube.position = new Vector3(0, 0, -30);
		Engine.Step(Frame);
		Assert.False(chase.enabled);
		Assert.True(ai.enabled);
	}

	[Fact]
	public void RotatewheelSpinsAboutLocalXUnlessTimeIsFrozen() {
		rotatewheel wheel = Add<rotatewheel>("Wheel");
		Run(1);
		// 150° in 1 s about local x, whose world direction stays (1,0,0).
		Assert.Equal(150, Quaternion.Angle(Quaternion.identity, wheel.transform.rotation), 1);
		Assert.Equal(1, wheel.transform.right.x, 4);
		Quaternion turned = wheel.transform.rotation;
		// With time scale 0, another second leaves the rotation unchanged.
		Time.timeScale = 0;
		Run(1);
		Assert.Equal(turned, wheel.transform.rotation);
	}

	[Fact]
	public void SreachRangeAimsAndShootsWhileTheEnemyIsInTheLight() {
		Transform enemy = Make("Enemy", new Vector3(5, 0, 0), "Enemy").transform;
		sreachRange search = Add<sreachRange>("Searchlight");
		search.marines = Add<Tracker>("Aim", new Vector3(0, 0, -5));
		search.myLight = search.gameObject;
		// The light's range 10 is the reach: the enemy at 5 is aimed and shot at; at 20 both stop.
		search.gameObject.AddComponent<Light>().range = 10;
		Engine.Step(Frame);
		Assert.True(search.marines.enabled);
		Assert.True(GunShooter.Shooting);
		enemy.position = new Vector3(20, 0, 0);
		Engine.Step(Frame);
		Assert.False(search.marines.enabled);
		Assert.False(GunShooter.Shooting);
	}
}
