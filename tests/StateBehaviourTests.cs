/*
 * Drives a StateBehaviour subclass through the frame loop to pin down when its callbacks run. The
 * initial state's init runs as soon as the component is added. A requested change still lets the
 * old state's exec run that frame, then runs its exit and the new state's init.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StateBehaviourTests
{
	//! @brief	Two states that note what runs.
	class Probe : StateBehaviour
	{
		public List<string> Calls = new List<string>();
		void Awake()
		{
			SetStateFuncs(new StateFuncs[] {
				new StateFuncs(0, () => Calls.Add("init0"), () => Calls.Add("exec0"), () => Calls.Add("exit0")),
				new StateFuncs(1, () => Calls.Add("init1"), () => Calls.Add("exec1")),
			}, 0);
		}
		void Update() { UpdateState(); }
		public void Go(int state) { ChangeState(state); }
	}

	[Fact]
	public void ChangeRunsOldExitThenNewInitInLateUpdate()
	{
		using (World w = new World()) {
			Probe p = new GameObject("probe").AddComponent<Probe>();
			Assert.Equal(new[] { "init0" }, p.Calls);
			// Asking for the current state adds no exit or init.
			p.Go(0);
			w.Host.Step(1);
			Assert.Equal(new[] { "init0", "exec0" }, p.Calls);
			p.Go(1);
			w.Host.Step(1);
			Assert.Equal(new[] { "init0", "exec0", "exec0", "exit0", "init1" }, p.Calls);
			w.Host.Step(1);
			Assert.Equal("exec1", p.Calls[p.Calls.Count - 1]);
		}
	}
}
