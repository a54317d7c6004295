/*
 * Feeds touches, mouse state and held keys through the static Input fields and steps the engine.
 * It then checks where GUI textures, dragged objects, the player and the turret end up, and what
 * Engine.log records for logs, cursor drawing and screenshots. TouchMovesThePlayer runs the same
 * up-and-down check for Touch1 and Touch2.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Touch, mouse and key input, aiming, the cursor and screenshots.
public class InputTests : Scene {
	/// <summary>
	/// Replaces all touches with this single one, then runs a frame so the scripts read it.
	/// </summary>
	static void Touch(TouchPhase phase, float x, float y) {
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
		Engine.Step(Frame);
	}

	[Fact]
	public void TMovesTheTextureToTheFirstMovingTouch() {
		GUITexture gesture = Make("Gesture").AddComponent<GUITexture>();
		gesture.pixelInset = new Rect(0, 0, 64, 32);
		Add<t>("Touch").touchGesture = gesture;
		Touch(TouchPhase.Moved, 100, 200);
		// The inset moves to the touch point and keeps its 64 × 32 size.
		Assert.Equal(new Rect(100, 200, 64, 32), gesture.pixelInset);
	}

	[Fact]
	public void ToucDragsWhatTheMousePicksAtItsHeight() {
		Camera camera = Add<Camera>("Camera", new Vector3(0, 20, 0));
		// Looking straight down from 20 up, screen x maps to world x and screen y to world z.
		camera.transform.eulerAngles = new Vector3(90, 0, 0);
		camera.gameObject.AddComponent<touc>();
		Transform box = Make("Box", new Vector3(2, 1, 3)).transform;
		box.gameObject.AddComponent<Collider>();
		Input.mousePosition = camera.WorldToScreenPoint(box.position);
		Input.mouseButton = true;
		Engine.Step(Frame);
		Input.mousePosition += new Vector3(72, 36, 0);
		Engine.Step(Frame);
		// World units per pixel of the orthographic view. The 72, 36 pixel drag moves the box that
		// far in x and z with y kept at 1; strings compare at printed precision.
		float unitsPerPixel = camera.orthographicSize / (Screen.height / 2f);
		Vector3 dragged = new Vector3(2 + 72 * unitsPerPixel, 1, 3 + 36 * unitsPerPixel);
		Assert.Equal(dragged.ToString(), box.position.ToString());
		// Once the button is released, further mouse motion leaves the box where it was.
		Input.mouseButton = false;
		Engine.Step(Frame);
		Input.mousePosition += new Vector3(72, 0, 0);
		Engine.Step(Frame);
		Assert.Equal(dragged.ToString(), box.position.ToString());
	}

	[Fact]
	public void TouchmoveLogsATouchBeginningOnItsFixedInset() {
		GameObject button = Make("Button");
		button.AddComponent<GUITexture>();
		touchmove move = button.AddComponent<touchmove>();
		Engine.Step(Frame);
		// The inset spans x 0–134 and y 350–390, so (500,500) misses and (50,370) hits.
		Assert.Equal(new Rect(0, 350, 134, 40), move.gui.pixelInset);
		Touch(TouchPhase.Began, 500, 500);
		Assert.False(Logged("logged"));
		Touch(TouchPhase.Began, 50, 370);
		Assert.True(Logged("logged"));
	}

	// A tap on the texture in the lower half moves the player up, one in the upper half moves it down.
	static void TouchMovesThePlayer(Action<GameObject, GUITexture> wire) {
		GameObject player = Make("Player");
		GUITexture texture = Make("Button").AddComponent<GUITexture>();
		texture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		wire(player, texture);
		Engine.Step(Frame);
		Touch(TouchPhase.Began, 10, Screen.height * 0.2f);
		// 0.2 of the height is the lower half: one frame lifts the player 0.5·0.02. The touch at
		// 0.8 moves it back to 0.
		Assert.Equal(0.5f * Frame, player.transform.position.y, 5);
		Touch(TouchPhase.Began, 10, Screen.height * 0.8f);
		Assert.Equal(0, player.transform.position.y, 5);
	}

	[Fact]
	public void Touch1MovesThePlayerByTheHalfOfTheScreenTouched() {
		TouchMovesThePlayer((player, texture) => {
			Touch1 touch = Add<Touch1>("Touch");
			touch.player = player;
			touch.shootTextureRight = texture;
		});
	}

	[Fact]
	public void Touch2MovesThePlayerByTheHalfOfTheScreenTouched() {
		TouchMovesThePlayer((player, texture) => {
			Touch2 touch = Add<Touch2>("Touch");
			touch.player = player;
			touch.shootTextureRight = texture;
		});
	}

	[Fact]
	public void TrackerAimsAtTheEnemyOnlyWithinMaxAngle() {
		Tracker tracker = Add<Tracker>("Turret");
		tracker.transform.eulerAngles = new Vector3(0, 90, 0);
		double near = 20 * Math.PI / 180, far = 80 * Math.PI / 180;
		// 10 away at 20° elevation; aim is the rotation looking at the enemy from the turret at
		// the origin.
		Transform enemy = Make("Enemy", new Vector3((float)Math.Cos(near), (float)Math.Sin(near), 0) * 10, "Enemy").transform;
		Quaternion aim = Quaternion.LookRotation(enemy.position);
		Engine.Step(Frame);
		float before = Quaternion.Angle(aim, tracker.transform.rotation);
		Run(3);
		Assert.True(Quaternion.Angle(aim, tracker.transform.rotation) < before / 10);
		// At 80° elevation the enemy is outside maxAngle, so the turret keeps its earlier aim.
		enemy.position = new Vector3((float)Math.Cos(far), (float)Math.Sin(far), 0) * 10;
		Run(1);
		Assert.True(Quaternion.Angle(aim, tracker.transform.rotation) < before / 10);
	}

	[Fact]
	public void MousePointerHidesTheCursorAndDrawsItsImageAtThisObject() {
		Camera camera = Add<Camera>("EnemyCamera", new Vector3(0, 0, -10), "Enemy");
		mousePointer pointer = Add<mousePointer>("Pointer", new Vector3(1, 2, 0));
		pointer.cursorImage = new Texture2D { name = "cursor" };
		Engine.Step(Frame);
		Assert.False(Cursor.visible);
		Vector3 screen = camera.WorldToScreenPoint(pointer.transform.position);
		// GUI y runs down, so the screen y is flipped before scaling; the image is drawn 32 × 32.
		Rect drawn = new Rect(screen.x * 0.533f, (Screen.height - screen.y) * 0.19f, 32, 32);
		Assert.True(Logged("DrawTexture cursor " + drawn));
	}

	[Fact]
	public void RotateTurnsWithTheArrowKeysOnlyWhenSlow() {
		rotate car = Add<rotate>("Car");
		Rigidbody body = car.gameObject.AddComponent<Rigidbody>();
		Input.keys.Add(KeyCode.LeftArrow);
		Run(3 * Frame);
		// Three frames with LeftArrow held yaw the car 21° left, 7° a frame; at 5 units/s the key
		// no longer turns it.
		Assert.Equal(360 - 21, car.transform.eulerAngles.y, 3);
		body.velocity = new Vector3(5, 0, 0);
		Run(3 * Frame);
		Assert.Equal(360 - 21, car.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void ScreenshotSavesOneNumberedShotAFrameWhileZIsHeld() {
		Add<screenshot>("Camera");
		Input.keys.Add(KeyCode.Z);
		Run(3 * Frame);
		Input.keys.Remove(KeyCode.Z);
		Run(Frame);
		string[] shots = Engine.log.Where(line => line.StartsWith("CaptureScreenshot")).ToArray();
		// One shot per frame while Z is held, numbered from 0 with factor 2; none on the frame
		// after release.
		Assert.Equal(new[] { "CaptureScreenshot ScreenShot0.png x2", "CaptureScreenshot ScreenShot1.png x2", "CaptureScreenshot ScreenShot2.png x2" }, shots);
	}
}
