/*
 * Checks the car's scripts one rule at a time through keyboard-driven levels: speed caps along the
 * facing, engine pitch, Ackermann wheel angles, tyre grip, and the shadow and camera limits. Most
 * tests run frames through commands. A few set a value and send one message straight to an object
 * to check a single step outside Frame.
 */
using UnityEngine;
using Xunit;

// The rules that the car's scripts rest on, through the example's level.
public class ScriptTests
{
	[Fact]
	public void KeyboardDrivesAlongTheFacingWithinTheTopSpeedsAndStopsNearZero()
	{
		var level = new Level(true);
		// Turned 90° about z, the car faces +y, so all of its speed is expected along y.
		level.car.transform.localRotation = Quaternion.AngleAxis(90, Vector3.forward);
		var motor = level.car.GetComponent<ackMotorBehaviour>();
		motor.maxSpeed = 3;
		motor.maxSpeedBackward = 2;
		var body = level.car.GetComponent<Rigidbody2D>();
		level.Command("key Vertical 1");
		level.Command("run 30");
		Assert.Equal(0, body.velocity.x, 4);
		Assert.Equal(3, body.velocity.y, 4);
		level.Command("key Vertical -1");
		level.Command("run 60");
		Assert.Equal(-2, body.velocity.y, 4);
		level.Command("key Vertical 0");
		// With no key held, a speed of 1e-6 is expected to be zeroed by a single Update.
		body.velocity = new Vector2(0, 1e-6f);
		level.car.SendMessage("Update", null, SendMessageOptions.DontRequireReceiver);
		Assert.Equal(0, body.velocity.y);
	}

	[Fact]
	public void EnginePitchClimbsWithSpeedFromTheDrawnBaseToTheMaximum()
	{
		var level = new Level(true);
		var engine = level.audio.GetComponent<AudioSource>();
		level.Command("run 1");
		Assert.InRange(engine.pitch, 0.5f, 0.6f);
		level.Command("key Vertical 1");
		level.Command("run 6");
		Assert.InRange(engine.pitch, 1.2f, 2f);
		level.Command("run 300");
		Assert.InRange(engine.pitch, 0.5f, 2f);

		level = new Level(true);
		// Send skips inactive objects, so nothing on this object runs and the pitch stays at the
		// AudioSource's default of 1.
		level.audio.SetActive(false);
		level.Command("key Vertical 1");
		level.Command("run 10");
		Assert.Equal(1, level.audio.GetComponent<AudioSource>().pitch);
	}

	[Fact]
	public void SteeringTurnsTheInnerWheelFurtherAsFastEitherWayAndBackToStraight()
	{
		var level = new Level(true);
		Transform left = level.wheels[0].transform, right = level.wheels[1].transform;
		level.Command("key Horizontal 1");
		level.Command("run 5");
		// Five frames of Horizontal 1 give -(5 × 20 × 0.02) = -2° on the left wheel.
		Assert.Equal(-5 * 20 * 0.02f, Level.Angle(left), 3);
		Assert.True(level.blinker.activeSelf);
		level.Command("key Horizontal 0");
		for (int i = 0; i < 8; i++)
		{
			level.Command("run 1");
			Assert.True(Level.Angle(left) <= 0);
		}
		Assert.Equal(0, Level.Angle(left));
		Assert.False(level.blinker.activeSelf);
		level.Command("key Horizontal -1");
		level.Command("run 5");
		Assert.Equal(5 * 20 * 0.02f, Level.Angle(left), 3);
		level.Command("key Horizontal 1");
		level.Command("run 300");
		// turning right, the right wheel is the inner one: atan(1.6 / (1.5 * 1.6 - 1 / 2)) against atan(1.6 / (1.5 * 1.6 + 1 / 2))
		Assert.Equal(-40.10f, Level.Angle(right), 2);
		// With the axle gap of 1.6 and track of 1 set in Level, 1.6 / 1.9 ≈ 0.842 gives 40.10° for
		// the inner wheel, and 1.6 / 2.9 ≈ 0.552 gives 28.89° for the outer one.
		Assert.Equal(-28.89f, Level.Angle(left), 2);
	}

	[Fact]
	public void TyreGripScalesTheSidewaysVelocityAlongTheWheelsOwnAxes()
	{
		var level = new Level(true);
		level.Command("run 1");
		var wheel = level.wheels[2];
		// The rear left wheel is turned so its own x points along world y. FixedUpdate is sent to
		// it alone, with no physics step after it.
		wheel.transform.localRotation = Quaternion.AngleAxis(90, Vector3.forward);
		var body = wheel.GetComponent<Rigidbody2D>();
		body.velocity = new Vector2(1, 2);
		wheel.SendMessage("FixedUpdate", null, SendMessageOptions.DontRequireReceiver);
		// the wheel points along y: its sideways part, x, is scaled by floatinessY 0.1
		Assert.Equal(0.1f, body.velocity.x, 4);
		Assert.Equal(2, body.velocity.y, 4);
	}

	[Fact]
	public void ShadowMovesAgainstTheCarWithinItsLimits()
	{
		var level = new Level(true);
		var shadow = level.shadow.transform;
		level.Command("key Vertical 1");
		level.Command("run 5");
		Assert.InRange(shadow.localPosition.x, -0.1f, -0.0001f);
		level.Command("run 200");
		Assert.Equal(-0.1f, shadow.localPosition.x);
		level.Command("key Vertical -1");
		level.Command("run 400");
		Assert.Equal(0.1f, shadow.localPosition.x);
	}

	[Fact]
	public void CameraFollowsTheCarWithinTheLimitsOfTheBoundary()
	{
		var level = new Level(true);
		var camera = level.mainCamera.transform;
		level.Command("key Vertical 1");
		level.Command("run 20");
		// The camera lags: it has left its start at x 8 but stays behind the car.
		Assert.InRange(camera.position.x, 8.01f, level.car.transform.position.x - 0.01f);
		level.Command("run 300");
		// The expected stop is 32 less the view's half width, 5 × 800 / 600 ≈ 6.67, so x ≈ 25.33,
		// using the Camera's default size of 5 and Screen's 800 × 600.
		Assert.Equal(32 - 5f * Screen.width / Screen.height, camera.position.x, 3);
	}
}
