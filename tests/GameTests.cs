/*
 * xUnit tests that drive the whole scene through Program.Act and check its status line. Each test
 * gets a fresh instance. Its constructor resets the static engine, clock and PlayerPrefs, then
 * loads a 1080 by 1920 scene and runs one frame, and Load can rebuild the scene at another height.
 * Play runs its actions in order and returns only the last status.
 */
using System;
using System.IO;
using System.Linq;
using Core.Utils;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one class keeps the tests in sequence, each from a clean scene.
public class GameTests
{
	Scene m_scene;
	StringWriter m_log = new StringWriter();

	public GameTests() => Load(1920);

	void Load(int height)
	{
		Engine.Reset();
		m_scene = Program.Load(1080, height);
		Engine.RunFrame(0.1f);
	}

	string Play(params string[] actions) => actions.Aggregate("", (_, a) => Program.Act(m_scene, a));

	[Fact]
	public void EffectDiesAfterWaitTime()
	{
		// The load frame plus six frames make 0.7 seconds, under the one-second waitTime; six more
		// reach 1.3.
		Assert.Contains("effect True", Play("wait 5"));
		Assert.Contains("effect False", Play("wait 5"));
	}

	[Theory]
	[InlineData(2160, 2.45f)]
	[InlineData(1920, 2.1f)]
	[InlineData(1440, 3f)]
	public void CameraSizeFollowsScreenRatio(int height, float size)
	{
		Load(height);
		Assert.Equal(size, m_scene.Camera.orthographicSize);
	}

	[Fact]
	public void CameraEasesToTopRingThenNext()
	{
		// "wait 99" runs 100 frames, ten seconds. The expected camera y is 0.3 above the top ring
		// at 0, then 0.3 above the next ring at -2.
		Assert.Contains("camera y 0.30", Play("wait 99"));
		Assert.Contains("camera y -1.70", Play("ring", "wait 99"));
	}

	[Fact]
	public void PaletteColourAtStartRestartAndGameOver()
	{
		void Check(Color colour) => Assert.All(m_scene.Mesh.materials, m => Assert.Equal(colour, m.GetColor("_Color")));
		Check(PaletteManager.Instance.GetColourForLocation(PaletteManager.ColourLocation.Ring));
		// Changing the Ring slot after load lets the recolour on restart, then on game over, be
		// told apart from the initial orange.
		Engine.SetField(PaletteManager.Instance, "m_palette", new[] { Color.white, Color.black, Color.white });
		Play("restart");
		Check(Color.black);
		Engine.SetField(PaletteManager.Instance, "m_palette", new[] { Color.black, Color.white, Color.black });
		Play("gameover");
		Check(Color.white);
	}

	[Fact]
	public void ComboOfTwoShowsPopupAndAddsTwo()
	{
		// Two scoring rings in one smash are expected to give 2 and show x2. The next smash, with
		// one ring giving no points, adds 1 and leaves the popup hidden at x1.
		Assert.Contains("score 2 | combo x2 ComboIn", Play("smash", "ring", "ring", "end"));
		Assert.Contains("score 3 | combo x1 hidden", Play("smash", "ring", "ring nopoints", "end"));
	}

	[Fact]
	public void TutorialHoldsClockUntilScoringSmashThenCompletes()
	{
		// While the tutorial runs, a smash whose ring gave no points is expected to leave the ring
		// clock at 0.0 even over four more frames.
		Assert.Contains("ring clock 0.0 | tutorial 1", Play("start", "smash", "ring nopoints", "end", "wait 3"));
		Assert.Contains("ring clock 0.2 | tutorial 2", Play("smash", "ring", "end"));
		Assert.Contains("tutorial none", Play("tutorialdone"));
		Assert.True(FTUE.GetDone());
		Engine.Reset();
		// Saving the flag into fresh PlayerPrefs before Load checks that a finished tutorial
		// starts hidden.
		SaveDataManager.SetBool("FTUE_COMPLETE", true);
		Assert.False(Program.Load(1080, 1920).Ftue.activeSelf);
	}

	[Fact]
	public void ShieldButtonTogglesAndGoToLevelSaves()
	{
		Assert.Contains("shield Has Shield", Play("shield"));
		Assert.True(HoopSmashDebugPage.HasShield);
		Assert.Contains("shield Doesn't Have Shield", Play("shield"));
		Assert.False(HoopSmashDebugPage.HasShield);
		Assert.Contains("saved level 7", Play("level 7"));
		Assert.Contains("saved level 0", Play("level"));
	}

	[Fact]
	public void LevelsLoadThenComeFromCacheThenFail()
	{
		var manager = MonoSingleton<LevelManager>.Instance;
		// A fourth Level is added, yet the test expects 3, so the answer from the load-time
		// request must be reused.
		Kanga.ServerObjects.Add(new HoopSmashServerObject.Level());
		new LevelServer(manager).GetLevels();
		Assert.Equal(3, manager.Levels.Count);
		Kanga.ServerReachable = false;
		// 61 frames add 6.1 seconds; the test expects the cached answer to have expired, so the
		// unreachable server is asked.
		Play("wait 60");
		// Debug.Log writes to the console here, so redirecting it captures the failure message.
		Console.SetOut(m_log);
		new LevelServer(manager).GetLevels();
		Assert.Contains("server unreachable", m_log.ToString());
		// A failed request leaves the earlier levels in place.
		Assert.Equal(3, manager.Levels.Count);
	}
}
