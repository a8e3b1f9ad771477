// The start: lays out the game's scene in code, then plays a short round.
using System;
using UnityEngine;
using UnityEngine.UI;

// Building the scene first resets the engine's shared state, so every object below starts from
// time zero with empty prefs.
var scene = new Scene();
Input.buttons.Add("Up");
// One frame that moves Time.time forward by three seconds with Up held; the buttons are cleared
// after it, so later frames see no button.
PlayerLoop.Step(3);
Input.buttons.Clear();
// Calls OnTriggerEnter on each script of the camera zone with the boat's BoxCollider, as if the
// boat had driven into the zone.
scene.cameraZone.gameObject.SendMessage("OnTriggerEnter", scene.boat.collider);
// Five one-second frames at the dock, which the tests show is enough to win.
scene.Dock(5);
Console.WriteLine("Time left " + scene.countdown.timetext.text + (scene.winPanel.activeSelf ? ", you win" : ""));

// Every script of src/ on the objects that it looks for.
public class Scene
{
	public GameObject winPanel, losePanel, saveMePanel;
	public Crash boat;
	public BoxCollider dock, water;
	public timer countdown;
	public cameraTrigger cameraZone;
	public warning warningZone;
	public Renderer blurPlane;
	public CNTouchpad touchpad;

	public Scene()
	{
		// Must come first: each new GameObject adds itself to the global scene list, and Reset
		// empties that list along with prefs and time.
		PlayerLoop.Reset();
		var ui = Add<UITriger>("UI Controller");
		ui.winPanel = winPanel = Child("Win panel", ui, false);
		ui.losePanel = losePanel = Child("Lose panel", ui, false);
		countdown = Add<timer>("Canvas");
		countdown.totalTime = 90;
		countdown.timetext = Child("Time", countdown, true).AddComponent<Text>();
		// Seven HUD children plus Time give the Canvas eight children, and the crash test expects
		// all of them hidden.
		for (int i = 1; i < 8; i++) Child("HUD", countdown, true);
		// The panel's parent stays active, so the stub's FindGameObjectWithTag, which only matches
		// objects active in the hierarchy, can reach that parent by the saveMe tag.
		saveMePanel = Child("Save me panel", new GameObject("Save me") { tag = "saveMe" }.transform, false);
		boat = Add<Crash>("Boat", "Player");
		boat.crash = new AudioClip();
		boat.gameObject.AddComponent<AudioSource>();
		boat.gameObject.AddComponent<BoxCollider>();
		Child("Engine", boat, true).AddComponent<AudioSource>();
		dock = Add<BoxCollider>("Dock", "dock");
		dock.gameObject.AddComponent<AudioSource>();
		water = Add<BoxCollider>("Water");
		water.gameObject.AddComponent<WaterSurface>();
		cameraZone = Add<cameraTrigger>("Camera zone");
		cameraZone.mainCamera = new GameObject("Cameras").transform;
		Child("Camera 1", cameraZone.mainCamera, true);
		cameraZone.activeChild = Child("Camera 2", cameraZone.mainCamera, false).transform;
		warningZone = Add<warning>("Warning zone");
		warningZone.warnig = Child("Warning sign", warningZone, false).transform;
		blurPlane = Add<Renderer>("Blur plane");
		blurPlane.gameObject.AddComponent<BlurControl>();
		// CNTouchpad reads its Camera from its parent transform, so the touchpad must sit under
		// the touch camera.
		touchpad = Child("Touchpad", Add<Camera>("Touch camera"), true).AddComponent<CNTouchpad>();
	}

	// Into the dock, then there a frame a second.
	public void Dock(int seconds)
	{
		for (int i = 0; i < seconds; i++) { boat.gameObject.SendMessage(i == 0 ? "OnTriggerEnter" : "OnTriggerStay", dock); PlayerLoop.Step(1); }
	}

	static T Add<T>(string name, string tag = "Untagged") where T : Component, new() =>
		new GameObject(name) { tag = tag }.AddComponent<T>();

	static GameObject Child(string name, Component parent, bool active)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.SetActive(active);
		return child;
	}
}
