/*
 * Puts each mission script on a small built object, delivers trigger, collision and controller
 * hits through SendMessage, and counts frames to check what the script shows, hides, pays or
 * completes. Dialogs supplies the GameDialogs whose levelComplete object marks a finished level,
 * and Camera2 supplies the CameraController whose target shows which view a script picked. Steps,
 * Treadmill and Cash run one frame after building, so their script has had a frame before any
 * message arrives. The last test reuses the helpers with tags or names the scripts must ignore.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The missions: steps, treadmill, vehicle, cash, flying, pushing and walkers.</summary>
public class MissionTests : Host
{
	static StepsCounter Steps()
	{
		// Build index 4 sets the step target, which the next test reaches at 35.
		Application.LoadLevel(4);
		StepsCounter counter = Make("Hero").AddComponent<StepsCounter>();
		counter.stepsIndicator = Make("Steps Text").AddComponent<Text>().transform;
		Engine.Frame(0.25f);
		return counter;
	}

	[Fact]
	public void StepsCountUpToTheLevelTargetThenTheLevelCompletes()
	{
		StepsCounter counter = Steps();
		GameDialogs dialogs = Dialogs();
		Text text = counter.stepsIndicator.GetComponent<Text>();
		BoxCollider step = Box("Step", "steps");
		for (int i = 0; i < 34; i++)
			counter.gameObject.SendMessage("OnTriggerEnter", step);
		Engine.Frame(0.25f);
		Assert.Equal("34", text.text);
		Assert.False(dialogs.levelComplete.activeSelf);
		counter.gameObject.SendMessage("OnTriggerEnter", step);
		Engine.Frame(0.25f);
		Assert.Equal("35", text.text);
		Assert.True(dialogs.levelComplete.activeSelf);
	}

	static TreadmilPlayer Treadmill()
	{
		TreadmilPlayer treadmill = Make("Treadmill").AddComponent<TreadmilPlayer>();
		treadmill.player = Make("Player");
		treadmill.joystick = Make("Joystick");
		treadmill.destination = Make("Destination");
		treadmill.playerdummy = Make("Dummy", active: false);
		treadmill.playerdummy.AddComponent<Animator>();
		treadmill.buttons = Make("Buttons", active: false);
		treadmill.mapCounter = Make("Map Counter", active: false);
		// The counter starts empty so FillRate measures from 0.
		treadmill.mapCounter.AddComponent<Image>().fillAmount = 0f;
		treadmill.mapCounter.AddComponent<RotationalProgressBar>();
		treadmill.mainCamera = Make("Camera");
		treadmill.mainCamera.AddComponent<TimeController>().enabled = false;
		treadmill.mainCamera.AddComponent<AudioSource>();
		Engine.Frame(0.25f);
		return treadmill;
	}

	/// <summary>How much the map counter fills over one second.</summary>
	static float FillRate(TreadmilPlayer treadmill)
	{
		Image bar = treadmill.mapCounter.GetComponent<Image>();
		// FillRate advances a whole second itself, so each call also moves any running timer on by
		// a second.
		float before = bar.fillAmount;
		Engine.Frame(1f);
		return bar.fillAmount - before;
	}

	[Fact]
	public void TreadmillSwapsInTheDummyAndBoostSpeedsUpForTwoSeconds()
	{
		CameraController camera = Camera2();
		TreadmilPlayer treadmill = Treadmill();
		RotationalProgressBar bar = treadmill.mapCounter.GetComponent<RotationalProgressBar>();
		Animator dummy = treadmill.playerdummy.GetComponent<Animator>();
		// A Player-tagged PlayerF swaps the player, joystick and destination for the dummy, map
		// counter and buttons, enables TimeController, silences the camera audio and aims at tar8;
		// the counter then fills at vHighSpeed per second.
		treadmill.gameObject.SendMessage("OnTriggerEnter", Box("PlayerF", "Player"));
		Assert.False(treadmill.player.activeSelf || treadmill.joystick.activeSelf || treadmill.destination.activeSelf);
		Assert.True(treadmill.playerdummy.activeSelf && treadmill.mapCounter.activeSelf && treadmill.buttons.activeSelf);
		Assert.True(treadmill.mainCamera.GetComponent<TimeController>().enabled);
		Assert.False(treadmill.mainCamera.GetComponent<AudioSource>().enabled);
		Assert.Same(camera.tar8, camera.target);
		Assert.Equal(bar.vHighSpeed, FillRate(treadmill), 4);
		// Boost sets the dummy's animator speed to 2, hides the buttons and fills at highSpeed;
		// after two seconds, the FillRate one plus one more, speed falls to 0.5, the buttons
		// return and the rate drops to lowSpeed.
		treadmill.gameObject.SendMessage("BoostSpeed");
		Assert.Equal(2f, dummy.speed);
		Assert.False(treadmill.buttons.activeSelf);
		Assert.Equal(bar.highSpeed, FillRate(treadmill), 4);
		Engine.Frame(1f);
		Assert.Equal(0.5f, dummy.speed);
		Assert.True(treadmill.buttons.activeSelf);
		Assert.Equal(bar.lowSpeed, FillRate(treadmill), 4);
	}

	[Fact]
	public void TreadmillDancesForPlayerAAndOnlyShowsTheButtonsForOthers()
	{
		Camera2();
		TreadmilPlayer treadmill = Treadmill();
		// Without the Player tag, PlayerF only shows the buttons and swaps nothing.
		treadmill.gameObject.SendMessage("OnTriggerEnter", Box("PlayerF"));
		Assert.True(treadmill.buttons.activeSelf);
		Assert.True(treadmill.player.activeSelf && !treadmill.playerdummy.activeSelf);
		// Tagged PlayerA swaps in the dummy playing dance, and the counter fills at lowSpeed
		// instead of vHighSpeed.
		treadmill.gameObject.SendMessage("OnTriggerEnter", Box("PlayerA", "Player"));
		Assert.False(treadmill.player.activeSelf);
		Assert.True(treadmill.playerdummy.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("dance"));
		Assert.Equal(treadmill.mapCounter.GetComponent<RotationalProgressBar>().lowSpeed, FillRate(treadmill), 4);
	}

	[Fact]
	public void VehicleBoardsRunsOverWalkersPausesTrafficAndEndsAtTheTarget()
	{
		GameDialogs dialogs = Dialogs();
		CameraController camera = Camera2();
		VehicleToggle vehicle = Make("Vehicle").AddComponent<VehicleToggle>();
		vehicle.joystick = Make("Joystick");
		vehicle.button = Make("Button");
		vehicle.dummy1 = Make("Dummy 1", active: false);
		vehicle.dummy2 = Make("Dummy 2", active: false);
		vehicle.vehicleControls = Make("Controls");
		// Six control images, all disabled, so the test can see which ones boarding turns on.
		Image[] controls = Enumerable.Range(0, 6).Select(i => Make("Control " + i, vehicle.vehicleControls).AddComponent<Image>()).ToArray();
		foreach (Image control in controls)
			control.enabled = false;
		vehicle.playerCar = Make("Car");
		// Eleven child parts of the car, all hidden at the target.
		GameObject[] parts = Enumerable.Range(0, 11).Select(i => Make("Part " + i, vehicle.playerCar)).ToArray();
		Engine.Frame(0.25f);

		BoxCollider player = Box("Player", "Player");
		// Boarding hides the joystick, button and player, shows dummy1, enables every control
		// image except index 4 and aims the camera at tar3.
		vehicle.gameObject.SendMessage("OnTriggerEnter", player);
		Assert.False(vehicle.joystick.activeSelf || vehicle.button.activeSelf || player.gameObject.activeSelf);
		Assert.True(vehicle.dummy1.activeSelf);
		Assert.Equal(new[] { true, true, true, true, false, true }, controls.Select(c => c.enabled));
		Assert.Same(camera.tar3, camera.target);

		BoxCollider walker = Box("Walker", "walkers");
		walker.gameObject.AddComponent<Animation>();
		walker.gameObject.AddComponent<CharterScript>();
		// A walkers-tagged hit plays death on the walker and disables both its collider and its
		// CharterScript.
		vehicle.gameObject.SendMessage("OnTriggerEnter", walker);
		Assert.True(walker.GetComponent<Animation>().IsPlaying("death"));
		Assert.False(walker.enabled || walker.GetComponent<CharterScript>().enabled);

		CharterScript traffic = Box("Taxi", "traffic").gameObject.AddComponent<CharterScript>();
		// Each traffic hit pauses that vehicle's CharterScript for a span counted from its own
		// hit: the taxi, hit one frame before the bus, is still paused after 40 more frames and
		// resumes one frame before the bus.
		vehicle.gameObject.SendMessage("OnTriggerEnter", traffic.GetComponent<BoxCollider>());
		Engine.Frame(0.25f);
		CharterScript bus = Box("Bus", "traffic").gameObject.AddComponent<CharterScript>();
		vehicle.gameObject.SendMessage("OnTriggerEnter", bus.GetComponent<BoxCollider>());
		Frames(40);
		Assert.False(traffic.enabled || bus.enabled);
		Engine.Frame(0.25f);
		Assert.True(traffic.enabled && !bus.enabled);
		Engine.Frame(0.25f);
		Assert.True(bus.enabled);

		BoxCollider target = Box("Target", "TargetLocation");
		// Reaching TargetLocation hides the target, the controls, the car and all its parts, shows
		// dummy2, aims at tar5 and completes the level at once.
		vehicle.gameObject.SendMessage("OnTriggerEnter", target);
		Assert.False(target.gameObject.activeSelf || vehicle.vehicleControls.activeSelf || vehicle.playerCar.activeSelf);
		Assert.All(parts, part => Assert.False(part.activeSelf));
		Assert.True(vehicle.dummy2.activeSelf);
		Assert.Same(camera.tar5, camera.target);
		Assert.True(dialogs.levelComplete.activeSelf);
	}

	static stopthings Cash()
	{
		stopthings hero = Make("Hero").AddComponent<stopthings>();
		hero.cashincrement = Make("Cash Popup", active: false).AddComponent<TextMesh>();
		Engine.Frame(0.25f);
		return hero;
	}

	[Theory]
	[InlineData("Yellow")]
	[InlineData("Hummer")]
	[InlineData("Red")]
	[InlineData("Bus")]
	[InlineData("Racer")]
	public void HittingANamedCarAddsCashAndShowsThePopupForASecond(string car)
	{
		stopthings hero = Cash();
		// Starting cash 5 becomes 15 after the hit, so each of the five named cars pays 10.
		PlayerPrefs.SetInt("myCash", 5);
		hero.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit(Box(car)));
		Assert.Equal(15, PlayerPrefs.GetInt("myCash"));
		Assert.True(hero.cashincrement.gameObject.activeSelf);
		// The popup is still up after three frames and gone after the fourth.
		Frames(3);
		Assert.True(hero.cashincrement.gameObject.activeSelf);
		Engine.Frame(0.25f);
		Assert.False(hero.cashincrement.gameObject.activeSelf);
	}

	[Fact]
	public void FlyingSwitchesCamerasLandsOnceAndTheDestinationCompletesTheLevel()
	{
		GameDialogs dialogs = Dialogs();
		CameraController camera = Camera2();
		supermanFlying hero = Make("Hero").AddComponent<supermanFlying>();
		Animation animation = hero.gameObject.AddComponent<Animation>();
		hero.mainCamera1 = dialogs.gameObject;
		hero.mainCamera2 = camera.gameObject;
		hero.joystick2 = Make("Flight Joystick", active: false);
		hero.flybtn = Make("Fly Button", active: false);
		hero.person1 = Make("person1");
		hero.person2 = Make("person2", active: false);
		hero.destination = Make("destination", active: false);
		Engine.Frame(0.25f);
		// Taking off lifts the hero to y 10, shows the flight joystick, plays flying and hides the
		// fly button.
		hero.flybtnFun();
		Assert.Equal(10f, hero.transform.position.y);
		Assert.True(hero.joystick2.activeSelf && animation.IsPlaying("flying"));
		Assert.False(hero.flybtn.activeSelf);
		// At y 715 the camera moves to tarHeroFly; back at y 0 the hero has landed, with
		// tarHeroStart, idle and the fly button again.
		hero.transform.position = new Vector3(0f, 715f, 0f);
		Engine.Frame(0.25f);
		Assert.Same(camera.tarHeroFly, camera.target);
		hero.transform.position = new Vector3(0f, 0f, 0f);
		Engine.Frame(0.25f);
		Assert.Same(camera.tarHeroStart, camera.target);
		Assert.True(animation.IsPlaying("idle") && hero.flybtn.activeSelf);
		// SetTar sent to the camera afterwards points it back at tar.
		camera.gameObject.SendMessage("SetTar");
		Engine.Frame(0.25f);
		Assert.Same(camera.tar, camera.target);

		// Hitting person1 hides it and shows person2 and the destination; the destination trigger
		// completes the level, with timeScale 0, only on the fourth frame after.
		hero.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit(hero.person1.AddComponent<BoxCollider>()));
		Assert.False(hero.person1.activeSelf);
		Assert.True(hero.person2.activeSelf && hero.destination.activeSelf);
		hero.gameObject.SendMessage("OnTriggerEnter", hero.destination.AddComponent<BoxCollider>());
		Frames(3);
		Assert.False(dialogs.levelComplete.activeSelf);
		Engine.Frame(0.25f);
		Assert.True(dialogs.levelComplete.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	static Rigidbody Pushed(string tag)
	{
		mainscenehero hero = Make("Hero").AddComponent<mainscenehero>();
		// Turned 90 degrees about y so the hero faces +x; gravity is off so only the push moves
		// the crate.
		hero.transform.Rotate(0f, 90f, 0f);
		BoxCollider thing = Box("Crate", tag);
		Rigidbody body = thing.gameObject.AddComponent<Rigidbody>();
		body.useGravity = false;
		hero.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit(thing));
		Engine.Frame(0.25f);
		return body;
	}

	[Fact]
	public void HeroPushesThingsAlongHisFacing()
	{
		Vector3 velocity = Pushed("things").velocity;
		Assert.True(velocity.x > 0f);
		// The crate moves along +x only, the hero's facing.
		Near(new Vector3(velocity.x, 0f, 0f), velocity);
	}

	static CharterScript Walker()
	{
		CharterScript walk = Make("Walker").AddComponent<CharterScript>();
		// At speed 2, one 0.5 s frame walks the walker from the origin to z 1.
		walk.speed = 2f;
		Make("Body", walk.gameObject).AddComponent<trafficstop>();
		return walk;
	}

	[Fact]
	public void HeroContactStopsTheWalker()
	{
		CharterScript walk = Walker();
		Engine.Frame(0.5f);
		Near(new Vector3(0f, 0f, 1f), walk.transform.position);
		// The trafficstop child receives the hit; a collider named Hero Player stops the walker,
		// which is still at z 1 after another half second.
		walk.transform.GetChild(0).gameObject.SendMessage("OnCollisionEnter", new Collision(Box("Hero Player")));
		Engine.Frame(0.5f);
		Near(new Vector3(0f, 0f, 1f), walk.transform.position);
	}

	[Fact]
	public void CollidersOfOtherTagsOrNamesChangeNothing()
	{
		StepsCounter counter = Steps();
		// A Step box without the steps tag leaves the count at 0.
		counter.gameObject.SendMessage("OnTriggerEnter", Box("Step"));
		Engine.Frame(0.25f);
		Assert.Equal("0", counter.stepsIndicator.GetComponent<Text>().text);

		stopthings hero = Cash();
		// Taxi is not among the paying car names, so cash stays 0 and the popup stays hidden.
		hero.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit(Box("Taxi")));
		Assert.Equal(0, PlayerPrefs.GetInt("myCash"));
		Assert.False(hero.cashincrement.gameObject.activeSelf);

		// An Untagged crate is not pushed.
		Near(new Vector3(0f, 0f, 0f), Pushed("Untagged").velocity);

		CharterScript walk = Walker();
		// A collider named Citizen leaves the walker enabled.
		walk.transform.GetChild(0).gameObject.SendMessage("OnCollisionEnter", new Collision(Box("Citizen")));
		Assert.True(walk.enabled);
	}
}
