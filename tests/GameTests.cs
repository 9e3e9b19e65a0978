/*
 * Drives fresh levels with the same commands that are typed on standard input, then checks the
 * game's flags, the parking count, the car's body and the printed lines. Printed captures what the
 * scripts write to the console during a run of commands. Parallel tests are off because each Level
 * clears the shared object list and input axes, and Printed swaps Console.Out for the whole
 * process.
 */
using System;
using System.IO;
using UnityEngine;
using achievement_system;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game flow, parking and the on-screen controls, run through the example's level as the game joins them.
public class GameTests
{
	public static string Printed(Level level, params string[] commands)
	{
		// The console is restored in finally, so a command that throws doesn't leave later output
		// captured. Carriage returns are stripped so the expected text can use \n alone.
		var console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			foreach (var command in commands)
				level.Command(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString().Replace("\r", "");
	}

	[Fact]
	public void ParkingCompletesTheLevelThenTheGameIsOver()
	{
		var level = new Level(true);
		string printed = Printed(level, "key Vertical 1", "run 13", "key Vertical 0", "run 300");
		Assert.Equal(4, level.parking.GetComponent<parkingBehaviour>().wheels);
		Assert.True(level.game.levelCompletedEnd);
		Assert.False(level.game.gameOver);
		Assert.EndsWith("level completed\ngame over\n", printed);
	}

	[Fact]
	public void CrashFailsTheLevelThenTheGameIsOver()
	{
		var level = new Level(true);
		var car = level.car.GetComponent<carBehaviour>();
		// The enemy spans x 1 to 3 and the trailer sits 1.5 behind the car, so reversing from x 8
		// the trailer enters once the car reaches 4.5, and the car itself at 3.
		string printed = Printed(level, "key Vertical -1", "run 40");
		Assert.Contains(level.car.GetComponent<SpriteRenderer>().sprite, car.chasisStyle);
		// only the trailer has come to the enemy yet, then the car touches it too
		Assert.True(level.car.transform.position.x > 3 && car.isCrashed);
		printed += Printed(level, "run 20");
		Assert.True(level.car.transform.position.x < 3);
		// Crash sounds print through PlayClipAtPoint as lines starting with "sound", and exactly
		// one is expected over both runs.
		Assert.Single(printed.Split('\n'), line => line.StartsWith("sound crash"));
		Assert.True(level.game.gameOver);
		Assert.False(level.game.levelCompletedEnd);
		Assert.Contains("level failed\ngame over\n", printed);
	}

	[Fact]
	public void FailureWinsWhenTheLevelIsFailedAndCompletedAtOnce()
	{
		var level = new Level(true);
		// Three frames run first so that Start has built the state machine before the flags are
		// forced.
		level.Command("run 3");
		level.game.levelFailed = true;
		level.game.levelCompleted = true;
		level.Command("run 2");
		Assert.True(level.game.gameOver);
		Assert.False(level.game.levelCompletedEnd);
	}

	[Fact]
	public void FourWheelsInTheSpotUnlockTheAchievementAndALeavingWheelIsTakenOff()
	{
		var level = new Level(true);
		level.Command("run 1");
		var achievement = level.parking.GetComponent<achievement>();
		for (int i = 0; i < 4; i++)
		{
			Assert.False(achievement.unlocked);
			// Messages go straight to the parking object, skipping Frame's box test, with an
			// Update after each so the achievement can check its filter.
			level.parking.SendMessage("OnTriggerEnter2D", level.wheels[i].GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
			level.parking.SendMessage("Update", null, SendMessageOptions.DontRequireReceiver);
		}
		Assert.True(achievement.unlocked);
		level.parking.SendMessage("OnTriggerExit2D", level.wheels[0].GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
		Assert.Equal(3, level.parking.GetComponent<parkingBehaviour>().wheels);
	}

	[Fact]
	public void ThrottleDrivesForwardAndAfterAGearboxPressBackward()
	{
		var level = new Level(false);
		var body = level.car.GetComponent<Rigidbody2D>();
		level.Command("press throttle");
		level.Command("run 10");
		Assert.True(body.velocity.x > 0);
		level.Command("press gearbox");
		level.Command("run 40");
		Assert.True(body.velocity.x < 0);
	}

	[Fact]
	public void HoldingTheBrakeRaisesTheDragAndReleasingItRestoresIt()
	{
		var level = new Level(false);
		var body = level.car.GetComponent<Rigidbody2D>();
		level.Command("press brake");
		level.Command("run 10");
		// The expected drag is 1 + 10 × 10 × 0.02 = 3 after ten frames with the brake held.
		Assert.Equal(1 + 10 * 10 * 0.02f, body.drag, 3);
		level.Command("release brake");
		level.Command("run 1");
		Assert.Equal(1, body.drag);
	}

	[Fact]
	public void DraggingTheSteeringWheelTurnsTheFrontWheelsAndLightsTheBlinker()
	{
		var level = new Level(false);
		// Dragging 45 sets the steering wheel's angle to -45, so its clamped value is -(-45) / 90
		// = 0.5. The expected -2° is ten frames at 20 × 0.02, halved.
		level.Command("drag steerwheel 45");
		level.Command("run 10");
		Assert.Equal(-10 * 20 * 0.02f / 2, Level.Angle(level.wheels[0].transform), 3);
		Assert.True(level.blinker.activeSelf);
		level.Command("release steerwheel");
		level.Command("run 1");
		Assert.False(level.blinker.activeSelf);
	}
}
