// Comment out or remove the line below to disable debugging for the whole tree:
#define BEHAVE_DEBUG

using System;
using _BehaveCore=Behave.Runtime.Core;
using _BLAgentBehaveLibrary=BLAgentBehaveLibrary;
using _BehaveResources=Behave.Runtime.Resources;
using _BehaveDebugging=Behave.Runtime.Debugging;
using _BehaveResult=Behave.Runtime.BehaveResult;
using _IBehaveAgent=Behave.Runtime.IAgent;
using _TickForward=Behave.Runtime.TickForward;
using _TickForwardShort=Behave.Runtime.TickForwardShort;
using _TickForwardProperty=Behave.Runtime.TickForwardProperty;
using _ResetForward=Behave.Runtime.ResetForward;
using _ResetForwardShort=Behave.Runtime.ResetForwardShort;
using _ResetForwardProperty=Behave.Runtime.ResetForwardProperty;
using _BehaveTree=Behave.Runtime.Tree;

public class BTAgentBehaveLibraryC0T0 : _BehaveTree {
	internal BTAgentBehaveLibraryC0T0(_IBehaveAgent agent, bool reflectAgent) : base()
	{
		_BehaveCore.Init();
		_BehaveDebugging.Register(this, agent);
		m_DidRegisterDebug = true;
		Init(agent);
		if (reflectAgent == true) {
			ReflectForwards(agent);
		}
	}

	internal BTAgentBehaveLibraryC0T0(_IBehaveAgent agent) : this(agent, true)
	{
	}

	internal BTAgentBehaveLibraryC0T0() : base()
	{
		_BehaveCore.Init();
	}
	private float lastTickTime = 0f;
	public override int ActiveContext {
		get {
			return (int)activeContext;
		}
	}

	public override float Frequency {
		get {
			return 10f;
		}
	}

	private int activeComponent = -1;
	private int activeID = -1;
	public override int ActiveID {
		get {
			return activeID;
		}
	}

	private int lastTicked = 0;
	public override int LastTicked {
		get {
			return lastTicked;
		}
	}

	private _BLAgentBehaveLibrary.ActionType lastTickedAction = _BLAgentBehaveLibrary.ActionType.Unknown;
	public override int LastTickedAction {
		get {
			return (int)lastTickedAction;
		}
		set {
			lastTickedAction = ((_BLAgentBehaveLibrary.ActionType)(value));
			lastTicked = (int)lastTickedAction;
		}
	}

	private _BLAgentBehaveLibrary.DecoratorType lastTickedDecorator = _BLAgentBehaveLibrary.DecoratorType.Unknown;
	public override int LastTickedDecorator {
		get {
			return (int)lastTickedDecorator;
		}
		set {
			lastTickedDecorator = ((_BLAgentBehaveLibrary.DecoratorType)(value));
			lastTicked = (int)lastTickedDecorator;
		}
	}
	public override float LastTickTime {
		get {
			return lastTickTime;
		}
	}
	public override string Name {
		get {
			return "Robots_and_Aliens.AgentAI";
		}
	}
	public override string ToString()
	{
		return Name;
	}
	public override int ActiveComponent {
		get {
			return activeComponent;
		}
	}

	private _BLAgentBehaveLibrary.ContextType activeContext;
	private bool m_Init;
	private bool m_DidRegisterDebug;
	public override bool TickInit {
		get {
			return m_Init;
		}
	}
	public override int DataSize {
		get {
			return 91;
		}
	}

	~BTAgentBehaveLibraryC0T0()
	{
		_BehaveDebugging.Unregister(this);
	}

	public override bool DebugAvailable {
		get {
			return true;
		}
	}

	public override object AssetData {
		get {
			return _BLAgentBehaveLibrary.TreeAssetData(0, 0, this);
		}
	}

	private Behave.Assets.Component m_ActiveAssetComponent;
	public override object ActiveAssetComponent {
		get {
			return m_ActiveAssetComponent;
		}
	}

	private Behave.Runtime.Tree m_ActiveReferenceTree;
	public override object ActiveReferenceTree {
		get {
			return m_ActiveReferenceTree;
		}
	}
	private void SetActiveComponent(int id)
	{
		activeComponent = id;
		m_ActiveAssetComponent = (id == -1 ? null : ((Behave.Assets.Tree)AssetData).Components[id]);
		m_ActiveReferenceTree = null;
		#if BEHAVE_DEBUG
		if (m_DidRegisterDebug == true) {
			_BehaveDebugging.Update(this);
		}
		#endif
	}

	public override _BehaveResult Tick(_IBehaveAgent agent, _BehaveTree sender, object data)
	{
		activeContext = ((_BLAgentBehaveLibrary.ContextType)(sender.ActiveContext));
		lastTickTime = _BehaveResources.Time;
		var result = (_BehaveResult)0;
		result = Tick5(agent, sender, data);
		if (result != (_BehaveResult)0 && (object)sender == (object)this) {
			Reset(agent, sender, data);
		}
		return result;
	}

	public override void Reset(_IBehaveAgent agent, _BehaveTree sender, object data)
	{
		lastTickedAction = _BLAgentBehaveLibrary.ActionType.Unknown;
		lastTickedDecorator = _BLAgentBehaveLibrary.DecoratorType.Unknown;
		activeContext = _BLAgentBehaveLibrary.ContextType.Unknown;
		Reset5(agent, sender, data);
	}
	public override _BehaveResult TickAgent(_IBehaveAgent agent, int id, bool init, _BehaveTree sender, string stringParameter, float floatParameter, object data)
	{
		activeID = id;
		m_Init = init;
		switch (id) {
			case 1: // FindTheBaseAction
				if (init == true) {
					if (AIFFindTheBase != null) {
						if (AIFFindTheBase(sender, stringParameter, floatParameter, agent, data) == _BehaveResult.Failure) {activeID = -1; return _BehaveResult.Failure;}
					} else {
						if (AIFSFindTheBase != null) {
							if (AIFSFindTheBase(sender) == _BehaveResult.Failure) {activeID = -1; return _BehaveResult.Failure;}
						}
					}
				}
				if (ATFFindTheBase != null) {
					var __result = ATFFindTheBase(sender, stringParameter, floatParameter, agent, data);
				activeID = -1; return __result;}
				if (ATFSFindTheBase != null) {
					var __result = ATFSFindTheBase(sender);
				activeID = -1; return __result;}
				if (ATFPFindTheBase != null) {
					var __result = ATFPFindTheBase();
				activeID = -1; return __result;}
				break;
			case 2: // Die
				if (init == true) {
					if (AIFDie != null) {
						if (AIFDie(sender, stringParameter, floatParameter, agent, data) == _BehaveResult.Failure) {activeID = -1; return _BehaveResult.Failure;}
					} else {
						if (AIFSDie != null) {
							if (AIFSDie(sender) == _BehaveResult.Failure) {activeID = -1; return _BehaveResult.Failure;}
						}
					}
				}
				if (ATFDie != null) {
					var __result = ATFDie(sender, stringParameter, floatParameter, agent, data);
				activeID = -1; return __result;}
				if (ATFSDie != null) {
					var __result = ATFSDie(sender);
				activeID = -1; return __result;}
				if (ATFPDie != null) {
					var __result = ATFPDie();
				activeID = -1; return __result;}
				break;
			case 3: // AttackAirUnit
				if (init == true) {
					if (AIFAttackAirUnit != null) {
						if (AIFAttackAirUnit(sender, stringParameter, floatParameter, agent, data) == _BehaveResult.Failure) {activeID = -1; return _BehaveResult.Failure;}
					} else {
						if (AIFSAttackAirUnit != null) {
							if (AIFSAttackAirUnit(sender) == _BehaveResult.Failure) {activeID = -1; return _BehaveResult.Failure;}
						}
					}
				}
				if (ATFAttackAirUnit != null) {
					var __result = ATFAttackAirUnit(sender, stringParameter, floatParameter, agent, data);
				activeID = -1; return __result;}
				if (ATFSAttackAirUnit != null) {
					var __result = ATFSAttackAirUnit(sender);
				activeID = -1; return __result;}
				if (ATFPAttackAirUnit != null) {
					var __result = ATFPAttackAirUnit();
				activeID = -1; return __result;}
				break;
			case 4: // AttackLandUnit
				if (init == true) {
					if (AIFAttackLandUnit != null) {
						if (AIFAttackLandUnit(sender, stringParameter, floatParameter, agent, data) == _BehaveResult.Failure) {activeID = -1; return _BehaveResult.Failure;}
					} else {
						if (AIFSAttackLandUnit != null) {
							if (AIFSAttackLandUnit(sender) == _BehaveResult.Failure) {activeID = -1; return _BehaveResult.Failure;}
						}
					}
				}
				if (ATFAttackLandUnit != null) {
					var __result = ATFAttackLandUnit(sender, stringParameter, floatParameter, agent, data);
				activeID = -1; return __result;}
				if (ATFSAttackLandUnit != null) {
					var __result = ATFSAttackLandUnit(sender);
				activeID = -1; return __result;}
				if (ATFPAttackLandUnit != null) {
					var __result = ATFPAttackLandUnit();
				activeID = -1; return __result;}
				break;
			case 5: // AttackTheBase
				if (init == true) {
					if (AIFAttackTheBase != null) {
						if (AIFAttackTheBase(sender, stringParameter, floatParameter, agent, data) == _BehaveResult.Failure) {activeID = -1; return _BehaveResult.Failure;}
					} else {
						if (AIFSAttackTheBase != null) {
							if (AIFSAttackTheBase(sender) == _BehaveResult.Failure) {activeID = -1; return _BehaveResult.Failure;}
						}
					}
				}
				if (ATFAttackTheBase != null) {
					var __result = ATFAttackTheBase(sender, stringParameter, floatParameter, agent, data);
				activeID = -1; return __result;}
				if (ATFSAttackTheBase != null) {
					var __result = ATFSAttackTheBase(sender);
				activeID = -1; return __result;}
				if (ATFPAttackTheBase != null) {
					var __result = ATFPAttackTheBase();
				activeID = -1; return __result;}
				break;
		}
		var result = agent.Tick(sender, init);
		activeID = -1;
		return result;
	}

	public override void ResetAgent(_IBehaveAgent agent, int id, _BehaveTree sender, string stringParameter, float floatParameter, object data)
	{
		activeID = id;
		switch (id) {
			case 1: // FindTheBaseAction
				if (ARFFindTheBase != null) {
					ARFFindTheBase(sender, stringParameter, floatParameter, agent, data);
					activeID = -1;
					break;
				}
				if (ARFSFindTheBase != null) {
					ARFSFindTheBase(sender);
					activeID = -1;
					break;
				}
				if (ARFPFindTheBase != null) {
					ARFPFindTheBase(_BehaveResult.Success);
					activeID = -1;
					break;
				}
				agent.Reset(sender);
					activeID = -1;
				break;
			case 2: // Die
				if (ARFDie != null) {
					ARFDie(sender, stringParameter, floatParameter, agent, data);
					activeID = -1;
					break;
				}
				if (ARFSDie != null) {
					ARFSDie(sender);
					activeID = -1;
					break;
				}
				if (ARFPDie != null) {
					ARFPDie(_BehaveResult.Success);
					activeID = -1;
					break;
				}
				agent.Reset(sender);
					activeID = -1;
				break;
			case 3: // AttackAirUnit
				if (ARFAttackAirUnit != null) {
					ARFAttackAirUnit(sender, stringParameter, floatParameter, agent, data);
					activeID = -1;
					break;
				}
				if (ARFSAttackAirUnit != null) {
					ARFSAttackAirUnit(sender);
					activeID = -1;
					break;
				}
				if (ARFPAttackAirUnit != null) {
					ARFPAttackAirUnit(_BehaveResult.Success);
					activeID = -1;
					break;
				}
				agent.Reset(sender);
					activeID = -1;
				break;
			case 4: // AttackLandUnit
				if (ARFAttackLandUnit != null) {
					ARFAttackLandUnit(sender, stringParameter, floatParameter, agent, data);
					activeID = -1;
					break;
				}
				if (ARFSAttackLandUnit != null) {
					ARFSAttackLandUnit(sender);
					activeID = -1;
					break;
				}
				if (ARFPAttackLandUnit != null) {
					ARFPAttackLandUnit(_BehaveResult.Success);
					activeID = -1;
					break;
				}
				agent.Reset(sender);
					activeID = -1;
				break;
			case 5: // AttackTheBase
				if (ARFAttackTheBase != null) {
					ARFAttackTheBase(sender, stringParameter, floatParameter, agent, data);
					activeID = -1;
					break;
				}
				if (ARFSAttackTheBase != null) {
					ARFSAttackTheBase(sender);
					activeID = -1;
					break;
				}
				if (ARFPAttackTheBase != null) {
					ARFPAttackTheBase(_BehaveResult.Success);
					activeID = -1;
					break;
				}
				agent.Reset(sender);
					activeID = -1;
				break;
			default:
				agent.Reset(sender);
					activeID = -1;
				break;
		}
	}

	private _TickForward AIFFindTheBase;
	private _TickForwardShort AIFSFindTheBase;

	private _TickForward AIFDie;
	private _TickForwardShort AIFSDie;

	private _TickForward AIFAttackAirUnit;
	private _TickForwardShort AIFSAttackAirUnit;

	private _TickForward AIFAttackLandUnit;
	private _TickForwardShort AIFSAttackLandUnit;

	private _TickForward AIFAttackTheBase;
	private _TickForwardShort AIFSAttackTheBase;

	private _TickForward ATFFindTheBase;
	private _TickForwardShort ATFSFindTheBase;
	private _TickForwardProperty ATFPFindTheBase;

	private _TickForward ATFDie;
	private _TickForwardShort ATFSDie;
	private _TickForwardProperty ATFPDie;

	private _TickForward ATFAttackAirUnit;
	private _TickForwardShort ATFSAttackAirUnit;
	private _TickForwardProperty ATFPAttackAirUnit;

	private _TickForward ATFAttackLandUnit;
	private _TickForwardShort ATFSAttackLandUnit;
	private _TickForwardProperty ATFPAttackLandUnit;

	private _TickForward ATFAttackTheBase;
	private _TickForwardShort ATFSAttackTheBase;
	private _TickForwardProperty ATFPAttackTheBase;

	private _ResetForward ARFFindTheBase;
	private _ResetForwardShort ARFSFindTheBase;
	private _ResetForwardProperty ARFPFindTheBase;

	private _ResetForward ARFDie;
	private _ResetForwardShort ARFSDie;
	private _ResetForwardProperty ARFPDie;

	private _ResetForward ARFAttackAirUnit;
	private _ResetForwardShort ARFSAttackAirUnit;
	private _ResetForwardProperty ARFPAttackAirUnit;

	private _ResetForward ARFAttackLandUnit;
	private _ResetForwardShort ARFSAttackLandUnit;
	private _ResetForwardProperty ARFPAttackLandUnit;

	private _ResetForward ARFAttackTheBase;
	private _ResetForwardShort ARFSAttackTheBase;
	private _ResetForwardProperty ARFPAttackTheBase;


	public override void SetInitForward(int id, _TickForward init) {
		switch (id) {
			case 1:
				AIFFindTheBase = (_TickForward)init;
				if (init != null) {AIFSFindTheBase = null;}
				break;
			case 2:
				AIFDie = (_TickForward)init;
				if (init != null) {AIFSDie = null;}
				break;
			case 3:
				AIFAttackAirUnit = (_TickForward)init;
				if (init != null) {AIFSAttackAirUnit = null;}
				break;
			case 4:
				AIFAttackLandUnit = (_TickForward)init;
				if (init != null) {AIFSAttackLandUnit = null;}
				break;
			case 5:
				AIFAttackTheBase = (_TickForward)init;
				if (init != null) {AIFSAttackTheBase = null;}
				break;
			default:
				_BehaveResources.LogError("Unable to register init forward" + " for ID "+ id + " - IsAction: "+_BLAgentBehaveLibrary.IsAction(id) + ", IsDecorator: "+ _BLAgentBehaveLibrary.IsDecorator(id) + ".");
				break;
		}
	}

	public override void SetTickForward(int id, _TickForward tick) {
		switch (id) {
			case 1:
				ATFFindTheBase = (_TickForward)tick;
				if (tick != null) {ATFSFindTheBase = null;}
				if (tick != null) {ATFPFindTheBase = null;}
				break;
			case 2:
				ATFDie = (_TickForward)tick;
				if (tick != null) {ATFSDie = null;}
				if (tick != null) {ATFPDie = null;}
				break;
			case 3:
				ATFAttackAirUnit = (_TickForward)tick;
				if (tick != null) {ATFSAttackAirUnit = null;}
				if (tick != null) {ATFPAttackAirUnit = null;}
				break;
			case 4:
				ATFAttackLandUnit = (_TickForward)tick;
				if (tick != null) {ATFSAttackLandUnit = null;}
				if (tick != null) {ATFPAttackLandUnit = null;}
				break;
			case 5:
				ATFAttackTheBase = (_TickForward)tick;
				if (tick != null) {ATFSAttackTheBase = null;}
				if (tick != null) {ATFPAttackTheBase = null;}
				break;
			default:
				_BehaveResources.LogError("Unable to register tick forward" + " for ID "+ id + " - IsAction: "+_BLAgentBehaveLibrary.IsAction(id) + ", IsDecorator: "+ _BLAgentBehaveLibrary.IsDecorator(id) + ".");
				break;
		}
	}

	public override void SetResetForward(int id, _ResetForward reset) {
		switch (id) {
			case 1:
				ARFFindTheBase = (_ResetForward)reset;
				if (reset != null) {ARFSFindTheBase = null;}
				if (reset != null) {ARFPFindTheBase = null;}
				break;
			case 2:
				ARFDie = (_ResetForward)reset;
				if (reset != null) {ARFSDie = null;}
				if (reset != null) {ARFPDie = null;}
				break;
			case 3:
				ARFAttackAirUnit = (_ResetForward)reset;
				if (reset != null) {ARFSAttackAirUnit = null;}
				if (reset != null) {ARFPAttackAirUnit = null;}
				break;
			case 4:
				ARFAttackLandUnit = (_ResetForward)reset;
				if (reset != null) {ARFSAttackLandUnit = null;}
				if (reset != null) {ARFPAttackLandUnit = null;}
				break;
			case 5:
				ARFAttackTheBase = (_ResetForward)reset;
				if (reset != null) {ARFSAttackTheBase = null;}
				if (reset != null) {ARFPAttackTheBase = null;}
				break;
			default:
				_BehaveResources.LogError("Unable to register reset forward" + " for ID "+ id + " - IsAction: "+_BLAgentBehaveLibrary.IsAction(id) + ", IsDecorator: "+ _BLAgentBehaveLibrary.IsDecorator(id) + ".");
				break;
		}
	}

	public override void SetInitForward(int id, _TickForwardShort init) {
		switch (id) {
			case 1:
				AIFSFindTheBase = (_TickForwardShort)init;
				if (init != null) {AIFFindTheBase = null;}
				break;
			case 2:
				AIFSDie = (_TickForwardShort)init;
				if (init != null) {AIFDie = null;}
				break;
			case 3:
				AIFSAttackAirUnit = (_TickForwardShort)init;
				if (init != null) {AIFAttackAirUnit = null;}
				break;
			case 4:
				AIFSAttackLandUnit = (_TickForwardShort)init;
				if (init != null) {AIFAttackLandUnit = null;}
				break;
			case 5:
				AIFSAttackTheBase = (_TickForwardShort)init;
				if (init != null) {AIFAttackTheBase = null;}
				break;
			default:
				_BehaveResources.LogError("Unable to register init forward" + " for ID "+ id + " - IsAction: "+_BLAgentBehaveLibrary.IsAction(id) + ", IsDecorator: "+ _BLAgentBehaveLibrary.IsDecorator(id) + ".");
				break;
		}
	}

	public override void SetTickForward(int id, _TickForwardShort tick) {
		switch (id) {
			case 1:
				ATFSFindTheBase = (_TickForwardShort)tick;
				if (tick != null) {ATFFindTheBase = null;}
				if (tick != null) {ATFPFindTheBase = null;}
				break;
			case 2:
				ATFSDie = (_TickForwardShort)tick;
				if (tick != null) {ATFDie = null;}
				if (tick != null) {ATFPDie = null;}
				break;
			case 3:
				ATFSAttackAirUnit = (_TickForwardShort)tick;
				if (tick != null) {ATFAttackAirUnit = null;}
				if (tick != null) {ATFPAttackAirUnit = null;}
				break;
			case 4:
				ATFSAttackLandUnit = (_TickForwardShort)tick;
				if (tick != null) {ATFAttackLandUnit = null;}
				if (tick != null) {ATFPAttackLandUnit = null;}
				break;
			case 5:
				ATFSAttackTheBase = (_TickForwardShort)tick;
				if (tick != null) {ATFAttackTheBase = null;}
				if (tick != null) {ATFPAttackTheBase = null;}
				break;
			default:
				_BehaveResources.LogError("Unable to register tick forward" + " for ID "+ id + " - IsAction: "+_BLAgentBehaveLibrary.IsAction(id) + ", IsDecorator: "+ _BLAgentBehaveLibrary.IsDecorator(id) + ".");
				break;
		}
	}

	public override void SetResetForward(int id, _ResetForwardShort reset) {
		switch (id) {
			case 1:
				ARFSFindTheBase = (_ResetForwardShort)reset;
				if (reset != null) {ARFFindTheBase = null;}
				if (reset != null) {ARFPFindTheBase = null;}
				break;
			case 2:
				ARFSDie = (_ResetForwardShort)reset;
				if (reset != null) {ARFDie = null;}
				if (reset != null) {ARFPDie = null;}
				break;
			case 3:
				ARFSAttackAirUnit = (_ResetForwardShort)reset;
				if (reset != null) {ARFAttackAirUnit = null;}
				if (reset != null) {ARFPAttackAirUnit = null;}
				break;
			case 4:
				ARFSAttackLandUnit = (_ResetForwardShort)reset;
				if (reset != null) {ARFAttackLandUnit = null;}
				if (reset != null) {ARFPAttackLandUnit = null;}
				break;
			case 5:
				ARFSAttackTheBase = (_ResetForwardShort)reset;
				if (reset != null) {ARFAttackTheBase = null;}
				if (reset != null) {ARFPAttackTheBase = null;}
				break;
			default:
				_BehaveResources.LogError("Unable to register reset forward" + " for ID "+ id + " - IsAction: "+_BLAgentBehaveLibrary.IsAction(id) + ", IsDecorator: "+ _BLAgentBehaveLibrary.IsDecorator(id) + ".");
				break;
		}
	}

	public override void SetTickForward(int id, _TickForwardProperty tick) {
		switch (id) {
			case 1:
				ATFPFindTheBase = (_TickForwardProperty)tick;
				if (tick != null) {ATFFindTheBase = null;}
				if (tick != null) {ATFSFindTheBase = null;}
				break;
			case 2:
				ATFPDie = (_TickForwardProperty)tick;
				if (tick != null) {ATFDie = null;}
				if (tick != null) {ATFSDie = null;}
				break;
			case 3:
				ATFPAttackAirUnit = (_TickForwardProperty)tick;
				if (tick != null) {ATFAttackAirUnit = null;}
				if (tick != null) {ATFSAttackAirUnit = null;}
				break;
			case 4:
				ATFPAttackLandUnit = (_TickForwardProperty)tick;
				if (tick != null) {ATFAttackLandUnit = null;}
				if (tick != null) {ATFSAttackLandUnit = null;}
				break;
			case 5:
				ATFPAttackTheBase = (_TickForwardProperty)tick;
				if (tick != null) {ATFAttackTheBase = null;}
				if (tick != null) {ATFSAttackTheBase = null;}
				break;
			default:
				_BehaveResources.LogError("Unable to register tick forward" + " for ID "+ id + " - IsAction: "+_BLAgentBehaveLibrary.IsAction(id) + ", IsDecorator: "+ _BLAgentBehaveLibrary.IsDecorator(id) + ".");
				break;
		}
	}

	public override void SetResetForward(int id, _ResetForwardProperty reset) {
		switch (id) {
			case 1:
				ARFPFindTheBase = (_ResetForwardProperty)reset;
				if (reset != null) {ARFFindTheBase = null;}
				if (reset != null) {ARFSFindTheBase = null;}
				break;
			case 2:
				ARFPDie = (_ResetForwardProperty)reset;
				if (reset != null) {ARFDie = null;}
				if (reset != null) {ARFSDie = null;}
				break;
			case 3:
				ARFPAttackAirUnit = (_ResetForwardProperty)reset;
				if (reset != null) {ARFAttackAirUnit = null;}
				if (reset != null) {ARFSAttackAirUnit = null;}
				break;
			case 4:
				ARFPAttackLandUnit = (_ResetForwardProperty)reset;
				if (reset != null) {ARFAttackLandUnit = null;}
				if (reset != null) {ARFSAttackLandUnit = null;}
				break;
			case 5:
				ARFPAttackTheBase = (_ResetForwardProperty)reset;
				if (reset != null) {ARFAttackTheBase = null;}
				if (reset != null) {ARFSAttackTheBase = null;}
				break;
			default:
				_BehaveResources.LogError("Unable to register reset forward" + " for ID "+ id + " - IsAction: "+_BLAgentBehaveLibrary.IsAction(id) + ", IsDecorator: "+ _BLAgentBehaveLibrary.IsDecorator(id) + ".");
				break;
		}
	}
	public override void ReflectForwards(object target)
	{
		if (target == null)
		{
			return;
		}
		var targetType = target.GetType();
		System.Reflection.MethodInfo init;
		System.Reflection.MethodInfo tick;
		System.Reflection.MethodInfo reset;
		System.Reflection.PropertyInfo tickResetProperty;
		bool initShorted = false;
		bool tickShorted = false;
		bool resetShorted = false;
		bool fromTickProperty = false;
		bool fromResetProperty = false;


		init = targetType.GetMethod("InitFindTheBaseAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		new[] { typeof(_BehaveTree), typeof(string), typeof(float), typeof(_IBehaveAgent), typeof(object) },
		null);
		if (init != null && init.ReturnType != typeof(_BehaveResult)) {
			init = null;
		}
		tick = targetType.GetMethod("TickFindTheBaseAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		new[] { typeof(_BehaveTree), typeof(string), typeof(float), typeof(_IBehaveAgent), typeof(object) },
		null);
		if (tick != null && tick.ReturnType != typeof(_BehaveResult)) {
			tick = null;
		}
		reset = targetType.GetMethod("ResetFindTheBaseAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		new[] { typeof(_BehaveTree), typeof(string), typeof(float), typeof(_IBehaveAgent), typeof(object) },
		null);
		if (reset != null && reset.ReturnType != typeof(void)) {
			reset = null;
		}

		if (init == null) {
			init = targetType.GetMethod("InitFindTheBaseAction",
			System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
			null,
			new[] { typeof(_BehaveTree) },
			null);
			if (init != null && init.ReturnType != typeof(_BehaveResult)) {
				init = null;
			}
			initShorted = init != null;
		}
		if (tick == null) {
			tick = targetType.GetMethod("TickFindTheBaseAction",
			System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
			null,
			new[] { typeof(_BehaveTree) },
			null);
			if (tick != null && tick.ReturnType != typeof(_BehaveResult)) {
				tick = null;
			}
			tickShorted = tick != null;
		}
		if (reset == null) {
			reset = targetType.GetMethod("ResetFindTheBaseAction",
			System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
			null,
			new[] { typeof(_BehaveTree) },
			null);
			if (reset != null && reset.ReturnType != typeof(void)) {
				reset = null;
			}
			resetShorted = reset != null;
		}

		tickResetProperty = targetType.GetProperty("FindTheBaseAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		typeof(_BehaveResult), // Return type
		new Type[] { },
		null);
		if (tickResetProperty != null) {
			if (tick == null) {
				tick = tickResetProperty.GetGetMethod();
				fromTickProperty = true;
			}
			if (reset == null) {
				reset = tickResetProperty.GetSetMethod();
				fromResetProperty = true;
			}
		}

		if (init != null) {
			if (initShorted == true) {
				SetInitForward(1, (_TickForwardShort)Delegate.CreateDelegate(typeof(_TickForwardShort), target, init));
			} else {
				SetInitForward(1, (_TickForward)Delegate.CreateDelegate(typeof(_TickForward), target, init));
			}
		}
		if (tick != null) {
			if (fromTickProperty == true) {
				SetTickForward(1, (_TickForwardProperty)Delegate.CreateDelegate(typeof(_TickForwardProperty), target, tick));
			} else if (tickShorted == true) {
				SetTickForward(1, (_TickForwardShort)Delegate.CreateDelegate(typeof(_TickForwardShort), target, tick));
			} else {
				SetTickForward(1, (_TickForward)Delegate.CreateDelegate(typeof(_TickForward), target, tick));
			}
		}
		if (reset != null) {
			if (fromResetProperty == true) {
				SetResetForward(1, (_ResetForwardProperty)Delegate.CreateDelegate(typeof(_ResetForwardProperty), target, reset));
			} else if (resetShorted == true) {
				SetResetForward(1, (_ResetForwardShort)Delegate.CreateDelegate(typeof(_ResetForwardShort), target, reset));
			} else {
				SetResetForward(1, (_ResetForward)Delegate.CreateDelegate(typeof(_ResetForward), target, reset));
			}
		}

		initShorted = false;
		tickShorted = false;
		resetShorted = false;
		fromTickProperty = false;
		fromResetProperty = false;


		init = targetType.GetMethod("InitDieAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		new[] { typeof(_BehaveTree), typeof(string), typeof(float), typeof(_IBehaveAgent), typeof(object) },
		null);
		if (init != null && init.ReturnType != typeof(_BehaveResult)) {
			init = null;
		}
		tick = targetType.GetMethod("TickDieAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		new[] { typeof(_BehaveTree), typeof(string), typeof(float), typeof(_IBehaveAgent), typeof(object) },
		null);
		if (tick != null && tick.ReturnType != typeof(_BehaveResult)) {
			tick = null;
		}
		reset = targetType.GetMethod("ResetDieAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		new[] { typeof(_BehaveTree), typeof(string), typeof(float), typeof(_IBehaveAgent), typeof(object) },
		null);
		if (reset != null && reset.ReturnType != typeof(void)) {
			reset = null;
		}

		if (init == null) {
			init = targetType.GetMethod("InitDieAction",
			System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
			null,
			new[] { typeof(_BehaveTree) },
			null);
			if (init != null && init.ReturnType != typeof(_BehaveResult)) {
				init = null;
			}
			initShorted = init != null;
		}
		if (tick == null) {
			tick = targetType.GetMethod("TickDieAction",
			System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
			null,
			new[] { typeof(_BehaveTree) },
			null);
			if (tick != null && tick.ReturnType != typeof(_BehaveResult)) {
				tick = null;
			}
			tickShorted = tick != null;
		}
		if (reset == null) {
			reset = targetType.GetMethod("ResetDieAction",
			System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
			null,
			new[] { typeof(_BehaveTree) },
			null);
			if (reset != null && reset.ReturnType != typeof(void)) {
				reset = null;
			}
			resetShorted = reset != null;
		}

		tickResetProperty = targetType.GetProperty("DieAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		typeof(_BehaveResult), // Return type
		new Type[] { },
		null);
		if (tickResetProperty != null) {
			if (tick == null) {
				tick = tickResetProperty.GetGetMethod();
				fromTickProperty = true;
			}
			if (reset == null) {
				reset = tickResetProperty.GetSetMethod();
				fromResetProperty = true;
			}
		}

		if (init != null) {
			if (initShorted == true) {
				SetInitForward(2, (_TickForwardShort)Delegate.CreateDelegate(typeof(_TickForwardShort), target, init));
			} else {
				SetInitForward(2, (_TickForward)Delegate.CreateDelegate(typeof(_TickForward), target, init));
			}
		}
		if (tick != null) {
			if (fromTickProperty == true) {
				SetTickForward(2, (_TickForwardProperty)Delegate.CreateDelegate(typeof(_TickForwardProperty), target, tick));
			} else if (tickShorted == true) {
				SetTickForward(2, (_TickForwardShort)Delegate.CreateDelegate(typeof(_TickForwardShort), target, tick));
			} else {
				SetTickForward(2, (_TickForward)Delegate.CreateDelegate(typeof(_TickForward), target, tick));
			}
		}
		if (reset != null) {
			if (fromResetProperty == true) {
				SetResetForward(2, (_ResetForwardProperty)Delegate.CreateDelegate(typeof(_ResetForwardProperty), target, reset));
			} else if (resetShorted == true) {
				SetResetForward(2, (_ResetForwardShort)Delegate.CreateDelegate(typeof(_ResetForwardShort), target, reset));
			} else {
				SetResetForward(2, (_ResetForward)Delegate.CreateDelegate(typeof(_ResetForward), target, reset));
			}
		}

		initShorted = false;
		tickShorted = false;
		resetShorted = false;
		fromTickProperty = false;
		fromResetProperty = false;


		init = targetType.GetMethod("InitAttackAirUnitAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		new[] { typeof(_BehaveTree), typeof(string), typeof(float), typeof(_IBehaveAgent), typeof(object) },
		null);
		if (init != null && init.ReturnType != typeof(_BehaveResult)) {
			init = null;
		}
		tick = targetType.GetMethod("TickAttackAirUnitAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		new[] { typeof(_BehaveTree), typeof(string), typeof(float), typeof(_IBehaveAgent), typeof(object) },
		null);
		if (tick != null && tick.ReturnType != typeof(_BehaveResult)) {
			tick = null;
		}
		reset = targetType.GetMethod("ResetAttackAirUnitAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		new[] { typeof(_BehaveTree), typeof(string), typeof(float), typeof(_IBehaveAgent), typeof(object) },
		null);
		if (reset != null && reset.ReturnType != typeof(void)) {
			reset = null;
		}

		if (init == null) {
			init = targetType.GetMethod("InitAttackAirUnitAction",
			System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
			null,
			new[] { typeof(_BehaveTree) },
			null);
			if (init != null && init.ReturnType != typeof(_BehaveResult)) {
				init = null;
			}
			initShorted = init != null;
		}
		if (tick == null) {
			tick = targetType.GetMethod("TickAttackAirUnitAction",
			System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
			null,
			new[] { typeof(_BehaveTree) },
			null);
			if (tick != null && tick.ReturnType != typeof(_BehaveResult)) {
				tick = null;
			}
			tickShorted = tick != null;
		}
		if (reset == null) {
			reset = targetType.GetMethod("ResetAttackAirUnitAction",
			System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
			null,
			new[] { typeof(_BehaveTree) },
			null);
			if (reset != null && reset.ReturnType != typeof(void)) {
				reset = null;
			}
			resetShorted = reset != null;
		}

		tickResetProperty = targetType.GetProperty("AttackAirUnitAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		typeof(_BehaveResult), // Return type
		new Type[] { },
		null);
		if (tickResetProperty != null) {
			if (tick == null) {
				tick = tickResetProperty.GetGetMethod();
				fromTickProperty = true;
			}
			if (reset == null) {
				reset = tickResetProperty.GetSetMethod();
				fromResetProperty = true;
			}
		}

		if (init != null) {
			if (initShorted == true) {
				SetInitForward(3, (_TickForwardShort)Delegate.CreateDelegate(typeof(_TickForwardShort), target, init));
			} else {
				SetInitForward(3, (_TickForward)Delegate.CreateDelegate(typeof(_TickForward), target, init));
			}
		}
		if (tick != null) {
			if (fromTickProperty == true) {
				SetTickForward(3, (_TickForwardProperty)Delegate.CreateDelegate(typeof(_TickForwardProperty), target, tick));
			} else if (tickShorted == true) {
				SetTickForward(3, (_TickForwardShort)Delegate.CreateDelegate(typeof(_TickForwardShort), target, tick));
			} else {
				SetTickForward(3, (_TickForward)Delegate.CreateDelegate(typeof(_TickForward), target, tick));
			}
		}
		if (reset != null) {
			if (fromResetProperty == true) {
				SetResetForward(3, (_ResetForwardProperty)Delegate.CreateDelegate(typeof(_ResetForwardProperty), target, reset));
			} else if (resetShorted == true) {
				SetResetForward(3, (_ResetForwardShort)Delegate.CreateDelegate(typeof(_ResetForwardShort), target, reset));
			} else {
				SetResetForward(3, (_ResetForward)Delegate.CreateDelegate(typeof(_ResetForward), target, reset));
			}
		}

		initShorted = false;
		tickShorted = false;
		resetShorted = false;
		fromTickProperty = false;
		fromResetProperty = false;


		init = targetType.GetMethod("InitAttackLandUnitAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		new[] { typeof(_BehaveTree), typeof(string), typeof(float), typeof(_IBehaveAgent), typeof(object) },
		null);
		if (init != null && init.ReturnType != typeof(_BehaveResult)) {
			init = null;
		}
		tick = targetType.GetMethod("TickAttackLandUnitAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		new[] { typeof(_BehaveTree), typeof(string), typeof(float), typeof(_IBehaveAgent), typeof(object) },
		null);
		if (tick != null && tick.ReturnType != typeof(_BehaveResult)) {
			tick = null;
		}
		reset = targetType.GetMethod("ResetAttackLandUnitAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		new[] { typeof(_BehaveTree), typeof(string), typeof(float), typeof(_IBehaveAgent), typeof(object) },
		null);
		if (reset != null && reset.ReturnType != typeof(void)) {
			reset = null;
		}

		if (init == null) {
			init = targetType.GetMethod("InitAttackLandUnitAction",
			System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
			null,
			new[] { typeof(_BehaveTree) },
			null);
			if (init != null && init.ReturnType != typeof(_BehaveResult)) {
				init = null;
			}
			initShorted = init != null;
		}
		if (tick == null) {
			tick = targetType.GetMethod("TickAttackLandUnitAction",
			System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
			null,
			new[] { typeof(_BehaveTree) },
			null);
			if (tick != null && tick.ReturnType != typeof(_BehaveResult)) {
				tick = null;
			}
			tickShorted = tick != null;
		}
		if (reset == null) {
			reset = targetType.GetMethod("ResetAttackLandUnitAction",
			System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
			null,
			new[] { typeof(_BehaveTree) },
			null);
			if (reset != null && reset.ReturnType != typeof(void)) {
				reset = null;
			}
			resetShorted = reset != null;
		}

		tickResetProperty = targetType.GetProperty("AttackLandUnitAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		typeof(_BehaveResult), // Return type
		new Type[] { },
		null);
		if (tickResetProperty != null) {
			if (tick == null) {
				tick = tickResetProperty.GetGetMethod();
				fromTickProperty = true;
			}
			if (reset == null) {
				reset = tickResetProperty.GetSetMethod();
				fromResetProperty = true;
			}
		}

		if (init != null) {
			if (initShorted == true) {
				SetInitForward(4, (_TickForwardShort)Delegate.CreateDelegate(typeof(_TickForwardShort), target, init));
			} else {
				SetInitForward(4, (_TickForward)Delegate.CreateDelegate(typeof(_TickForward), target, init));
			}
		}
		if (tick != null) {
			if (fromTickProperty == true) {
				SetTickForward(4, (_TickForwardProperty)Delegate.CreateDelegate(typeof(_TickForwardProperty), target, tick));
			} else if (tickShorted == true) {
				SetTickForward(4, (_TickForwardShort)Delegate.CreateDelegate(typeof(_TickForwardShort), target, tick));
			} else {
				SetTickForward(4, (_TickForward)Delegate.CreateDelegate(typeof(_TickForward), target, tick));
			}
		}
		if (reset != null) {
			if (fromResetProperty == true) {
				SetResetForward(4, (_ResetForwardProperty)Delegate.CreateDelegate(typeof(_ResetForwardProperty), target, reset));
			} else if (resetShorted == true) {
				SetResetForward(4, (_ResetForwardShort)Delegate.CreateDelegate(typeof(_ResetForwardShort), target, reset));
			} else {
				SetResetForward(4, (_ResetForward)Delegate.CreateDelegate(typeof(_ResetForward), target, reset));
			}
		}

		initShorted = false;
		tickShorted = false;
		resetShorted = false;
		fromTickProperty = false;
		fromResetProperty = false;


		init = targetType.GetMethod("InitAttackTheBaseAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		new[] { typeof(_BehaveTree), typeof(string), typeof(float), typeof(_IBehaveAgent), typeof(object) },
		null);
		if (init != null && init.ReturnType != typeof(_BehaveResult)) {
			init = null;
		}
		tick = targetType.GetMethod("TickAttackTheBaseAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		new[] { typeof(_BehaveTree), typeof(string), typeof(float), typeof(_IBehaveAgent), typeof(object) },
		null);
		if (tick != null && tick.ReturnType != typeof(_BehaveResult)) {
			tick = null;
		}
		reset = targetType.GetMethod("ResetAttackTheBaseAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		new[] { typeof(_BehaveTree), typeof(string), typeof(float), typeof(_IBehaveAgent), typeof(object) },
		null);
		if (reset != null && reset.ReturnType != typeof(void)) {
			reset = null;
		}

		if (init == null) {
			init = targetType.GetMethod("InitAttackTheBaseAction",
			System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
			null,
			new[] { typeof(_BehaveTree) },
			null);
			if (init != null && init.ReturnType != typeof(_BehaveResult)) {
				init = null;
			}
			initShorted = init != null;
		}
		if (tick == null) {
			tick = targetType.GetMethod("TickAttackTheBaseAction",
			System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
			null,
			new[] { typeof(_BehaveTree) },
			null);
			if (tick != null && tick.ReturnType != typeof(_BehaveResult)) {
				tick = null;
			}
			tickShorted = tick != null;
		}
		if (reset == null) {
			reset = targetType.GetMethod("ResetAttackTheBaseAction",
			System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
			null,
			new[] { typeof(_BehaveTree) },
			null);
			if (reset != null && reset.ReturnType != typeof(void)) {
				reset = null;
			}
			resetShorted = reset != null;
		}

		tickResetProperty = targetType.GetProperty("AttackTheBaseAction",
		System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod,
		null,
		typeof(_BehaveResult), // Return type
		new Type[] { },
		null);
		if (tickResetProperty != null) {
			if (tick == null) {
				tick = tickResetProperty.GetGetMethod();
				fromTickProperty = true;
			}
			if (reset == null) {
				reset = tickResetProperty.GetSetMethod();
				fromResetProperty = true;
			}
		}

		if (init != null) {
			if (initShorted == true) {
				SetInitForward(5, (_TickForwardShort)Delegate.CreateDelegate(typeof(_TickForwardShort), target, init));
			} else {
				SetInitForward(5, (_TickForward)Delegate.CreateDelegate(typeof(_TickForward), target, init));
			}
		}
		if (tick != null) {
			if (fromTickProperty == true) {
				SetTickForward(5, (_TickForwardProperty)Delegate.CreateDelegate(typeof(_TickForwardProperty), target, tick));
			} else if (tickShorted == true) {
				SetTickForward(5, (_TickForwardShort)Delegate.CreateDelegate(typeof(_TickForwardShort), target, tick));
			} else {
				SetTickForward(5, (_TickForward)Delegate.CreateDelegate(typeof(_TickForward), target, tick));
			}
		}
		if (reset != null) {
			if (fromResetProperty == true) {
				SetResetForward(5, (_ResetForwardProperty)Delegate.CreateDelegate(typeof(_ResetForwardProperty), target, reset));
			} else if (resetShorted == true) {
				SetResetForward(5, (_ResetForwardShort)Delegate.CreateDelegate(typeof(_ResetForwardShort), target, reset));
			} else {
				SetResetForward(5, (_ResetForward)Delegate.CreateDelegate(typeof(_ResetForward), target, reset));
			}
		}
	}
	public override void ResetForwards() {

		AIFFindTheBase = null;
		AIFSFindTheBase = null;
		ATFFindTheBase = null;
		ATFSFindTheBase = null;
		ATFPFindTheBase = null;
		ARFFindTheBase = null;
		ARFSFindTheBase = null;
		ARFPFindTheBase = null;

		AIFDie = null;
		AIFSDie = null;
		ATFDie = null;
		ATFSDie = null;
		ATFPDie = null;
		ARFDie = null;
		ARFSDie = null;
		ARFPDie = null;

		AIFAttackAirUnit = null;
		AIFSAttackAirUnit = null;
		ATFAttackAirUnit = null;
		ATFSAttackAirUnit = null;
		ATFPAttackAirUnit = null;
		ARFAttackAirUnit = null;
		ARFSAttackAirUnit = null;
		ARFPAttackAirUnit = null;

		AIFAttackLandUnit = null;
		AIFSAttackLandUnit = null;
		ATFAttackLandUnit = null;
		ATFSAttackLandUnit = null;
		ATFPAttackLandUnit = null;
		ARFAttackLandUnit = null;
		ARFSAttackLandUnit = null;
		ARFPAttackLandUnit = null;

		AIFAttackTheBase = null;
		AIFSAttackTheBase = null;
		ATFAttackTheBase = null;
		ATFSAttackTheBase = null;
		ATFPAttackTheBase = null;
		ARFAttackTheBase = null;
		ARFSAttackTheBase = null;
		ARFPAttackTheBase = null;
	}
	bool init0 = true;
	bool rst0 = false;
	private _BehaveResult Tick0(_IBehaveAgent agent, _BehaveTree sender, object data) {
		rst0 = true;
		SetActiveComponent(0);
		var result = sender.TickAgent(agent, 1, init0, sender, string.Empty, 0f, data);
		sender.LastTickedAction = 1;
		init0 = result != _BehaveResult.Running;
		if (result == _BehaveResult.Success) {
			Reset0(agent, sender, data);
			return _BehaveResult.Success;
		}
		if (result == _BehaveResult.Failure) {
			Reset0(agent, sender, data);
			return _BehaveResult.Failure;
		}
		return _BehaveResult.Running;
	}
	private void Reset0(_IBehaveAgent agent, _BehaveTree sender, object data) {
		if (rst0 == false) {return;}
		init0 = true;
		sender.ResetAgent(agent, 1, sender, string.Empty, 0f, data);
		rst0 = false;
	}
	bool init1 = true;
	bool rst1 = false;
	private _BehaveResult Tick1(_IBehaveAgent agent, _BehaveTree sender, object data) {
		rst1 = true;
		SetActiveComponent(1);
		var result = sender.TickAgent(agent, 2, init1, sender, string.Empty, 0f, data);
		sender.LastTickedAction = 2;
		init1 = result != _BehaveResult.Running;
		if (result == _BehaveResult.Success) {
			Reset1(agent, sender, data);
			return _BehaveResult.Success;
		}
		if (result == _BehaveResult.Failure) {
			Reset1(agent, sender, data);
			return _BehaveResult.Failure;
		}
		return _BehaveResult.Running;
	}
	private void Reset1(_IBehaveAgent agent, _BehaveTree sender, object data) {
		if (rst1 == false) {return;}
		init1 = true;
		sender.ResetAgent(agent, 2, sender, string.Empty, 0f, data);
		rst1 = false;
	}
	int idx2 = 0;
	bool rst2 = false;
	private _BehaveResult Tick2(_IBehaveAgent agent, _BehaveTree sender, object data) {
		rst2 = true;
		SetActiveComponent(2);
		var result = default(_BehaveResult);
		switch (idx2) {
			case 0: result = Tick3(agent, sender, data); break;
			case 1: result = Tick4(agent, sender, data); break;
			default: Reset2(agent, sender, data); return _BehaveResult.Failure;
		}
		switch (result) {
			case _BehaveResult.Failure:
				idx2++;
				if (idx2 >= 2) {
					Reset2(agent, sender, data);
					return _BehaveResult.Failure;
				}
				return _BehaveResult.Running;
			case _BehaveResult.Success:
				Reset2(agent, sender, data);
				return _BehaveResult.Success;
		}
		return _BehaveResult.Running;
	}
	private void Reset2(_IBehaveAgent agent, _BehaveTree sender, object data) {
		if (rst2 == false) {return;}
		idx2 = 0;
		Reset3(agent, sender, data);
		Reset4(agent, sender, data);
		rst2 = false;
	}
	bool init3 = true;
	bool rst3 = false;
	private _BehaveResult Tick3(_IBehaveAgent agent, _BehaveTree sender, object data) {
		rst3 = true;
		SetActiveComponent(3);
		var result = sender.TickAgent(agent, 3, init3, sender, string.Empty, 0f, data);
		sender.LastTickedAction = 3;
		init3 = result != _BehaveResult.Running;
		if (result == _BehaveResult.Success) {
			Reset3(agent, sender, data);
			return _BehaveResult.Success;
		}
		if (result == _BehaveResult.Failure) {
			Reset3(agent, sender, data);
			return _BehaveResult.Failure;
		}
		return _BehaveResult.Running;
	}
	private void Reset3(_IBehaveAgent agent, _BehaveTree sender, object data) {
		if (rst3 == false) {return;}
		init3 = true;
		sender.ResetAgent(agent, 3, sender, string.Empty, 0f, data);
		rst3 = false;
	}
	bool init4 = true;
	bool rst4 = false;
	private _BehaveResult Tick4(_IBehaveAgent agent, _BehaveTree sender, object data) {
		rst4 = true;
		SetActiveComponent(4);
		var result = sender.TickAgent(agent, 4, init4, sender, string.Empty, 0f, data);
		sender.LastTickedAction = 4;
		init4 = result != _BehaveResult.Running;
		if (result == _BehaveResult.Success) {
			Reset4(agent, sender, data);
			return _BehaveResult.Success;
		}
		if (result == _BehaveResult.Failure) {
			Reset4(agent, sender, data);
			return _BehaveResult.Failure;
		}
		return _BehaveResult.Running;
	}
	private void Reset4(_IBehaveAgent agent, _BehaveTree sender, object data) {
		if (rst4 == false) {return;}
		init4 = true;
		sender.ResetAgent(agent, 4, sender, string.Empty, 0f, data);
		rst4 = false;
	}
	int idx5 = 0;
	bool init5 = true;
	bool rst5 = false;
	private _BehaveResult Tick5(_IBehaveAgent agent, _BehaveTree sender, object data) {
		rst5 = true;
		SetActiveComponent(5);
		if (init5 == true) {
			switch ((_BLAgentBehaveLibrary.PriorityType)agent.SelectTopPriority(sender, new int[]{0, 1, 2, 3})) {
				case _BLAgentBehaveLibrary.PriorityType.Enemy_Units_Not_In_Range: idx5 = 0; break;
				case _BLAgentBehaveLibrary.PriorityType.Enemy_in_Range: idx5 = 2; break;
				case _BLAgentBehaveLibrary.PriorityType.NoHealth: idx5 = 1; break;
				case _BLAgentBehaveLibrary.PriorityType.Enemy_Base_in_Range: idx5 = 6; break;
				case _BLAgentBehaveLibrary.PriorityType.Unknown: return _BehaveResult.Failure;
				default: return _BehaveResult.Failure;
			}
		}
		var result = _BehaveResult.Failure;
		switch (idx5) {
			case 0: result = Tick0(agent, sender, data); break;
			case 2: result = Tick2(agent, sender, data); break;
			case 1: result = Tick1(agent, sender, data); break;
			case 6: result = Tick6(agent, sender, data); break;
		}
		switch (result) {
			case _BehaveResult.Success:
				Reset5(agent, sender, data);
				return _BehaveResult.Success;
			case _BehaveResult.Failure:
				Reset5(agent, sender, data);
				return _BehaveResult.Failure;
			case _BehaveResult.Running:
				init5 = false;
				return _BehaveResult.Running;
		}
		return _BehaveResult.Failure;
	}
	private void Reset5(_IBehaveAgent agent, _BehaveTree sender, object data) {
		if (rst5 == false) {return;}
		init5 = true;
		idx5 = 0;
		Reset0(agent, sender, data);
		Reset2(agent, sender, data);
		Reset1(agent, sender, data);
		Reset6(agent, sender, data);
		rst5 = false;
	}
	bool init6 = true;
	bool rst6 = false;
	private _BehaveResult Tick6(_IBehaveAgent agent, _BehaveTree sender, object data) {
		rst6 = true;
		SetActiveComponent(6);
		var result = sender.TickAgent(agent, 5, init6, sender, string.Empty, 0f, data);
		sender.LastTickedAction = 5;
		init6 = result != _BehaveResult.Running;
		if (result == _BehaveResult.Success) {
			Reset6(agent, sender, data);
			return _BehaveResult.Success;
		}
		if (result == _BehaveResult.Failure) {
			Reset6(agent, sender, data);
			return _BehaveResult.Failure;
		}
		return _BehaveResult.Running;
	}
	private void Reset6(_IBehaveAgent agent, _BehaveTree sender, object data) {
		if (rst6 == false) {return;}
		init6 = true;
		sender.ResetAgent(agent, 5, sender, string.Empty, 0f, data);
		rst6 = false;
	}
}
