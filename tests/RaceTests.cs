/*
 * Plays a career race and the menu and loading scenes through the test host, and checks pause, HUD
 * dials, cameras, the merged track mesh and small scene helpers. Race sets the car field that the
 * race tests read after it.
 */
using Example;
using UnityEngine;
using Xunit;

/// <summary>The race: pause, the race's HUD, MeshMerger and the small helpers.</summary>
public class RaceTests : GameTest
{
	/// <summary>
	/// Set only by Race, so tests that skip Race leave it unset.
	/// </summary>
	GameObject car;

	/// <summary>A career race on the first track, its intro skipped.</summary>
	void Race(string layout = "setControlLayout4")
	{
		MenuWithCars();
		Tap("Menu", layout);
		OpenTier("A");
		StartRace("TrackA0");
		Wait(0.5f);
		Tap("SkipIntro", "skipPath");
		Assert.True(Get<IRDSCarCamera>("Main_Camera").enabled);
		car = GameObject.Find("GolfV(Clone)");
	}

	[Fact]
	public void EscapePausesWhileTheTweensStillMoveAndTheMenuFlipsOrLeaves()
	{
		Race();
		pauseScript1 pause = Get<pauseScript1>("Pause");
		Key(KeyCode.Escape);
		// Pausing sets timeScale to 0 and Time.time stays frozen, yet the pause background tween
		// still reaches 1, so it runs on unscaled time.
		Assert.Equal(0, Time.timeScale);
		float time = Time.time;
		Wait(1.1f);
		Assert.Equal(time, Time.time);
		Assert.Equal(1, pause.pauseBackground.tweenFactor);
		Key(KeyCode.Escape);
		Assert.Equal(1, Time.timeScale);

		Key(KeyCode.Escape);
		// The car is tipped over while paused. Flipping keeps the 90-degree heading, zeroes the
		// roll and pitch, and also unpauses.
		car.transform.rotation = Quaternion.Euler(30, 90, 170);
		Tap("Pause", "FlipCar");
		Assert.Equal(1, Time.timeScale);
		Vector3 upright = car.transform.eulerAngles;
		Assert.Equal(0, upright.x, 3);
		Assert.Equal(90, upright.y, 3);
		Assert.Equal(0, upright.z, 3);
		// Leaving for the main menu clears staticVars.inEffectiveRace.
		Tap("Pause", "MainMenu");
		Assert.Equal("Meniu", Engine.LoadedScene);
		Assert.False(staticVars.inEffectiveRace);
		Wait(0.5f);
	}

	[Fact]
	public void TheHudFollowsTheCarsSpeedAndTheCameras()
	{
		Race();
		Dashboard dash = car.GetComponent<Dashboard>();
		// Host.Run returns null when the drive command is accepted. At speed 20 the digital
		// readout shows 72, which is 20 times 3.6.
		Assert.Null(Host.Run("drive 20 4000"));
		Assert.Equal(360 - 94.5f, dash.speedNeedle.localEulerAngles.z, 1);
		Assert.Equal(240, dash.rpmNeedle.localEulerAngles.z, 1);
		Assert.Equal("72", car.GetComponent<digitalDash>().text.text);
		blurWheels wheels = car.GetComponent<blurWheels>();
		// At speeds 20 and 30 the blurred texture3 is shown with the rim hidden, and slowing to 5
		// restores texture1 and the rim.
		Assert.Same(wheels.texture3, wheels.material.GetTexture("_MainTex"));
		Assert.False(wheels.rim1.activeSelf);
		Assert.Null(Host.Run("drive 30 4000"));
		Assert.Equal(360 - 105 - 28 / 1.481f, dash.speedNeedle.localEulerAngles.z, 1);
		Assert.Null(Host.Run("drive 5 1000"));
		Assert.Same(wheels.texture1, wheels.material.GetTexture("_MainTex"));
		Assert.True(wheels.rim1.activeSelf);

		car.transform.position = new Vector3(10, 0, 5);
		GameObject.Find("IRDSManager/Main_Camera").transform.position = new Vector3(4, 7, 9);
		// One step later the reverse camera and the minimap marker take the car's x. The minimap
		// camera takes the main camera's x and z with y set to 0.
		Wait(Host.Step);
		Assert.Equal(10, GameObject.Find("IRDSManager/Reverse_Camera").transform.position.x, 3);
		Assert.Equal(10, GameObject.Find("MiniMapPlayer(Clone)").transform.position.x, 3);
		Vector3 minimap = GameObject.Find("MiniMapCamera").transform.position;
		Assert.Equal(new[] { 4f, 0f, 9f }, new[] { minimap.x, minimap.y, minimap.z });
	}

	[Fact]
	public void TheTiltRollsTheInteriorCameraPastItsDeadZone()
	{
		Race("setControlLayout1");
		// A reading of 0.01 falls inside the dead zone and gives 0, while 0.137 reads as 0.13 and
		// rolls the camera by that much.
		Input.acceleration = new Vector3(0.01f, 0, 0);
		Wait(Host.Step);
		Assert.Equal(0, readWheelRotations.rotation);
		Input.acceleration = new Vector3(0.137f, 0, 0);
		Wait(Host.Step);
		Assert.Equal(0.13f, readWheelRotations.rotation);
		Assert.Equal(0.13f, GameObject.Find("IRDSManager/Main_Camera").transform.localEulerAngles.z, 2);
		Wait(0.2f);
		// After 0.2 seconds the interior view has turned 2.6 degrees, twenty times the reading.
		Assert.Equal(2.6f, Get<Transform>("Interior Close").localEulerAngles.y, 3);
	}

	[Fact]
	public void MeshMergerMergesTheTrackIntoOneSkinnedMesh()
	{
		Race();
		SkinnedMeshRenderer merged = Get<SkinnedMeshRenderer>("Track");
		// Two parts become one mesh of six vertices and two triangles, with one bone per part, and
		// vertex 4 belongs to the second part. The source renderers are disabled.
		Assert.Equal(6, merged.sharedMesh.vertices.Length);
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, merged.sharedMesh.triangles);
		Assert.Equal(new[] { "TrackPart0", "TrackPart1" }, new[] { merged.bones[0].name, merged.bones[1].name });
		Assert.Equal(1, merged.sharedMesh.boneWeights[4].boneIndex0);
		Assert.False(Get<MeshRenderer>("TrackPart0").enabled);
	}

	[Fact]
	public void TheLoadingSpinnerTurnsAndTheKeptMusicLastsUntilARace()
	{
		Host.Start(save);
		while (!Active("LoadingScreen1")) Wait(Host.Step);
		Wait(Host.Step);
		loading spinner = Get<loading>("LoadingScreen1");
		Assert.Equal(10, spinner.loading1.localEulerAngles.z, 2);
		Assert.Equal(360 - 1000 / 30f, spinner.loading2.localEulerAngles.z, 2);

		Profile(1000);
		Launch();
		// Music started at loading is still active in the menu.
		Assert.True(Active("MusicX"));
	}

	[Fact]
	public void TheMenuHelpersFollowTheCameraAndCycleTheShowcase()
	{
		Profile(1000);
		Launch();
		GameObject camera = GameObject.Find("Main_Camera");
		camera.transform.position = new Vector3(1, 2, 3);
		Wait(Host.Step);
		// The camera tween's start follows the camera's current height.
		Assert.Equal(2, camera.GetComponent<TweenPosition>().from.y);
		Tap("Main_Camera", "disableMouseOrbit");
		Assert.False(camera.GetComponent<MouseOrbit>().enabled);

		// The down arrow swaps showcase A for showcase B, and the showcase drifts 0.5 units per
		// second.
		Key(KeyCode.DownArrow);
		Assert.True(Active("ShowcaseB"));
		Assert.False(Active("ShowcaseA"));
		float x = Get<Transform>("Showcase").position.x;
		Wait(1);
		Assert.Equal(0.5f, Get<Transform>("Showcase").position.x - x, 3);
	}

	[Fact]
	public void ForceGarageCarPosPinsTheTaggedCar()
	{
		Race();
		GameObject spot = new GameObject("Spot");
		spot.transform.position = new Vector3(5, 1, 5);
		spot.AddComponent<forceGarageCarPos>();
		Wait(Host.Step);
		// One step after the component is added, the object tagged Car is moved to the spot's z.
		Assert.Equal(5, GameObject.FindGameObjectWithTag("Car").transform.position.z);
	}
}
