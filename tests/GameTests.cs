/*
 * These tests drive the example Scene through PlayerLoop.Step and SendMessage to check the game's
 * rules: blur following Up and Down, touchpad movement, winning at the dock, crashes and save-me,
 * giving up, the countdown and the trigger zones. xUnit builds a new instance for each test, so
 * each test gets a fresh Scene, whose constructor resets the stub's static scene list, prefs and
 * time. LosesInOneSecond is the shared check that the lose panel is still hidden, then appears
 * after a one-second frame and one further frame.
 */
using UnityEngine;
using Xunit;

// One class, so no two tests share the engine's static state at once.
public class GameTests
{
	readonly Scene scene = new();

	static void Send(Component to, string message, object value) => to.gameObject.SendMessage(message, value);

	void LosesInOneSecond()
	{
		Assert.False(Lost());
		PlayerLoop.Step(1);
		// The zero-length frame lets UITriger see a flag set during the previous frame. Its object
		// was created first, so its Update runs before the other scripts in any frame.
		PlayerLoop.Step(0);
		Assert.True(Lost());
	}

	bool Lost() => scene.losePanel.activeSelf;

	void Hit(GameObject other) => Send(scene.boat, "OnCollisionEnter", new Collision { gameObject = other });

	[Fact]
	public void BlurFollowsUpAndDownBetweenZeroAndTwenty()
	{
		float Blur(string button, int seconds)
		{
			// The held set is replaced, so each call holds only the named button for one frame of
			// the given length.
			Input.buttons = new() { button };
			PlayerLoop.Step(seconds);
			return scene.blurPlane.material.GetFloat("_blurSizeXY");
		}
		Assert.Equal(5, Blur("Up", 5));
		Assert.Equal(20, Blur("Up", 20));
		Assert.Equal(5, Blur("Down", 15));
		Assert.Equal(0, Blur("Down", 10));
	}

	[Fact]
	public void TouchpadGivesTheFingersMove()
	{
		Vector3? moved = null;
		scene.touchpad.ControllerMovedEvent += (move, pad) => moved = move;
		// The first frame lets TweakIfNeeded pick up the parent camera before any touch arrives.
		PlayerLoop.Step(1);
		Vector3 Touch(TouchPhase phase, float x)
		{
			Input.touches = new() { new Touch { fingerId = 1, position = new Vector2(x, 300), phase = phase } };
			PlayerLoop.Step(1);
			return scene.touchpad.CurrentAxisValues;
		}
		Touch(TouchPhase.Began, 400);
		Touch(TouchPhase.Stationary, 400);
		Assert.Equal(Vector3.zero, moved);
		Assert.Equal(new Vector3(1, 0, 0), Touch(TouchPhase.Moved, 430));
		scene.touchpad.IsAlwaysNormalized = false;
		Assert.Equal(new Vector3(0.5f, 0, 0), Touch(TouchPhase.Moved, 460));
		Assert.Equal(Vector3.zero, Touch(TouchPhase.Ended, 460));
	}

	[Fact]
	public void FourUnbrokenSecondsAtTheDockWin()
	{
		scene.Dock(5);
		Assert.True(scene.winPanel.activeSelf && scene.dock.audio.isPlaying);
		PlayerPrefs.SetString("gameover", "");
		scene.Dock(3);
		// Leaving after three seconds must not win, so the gameover pref stays as it was set
		// above.
		Send(scene.boat, "OnTriggerExit", scene.dock);
		PlayerLoop.Step(5);
		Assert.Equal("", PlayerPrefs.GetString("gameover"));
	}

	[Fact]
	public void FirstCrashOffersSaveMeAndALaterOneLoses()
	{
		var rock = new GameObject("Rock");
		Hit(scene.dock.gameObject);
		scene.boat.ignoreCollision = true;
		Hit(rock);
		Assert.False(scene.saveMePanel.activeSelf);
		scene.boat.ignoreCollision = false;
		Hit(rock);
		Assert.True(scene.saveMePanel.activeSelf && Time.timeScale == 0 && PlayerPrefs.GetInt("saveMe") == 1);
		Assert.False(scene.boat.audio.enabled || scene.boat.transform.GetChild(0).audio.enabled);
		// The crash hides all eight Canvas children that Scene built.
		for (int i = 0; i < 8; i++) Assert.False(scene.countdown.transform.GetChild(i).gameObject.activeSelf);
		// The crash leaves timeScale at zero, which makes Step add no time, so the scale is
		// restored for the later frames.
		Time.timeScale = 1;
		Hit(rock);
		PlayerLoop.Step(1);
		LosesInOneSecond();
	}

	[Fact]
	public void GivingUpLosesTwoSecondsLater()
	{
		scene.boat.callRoutine();
		PlayerLoop.Step(1);
		LosesInOneSecond();
	}

	[Fact]
	public void CountdownShowsTimeLeftAndLosesAtZero()
	{
		PlayerLoop.Step(1);
		Assert.Equal("01:30", scene.countdown.timetext.text);
		scene.countdown.IncreaseTime();
		PlayerLoop.Step(119);
		Assert.Equal("00:01", scene.countdown.timetext.text);
		LosesInOneSecond();
	}

	[Fact]
	public void ZonesReactToThePlayerOnly()
	{
		var cameras = scene.cameraZone.mainCamera;
		var player = scene.boat.collider;
		Send(scene.cameraZone, "OnTriggerEnter", scene.dock);
		Assert.True(cameras.GetChild(0).gameObject.activeSelf);
		Send(scene.cameraZone, "OnTriggerEnter", player);
		Assert.True(!cameras.GetChild(0).gameObject.activeSelf && cameras.GetChild(1).gameObject.activeSelf);
		var sign = scene.warningZone.warnig.gameObject;
		Send(scene.warningZone, "OnTriggerEnter", player);
		Assert.True(sign.activeSelf);
		Send(scene.warningZone, "OnTriggerExit", player);
		Assert.False(sign.activeSelf);
		PlayerLoop.Step(1);
		Assert.True(scene.water.isTrigger);
	}
}
