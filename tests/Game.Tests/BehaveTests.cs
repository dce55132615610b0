/*
 * Drives the Robots_and_Aliens AgentAI tree from BLAgentBehaveLibrary against a scripted agent. It
 * checks both what each tree tick returns and the exact order of the calls the tree makes on the
 * agent. Each test queues one result per action call it expects, because Act dequeues one and an
 * empty queue throws.
 */
using System.Collections.Generic;
using Behave.Runtime;
using Xunit;
using Tree = Behave.Runtime.Tree;

public class BehaveTests
{
	// An agent of the Robots_and_Aliens AgentAI tree: it logs what the tree asks of it, and its
	// actions finish with the queued results.
	public class Agent : IAgent
	{
		/// <summary>
		/// Returned by SelectTopPriority whatever IDs it is given; a test can change it between
		/// ticks to steer the next selection.
		/// </summary>
		public int Priority;
		public Queue<BehaveResult> Results = new Queue<BehaveResult>();
		public List<string> Log = new List<string>();

		public BehaveResult Tick(Tree sender, bool init) { return Act("Tick"); }
		public void Reset(Tree sender) { Log.Add("Reset"); }
		public int SelectTopPriority(Tree sender, params int[] IDs) { Log.Add("Select"); return Priority; }

		public BehaveResult TickFindTheBaseAction(Tree sender) { return Act("FindTheBase"); }
		public BehaveResult TickDieAction(Tree sender) { return Act("Die"); }
		public BehaveResult TickAttackAirUnitAction(Tree sender) { return Act("AttackAirUnit"); }
		public BehaveResult TickAttackLandUnitAction(Tree sender) { return Act("AttackLandUnit"); }
		public BehaveResult TickAttackTheBaseAction(Tree sender) { return Act("AttackTheBase"); }

		BehaveResult Act(string name)
		{
			Log.Add(name);
			return Results.Dequeue();
		}
	}

	[Theory]
	[InlineData(0, "FindTheBase")]
	[InlineData(1, "AttackAirUnit")]
	[InlineData(2, "Die")]
	[InlineData(3, "AttackTheBase")]
	public void TheSelectedPriorityTicksItsAction(int priority, string action)
	{
		Agent agent = new Agent { Priority = priority };
		agent.Results.Enqueue(BehaveResult.Success);
		Tree tree = BLAgentBehaveLibrary.InstantiateTree(BLAgentBehaveLibrary.TreeType.Robots_and_Aliens_AgentAI, agent);

		Assert.Equal(BehaveResult.Success, tree.Tick());
		// One queued Success allows exactly one action call, and the tree resets the agent after
		// that success.
		Assert.Equal(new[] { "Select", action, "Reset" }, agent.Log);
	}

	[Fact]
	public void AFailedAirAttackFallsBackToLandAndARunningActionKeepsTicking()
	{
		Agent agent = new Agent { Priority = 1 };
		foreach (BehaveResult result in new[] { BehaveResult.Failure, BehaveResult.Running, BehaveResult.Success, BehaveResult.Success })
			agent.Results.Enqueue(result);
		Tree tree = BLAgentBehaveLibrary.InstantiateTree(BLAgentBehaveLibrary.TreeType.Robots_and_Aliens_AgentAI, agent);

		// Tick 1 logs Select, the air attack fails and Reset follows, yet the tick ends Running
		// without trying land. Tick 2 ticks the land attack, which runs, with no new Select. On
		// tick 3 it succeeds and Reset follows. With priority 2 the next tick selects again and
		// Die succeeds.
		Assert.Equal(BehaveResult.Running, tree.Tick());
		Assert.Equal(BehaveResult.Running, tree.Tick());
		Assert.Equal(BehaveResult.Success, tree.Tick());
		agent.Priority = 2;
		Assert.Equal(BehaveResult.Success, tree.Tick());
		Assert.Equal(new[] { "Select", "AttackAirUnit", "Reset", "AttackLandUnit", "AttackLandUnit", "Reset", "Select", "Die", "Reset" }, agent.Log);
	}
}
