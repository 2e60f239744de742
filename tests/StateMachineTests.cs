/*
 * Checks BaseController's state switching against a controller with two logging states, so the
 * order of Init and Exit calls can be read from a shared list. A second test checks that
 * UpdateAnim shows the AnimGroup object for the named animation.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StateMachineTests
{
	class LoggedState : BaseState
	{
		readonly List<string> m_Log;
		public LoggedState(string name, List<string> log) { Name = name; m_Log = log; }
		public override void Init() { m_Log.Add(Name + ".Init"); }
		public override void Exit() { m_Log.Add(Name + ".Exit"); }
	}

	class Controller : BaseController
	{
		public Controller(List<string> log)
		{
			m_StateMap.Add("A", new LoggedState("A", log));
			m_StateMap.Add("B", new LoggedState("B", log));
		}
	}

	[Fact]
	public void GotoAndPushExitTheOldStateAndEnterTheNewAtOnce()
	{
		var log = new List<string>();
		var controller = new Controller(log);
		// Before any state is entered, the active name is empty.
		Assert.Equal("", controller.CurActiveStateName);
		Assert.False(controller.IsInState("A"));

		controller.GotoState("A");
		// PushState exits A just as GotoState would, so A is no longer reported as active.
		controller.PushState("B");
		Assert.Equal(new[] { "A.Init", "A.Exit", "B.Init" }, log);
		Assert.True(controller.IsInState("B"));
		Assert.False(controller.IsInState("A"));
		Assert.Equal("B", controller.CurActiveStateName);
		// An unknown state name throws rather than being ignored.
		Assert.Throws<KeyNotFoundException>(() => controller.GotoState("Missing"));
	}

	[Fact]
	public void UpdateAnimShowsTheStatesObjectAndHidesTheLast()
	{
		var controller = new Controller(new List<string>());
		controller.AnimGroup = new GameObject[] { new GameObject("Idle"), new GameObject("Run"), new GameObject("Rush") };
		foreach (GameObject anim in controller.AnimGroup)
		{
			anim.SetActive(false);
		}
		controller.UpdateAnim("Idle");
		// Switching to Rush hides the Idle object shown by the first call.
		controller.UpdateAnim("Rush");
		Assert.Equal(BaseController.AnimType.Rush, controller.CurAnimType);
		Assert.False(controller.AnimGroup[0].activeSelf);
		Assert.True(controller.AnimGroup[2].activeSelf);
	}
}
