using Behave.Runtime;

/// <summary>
/// Contains the behave tree "Tank.Behave_Tree".
/// </summary>
public class BTNewBehaveLibrary0C0T0 : Tree {

  /// <summary>
  /// An internal definition of the time of the last tick.
  /// </summary>
  private float lastTickTime = 0; // Default 0, because not started.

  /// <summary>
  /// An internal definition of the last ticked ID of the whole tree structure.
  /// </summary>
  private int lastTicked = -1; // Default -1, because not started.

  /// <summary>
  /// The current active context.
  /// </summary>
  private BLNewBehaveLibrary0.ContextType activeContext = BLNewBehaveLibrary0.ContextType.Unknown; // Default unknown, because not started.

  /// <summary>
  /// The current active tick component.
  /// </summary>
  private int activeComponent = -1;

  /// <summary>
  /// The current active tick identifier.
  /// </summary>
  private int activeID = -1;

  /// <summary>
  /// An internal definition of the type of the last ticked shared action.
  /// </summary>
  private BLNewBehaveLibrary0.ActionType lastTickedAction = BLNewBehaveLibrary0.ActionType.Unknown;

  /// <summary>
  /// An internal definition of the type of the last ticked shared decorator.
  /// </summary>
  private BLNewBehaveLibrary0.DecoratorType lastTickedDecorator = BLNewBehaveLibrary0.DecoratorType.Unknown;

  /// <summary>
  /// Whether the tree was initialized.
  /// </summary>
  private bool m_Init = false;

  /// <summary>
  /// Whether reflected forwards are registered when <see cref="ReflectForwards"/> is called.
  /// </summary>
  private bool m_DidRegisterDebug = false;

  /// <summary>
  /// An init forward of the behave tree.
  /// </summary>
  private TickForward AIFattack = null;

  /// <summary>
  /// An init forward of the behave tree.
  /// </summary>
  private TickForwardShort AIFSattack = null;

  /// <summary>
  /// A tick forward of the behave tree.
  /// </summary>
  private TickForward ATFattack = null;

  /// <summary>
  /// A tick forward of the behave tree.
  /// </summary>
  private TickForwardShort ATFSattack = null;

  /// <summary>
  /// A tick forward of the behave tree.
  /// </summary>
  private TickForwardProperty ATFPattack = null;

  /// <summary>
  /// A reset forward of the behave tree.
  /// </summary>
  private ResetForward ARFattack = null;

  /// <summary>
  /// A reset forward of the behave tree.
  /// </summary>
  private ResetForwardShort ARFSattack = null;

  /// <summary>
  /// A reset forward of the behave tree.
  /// </summary>
  private ResetForwardProperty ARFPattack = null;

  /// <summary>
  /// The active tick component.
  /// </summary>
  private Behave.Assets.Component m_ActiveAssetComponent = null;

  /// <summary>
  /// The reference behave tree.
  /// </summary>
  private Tree m_ActiveReferenceTree = null;

  /// <summary>
  /// An internal flag that handles the component reset.
  /// </summary>
  private bool rst0 = false;

  /// <summary>
  /// An internal flag to initialize component shared data.
  /// </summary>
  private bool init0 = true;


  /// <summary>
  /// Initializes a new instance of the <see cref="BTNewBehaveLibrary0C0T0" /> class.
  /// </summary>
  internal BTNewBehaveLibrary0C0T0( IAgent agent, bool reflectAgent )
    : base() {
    activeComponent = -1; // Default
    activeID = -1; // Default
    lastTickedAction = BLNewBehaveLibrary0.ActionType.Unknown;
    lastTickedDecorator = BLNewBehaveLibrary0.DecoratorType.Unknown;
    init0 = true;
    // The order matters. Debugging is registered before base.Init and before reflection, so
    // SetActiveComponent can push debug updates from the first tick.
    Core.Init();
    Debugging.Register( this, agent );
    m_DidRegisterDebug = true;
    base.Init( agent );
    if ( reflectAgent ) {
      // When this is false, no forwards are bound, and ticks fall through to agent.Tick and
      // agent.Reset until forwards are set by hand.
      ReflectForwards( agent );
    }
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="BTNewBehaveLibrary0C0T0" /> class.
  /// </summary>
  internal BTNewBehaveLibrary0C0T0( IAgent agent )
    : this( agent, true ) {

  }

  /// <summary>
  /// Initializes a new instance of the <see cref="BTNewBehaveLibrary0C0T0" /> class.
  /// </summary>
  internal BTNewBehaveLibrary0C0T0()
    : base() {
    // This constructor skips Debugging.Register and base.Init. m_DidRegisterDebug stays false, so
    // SetActiveComponent never calls Debugging.Update.
    Core.Init();
  }

  // IAgentBehaveTree
  #region IAgentBehaveTree
  /// <summary>
  /// Gets the active context of the behave tree. -1 if no active context.
  /// </summary>
  public override int ActiveContext {
    get {
      // Holds the sender's context that was copied in during Tick, not a value of this tree's own.
      return (int)activeContext;
    }
  }

  /// <summary>
  /// Gets the frequency of the behave tree ticks, in seconds.
  /// </summary>
  public override float Frequency {
    get {
      // Five seconds between ticks of this tree.
      return 5f;
    }
  }

  /// <summary>
  /// Gets the active tick identifier, -1 if outside of tick.
  /// </summary>
  public override int ActiveID {
    get {
      return activeID;
    }
  }
  #endregion

  // IAgentBehaveTreeInfo
  #region IAgentBehaveTreeInfo
  /// <summary>
  /// Gets the identifier of the last tick of the whole tree structure, -1 if not yet ticked.
  /// </summary>
  public override int LastTicked {
    get {
      return lastTicked;
    }
  }

  /// <summary>
  /// Gets or sets the shared action type of the last tick. Assignment triggers <see cref="LastTicked"/>, too.
  /// </summary>
  public override int LastTickedAction {
    get {
      return (int)lastTickedAction;
    }
    set {
      lastTickedAction = ( BLNewBehaveLibrary0.ActionType )value;
      // The action value doubles as the last-ticked id. For example, assigning 1 (attack) sets
      // LastTicked to 1.
      lastTicked = (int)lastTickedAction;
    }
  }

  /// <summary>
  /// Gets or sets the shared decorator type of the last tick. Assignment triggers <see cref="LastTicked"/>, too.
  /// </summary>
  public override int LastTickedDecorator {
    get {
      return (int)lastTickedDecorator;
    }
    set {
      lastTickedDecorator = ( BLNewBehaveLibrary0.DecoratorType )value;
      // This overwrites LastTicked with the decorator value, so whichever of the two setters ran
      // last decides LastTicked.
      lastTicked = (int)lastTickedDecorator;
    }
  }

  /// <summary>
  /// Gets the time in seconds of the last tick.
  /// </summary>
  public override float LastTickTime {
    get {
      return lastTickTime;
    }
  }
  #endregion

  // Info
  #region Info
  /// <summary>
  /// Gets the name of the behave tree.
  /// </summary>
  public override string Name {
    get {
      return "Tank.Behave_Tree";
    }
  }

  /// <summary>
  /// Returns the behave tree name as string.
  /// </summary>
  public override string ToString() {
    return Name;
  }

  /// <summary>
  /// Returns the active tick component.
  /// </summary>
  public override int ActiveComponent {
    get {
      return activeComponent;
    }
  }

  /// <summary>
  /// Returns whether the tree was initialized.
  /// </summary>
  public override bool TickInit {
    get {
      return m_Init;
    }
  }

  /// <summary>
  /// Returns the size of this behave tree structure in bytes
  /// </summary>
  public override int DataSize {
    get {
      // A fixed value for this tree's structure, not computed at run time.
      return 40;
    }
  }

  /// <summary>
  /// Finalizes an instance of the <see cref="BTNewBehaveLibrary0C0T0" /> class.
  /// </summary>
  ~BTNewBehaveLibrary0C0T0() {
    // Runs on the finalizer thread at a time the garbage collector chooses, not when the tree
    // stops being used.
    Debugging.Unregister( this );
  }
  #endregion

  // Debug
  #region Debug
  /// <summary>
  /// Returns whether debugging is available for this behave tree. Debugging needs to be enabled/registered using <see cref="Behave.Runtime.Debugging.Register(Tree,IAgent)"/>.
  /// </summary>
  public override bool DebugAvailable {
    get {
      return true;
    }
  }

  /// <summary>
  /// Returns the structured behave tree asset data.
  /// </summary>
  public override object AssetData {
    get {
      return BLNewBehaveLibrary0.TreeAssetData( 0, 0, this );
    }
  }

  /// <summary>
  /// Returns the currently active tick component.
  /// </summary>
  public override object ActiveAssetComponent {
    get {
      return m_ActiveAssetComponent;
    }
  }

  /// <summary>
  /// Returns the currently active reference tree.
  /// </summary>
  public override object ActiveReferenceTree {
    get {
      return m_ActiveReferenceTree;
    }
  }

  /// <summary>
  /// Sets the active component used for debugging.
  /// </summary>
  private void SetActiveComponent( int id ) {
    activeComponent = id;
    // Id -1 clears the debug component. Any other id must be a valid index into the asset tree's
    // Components.
    m_ActiveAssetComponent = ( id == -1 ) ? null : ((Behave.Assets.Tree)AssetData).Components[id];
    // No component in this tree refers to another tree, so every id clears the reference tree.
    switch ( id ) {
      default:
        m_ActiveReferenceTree = null;
        break;
    }
    if ( m_DidRegisterDebug ) {
      Debugging.Update( this );
    }
  }
  #endregion

  // Tick
  #region Tick
  /// <summary>
  /// Ticks the behave tree.
  /// </summary>
  /// <returns>If the agent is currently ticking, its state is returned. Otherwise a running state.</returns>
  public override BehaveResult Tick( IAgent agent, Tree sender, object data ) {
    // The context is read from the sender, so a parent tree that ticks this one passes its own
    // context in.
    activeContext = (BLNewBehaveLibrary0.ContextType)sender.ActiveContext;
    lastTickTime = Resources.Time;
    var result = Tick0( agent, sender,data );
    // Only the root tree (sender == this) resets itself when it finishes. A parent that embeds
    // this tree handles the reset instead.
    if ( result != BehaveResult.Running && sender == this ) {
      Reset( agent, sender, data ); // Reset the whole tree.
    }
    return result;
  }

  /// <summary>
  /// Resets the behave tree.
  /// </summary>
  public override void Reset( IAgent agent, Tree sender, object data ) {
    lastTickedAction = BLNewBehaveLibrary0.ActionType.Unknown;
    lastTickedDecorator = BLNewBehaveLibrary0.DecoratorType.Unknown;
    activeContext = BLNewBehaveLibrary0.ContextType.Unknown;
    Reset0( agent, sender,data );
  }

  /// <summary>
  /// Ticks an agent method. Only use this method if you know what you are doing. It bypasses the usual tick distribution and does not trigger the tick forwards.
  /// It is ignored if the requested identifier does not match with a method of the current tick component, inside the current context.
  /// </summary>
  /// <param name="agent"> The agent used in the tick.</param>
  /// <param name="id">The identifier of the tick method.</param>
  /// <param name="init">Is it the first tick of this method, inside the current tick structure?</param>
  /// <param name="sender">The behave tree executing this tick.</param>
  /// <param name="stringParameter">An optional string parameter passed by a decorator (Override) or a event action node.</param>
  /// <param name="floatParameter">An optional float parameter passed by a decorator (Probability) or an event action node.</param>
  /// <param name="data">Optional user data.</param>
  /// <returns>The behavior result of the tick method.</returns>
  public override BehaveResult TickAgent( IAgent agent, int id, bool init, Tree sender, string stringParameter, float floatParameter, object data ) {
    // activeID is set back to -1 on every return path below, so ActiveID reads -1 outside a tick.
    activeID = id;
    m_Init = init;
    switch ( id ) {
      case 1: // attack
        // Init forwards run only on the first tick of a run. A Failure from them aborts before any
        // tick forward is called.
        if ( init ) {
          if ( AIFattack != null ) {
            if ( AIFattack( sender,stringParameter,floatParameter,agent,data ) == BehaveResult.Failure ) {
              activeID = -1;
              return BehaveResult.Failure;
            }
          } else if ( AIFSattack != null ) {
            if ( AIFSattack( sender ) == BehaveResult.Failure ) {
              activeID = -1;
              return BehaveResult.Failure;
            }
          }
        }
        // At most one tick forward is non-null, because the setters clear the other kinds. The
        // full-signature form is checked first.
        if ( ATFattack !=null) {
          var resultF = ATFattack( sender,stringParameter,floatParameter,agent,data );
          activeID = -1;
          return resultF;
        }
        if ( ATFSattack !=null) {
          var resultF = ATFSattack( sender );
          activeID = -1;
          return resultF;
        }
        if ( ATFPattack !=null) {
          var resultF = ATFPattack(  );
          activeID = -1;
          return resultF;
        }
        break;
    }
    // Reached for unknown ids, or for attack when no tick forward is bound.
    var result = agent.Tick( sender, init );
    activeID = -1;
    return result;
  }

  /// <summary>
  /// Resets an agent method. Only use this method if you know what you are doing. It bypasses the usual reset distribution and does not trigger the reset forwards.
  /// It is ignored if the requested identifier does not match with a method of the current reset component, inside the current context.
  /// </summary>
  /// <param name="agent"> The agent used in the reset.</param>
  /// <param name="id">The identifier of the reset method.</param>
  /// <param name="sender">The behave tree executing this reset.</param>
  /// <param name="stringParameter">An optional string parameter passed by a decorator (Override) or a event action node.</param>
  /// <param name="floatParameter">An optional float parameter passed by a decorator (Probability) or an event action node.</param>
  /// <param name="data">Optional user data.</param>
  public override void ResetAgent( IAgent agent, int id, Tree sender,  string stringParameter, float floatParameter, object data ) {
    activeID = id;
    switch ( id ) {
      case 1: // attack
        // User defines methods
        if ( ARFattack != null ) {
          ARFattack( sender,stringParameter,floatParameter,agent,data );
          activeID = -1;
          return;
        } else if ( ARFSattack != null ) {
          ARFSattack( sender );
          activeID = -1;
          return;
        } else if ( ARFPattack != null ) {
          // The property form is given a fixed Success, because a setter has no way to receive the
          // real result.
          ARFPattack( BehaveResult.Success );
          activeID = -1;
          return;
        }
        break;
    }
    // Reached for unknown ids, or for attack when no reset forward is bound.
    agent.Reset( sender );
    activeID = -1;
  }

  #region Forwards (do not use)

  #region init
  /// <summary>
  /// Sets the init forward of the behave tree for a specific ID.
  /// </summary>
  public override void SetInitForward( int id, TickForward init ) {
    switch ( id ) {
      case 1: // attack
        AIFattack = init;
        // Binding a non-null forward clears the other kind, so only one init forward is active.
        // Passing null clears only this kind.
        if ( init != null ) AIFSattack = null;
        break;
      default:
        // Only id 1 can be bound. Any other id is logged as an error and ignored.
        Resources.LogError( "Unable to register init forward for ID " + id + " - IsAction: " + BLNewBehaveLibrary0.IsAction( id ) + ", IsDecorator: " + BLNewBehaveLibrary0.IsDecorator( id ) + "." );
        break;
    }
  }
  #endregion

  #region tick
  /// <summary>
  /// Sets the tick forward of the behave tree for a specific ID.
  /// </summary>
  public override void SetTickForward( int id, TickForward tick ) {
    switch ( id ) {
      case 1: // attack
        ATFattack = tick;
        // The three tick forward kinds are kept mutually exclusive whenever a non-null forward is
        // set.
        if ( tick != null ) ATFSattack = null;
        if ( tick != null ) ATFPattack = null;
        break;
      default:
        Resources.LogError( "Unable to register tick forward for ID " + id + " - IsAction: " + BLNewBehaveLibrary0.IsAction( id ) + ", IsDecorator: " + BLNewBehaveLibrary0.IsDecorator( id ) + "." );
        break;
    }
  }
  #endregion

  #region reset
  /// <summary>
  /// Sets the reset forward of the behave tree for a specific ID.
  /// </summary>
  public override void SetResetForward( int id, ResetForward reset ) {
    switch ( id ) {
      case 1: // attack
        ARFattack = reset;
        // The three reset forward kinds are kept mutually exclusive whenever a non-null forward is
        // set.
        if ( reset != null ) ARFSattack = null;
        if ( reset != null ) ARFPattack = null;
        break;
      default:
        Resources.LogError( "Unable to register reset forward for ID " + id + " - IsAction: " + BLNewBehaveLibrary0.IsAction( id ) + ", IsDecorator: " + BLNewBehaveLibrary0.IsDecorator( id ) + "." );
        break;
    }
  }
  #endregion

  #region init
  /// <summary>
  /// Sets the init forward of the behave tree for a specific ID.
  /// </summary>
  public override void SetInitForward( int id, TickForwardShort init ) {
    switch ( id ) {
      case 1: // attack
        AIFSattack = init;
        // Binding a non-null short init forward clears the full-signature one.
        if ( init != null ) AIFattack = null;
        break;
      default:
        Resources.LogError( "Unable to register init forward for ID " + id + " - IsAction: " + BLNewBehaveLibrary0.IsAction( id ) + ", IsDecorator: " + BLNewBehaveLibrary0.IsDecorator( id ) + "." );
        break;
    }
  }
  #endregion

  #region tick
  /// <summary>
  /// Sets the tick forward of the behave tree for a specific ID.
  /// </summary>
  public override void SetTickForward( int id, TickForwardShort tick ) {
    switch ( id ) {
      case 1: // attack
        ATFSattack = tick;
        // Binding a non-null short tick forward clears the full-signature and property forms.
        if ( tick != null ) ATFattack = null;
        if ( tick != null ) ATFPattack = null;
        break;
      default:
        Resources.LogError( "Unable to register tick forward for ID " + id + " - IsAction: " + BLNewBehaveLibrary0.IsAction( id ) + ", IsDecorator: " + BLNewBehaveLibrary0.IsDecorator( id ) + "." );
        break;
    }
  }
  #endregion

  #region reset
  /// <summary>
  /// Sets the reset forward of the behave tree for a specific ID.
  /// </summary>
  public override void SetResetForward( int id, ResetForwardShort reset ) {
    switch ( id ) {
      case 1: // attack
        ARFSattack = reset;
        // Binding a non-null short reset forward clears the full-signature and property forms.
        if ( reset != null ) ARFattack = null;
        if ( reset != null ) ARFPattack = null;
        break;
      default:
        Resources.LogError( "Unable to register reset forward for ID " + id + " - IsAction: " + BLNewBehaveLibrary0.IsAction( id ) + ", IsDecorator: " + BLNewBehaveLibrary0.IsDecorator( id ) + "." );
        break;
    }
  }
  #endregion

  #region tick
  /// <summary>
  /// Sets the tick forward of the behave tree for a specific ID.
  /// </summary>
  public override void SetTickForward( int id, TickForwardProperty tick ) {
    switch ( id ) {
      case 1: // attack
        ATFPattack = tick;
        // Binding a non-null property getter clears the two method forms.
        if ( tick != null ) ATFattack = null;
        if ( tick != null ) ATFSattack = null;
        break;
      default:
        Resources.LogError( "Unable to register tick forward for ID " + id + " - IsAction: " + BLNewBehaveLibrary0.IsAction( id ) + ", IsDecorator: " + BLNewBehaveLibrary0.IsDecorator( id ) + "." );
        break;
    }
  }
  #endregion

  #region reset
  /// <summary>
  /// Sets the reset forward of the behave tree for a specific ID.
  /// </summary>
  public override void SetResetForward( int id, ResetForwardProperty reset ) {
    switch ( id ) {
      case 1: // attack
        ARFPattack = reset;
        // Binding a non-null property setter clears the two method forms.
        if ( reset != null ) ARFattack = null;
        if ( reset != null ) ARFSattack = null;
        break;
      default:
        Resources.LogError( "Unable to register reset forward for ID " + id + " - IsAction: " + BLNewBehaveLibrary0.IsAction( id ) + ", IsDecorator: " + BLNewBehaveLibrary0.IsDecorator( id ) + "." );
        break;
    }
  }
  #endregion

  /// <summary>
  /// Reflects forwards of the behave tree from a target object.
  /// </summary>
  public override void ReflectForwards( object target ) {
    // A null target binds nothing and leaves any existing forwards in place.
    if ( target == null ) return;
    System.Type type = target.GetType();
    #region attack
    bool initShort0 = false;
    bool tickShort0 = false;
    bool resetShort0 = false;
    // init
    var initAction0 = type.GetMethod( "InitattackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new System.Type[] {typeof( Tree ),typeof( string ),typeof( float ),typeof( IAgent ),typeof( object )}, null );
    // The method needs both the exact five-parameter signature and a BehaveResult return type.
    // Otherwise the lookup falls back to the one-parameter form.
    if ( initAction0 == null || initAction0.ReturnType != typeof( BehaveResult ) ) {
      initAction0 = null;
    }
    // tick
    var tickAction0 = type.GetMethod( "TickattackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new System.Type[] {typeof( Tree ),typeof( string ),typeof( float ),typeof( IAgent ),typeof( object )}, null );
    if ( tickAction0 == null || tickAction0.ReturnType != typeof( BehaveResult ) ) {
      tickAction0 = null;
    }
    // reset
    var resetAction0 = type.GetMethod( "ResetattackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new System.Type[] {typeof( Tree ),typeof( string ),typeof( float ),typeof( IAgent ),typeof( object )}, null );
    // A reset method must return void to qualify.
    if ( resetAction0 == null || resetAction0.ReturnType != typeof( void ) ) {
      resetAction0 = null;
    }
    // The one-parameter (Tree) form is tried only when no five-parameter match exists, so the full
    // form wins if both are present.
    if ( initAction0 == null ) {
      initAction0 = type.GetMethod( "InitattackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new System.Type[] {typeof( Tree )}, null );
      if ( initAction0 == null || initAction0.ReturnType != typeof( BehaveResult ) ) {
        initAction0 = null;
      }
      initShort0 = initAction0 != null;
    }
    if ( tickAction0 == null ) {
      tickAction0 = type.GetMethod( "TickattackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new System.Type[] {typeof( Tree )}, null );
      if ( tickAction0 == null || tickAction0.ReturnType != typeof( BehaveResult ) ) {
        tickAction0 = null;
      }
      tickShort0 = tickAction0 != null;
    }
    if ( resetAction0 == null ) {
      resetAction0 = type.GetMethod( "ResetattackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, new System.Type[] {typeof( Tree )}, null );
      if ( resetAction0 == null || resetAction0.ReturnType != typeof( void ) ) {
        resetAction0 = null;
      }
      resetShort0 = resetAction0 != null;
    }
    bool getterProperty0 = false;
    bool setterProperty0 = false;
    // The property "attackAction" of type BehaveResult fills only the tick or reset slots that are
    // still empty after the method lookups.
    System.Reflection.PropertyInfo property0 = type.GetProperty( "attackAction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, typeof( BehaveResult ), new System.Type[] { }, null );
    if ( property0 != null ) {
      if ( tickAction0 == null ) {
        // This can be null for a set-only property. A null value skips tick binding below.
        tickAction0 = property0.GetGetMethod();
        getterProperty0 = true;
      }
      if ( resetAction0 == null ) {
        // This can be null for a get-only property, in which case reset stays unbound.
        resetAction0 = property0.GetSetMethod();
        setterProperty0 = true;
      }
    }
    if ( initAction0 != null ) {
      if ( initShort0 ) {
        // CreateDelegate throws if the method's signature does not fit the delegate type. The
        // earlier lookups keep each method matched to its form.
        SetInitForward( 1, System.Delegate.CreateDelegate( typeof( TickForwardShort ), target, initAction0 ) as TickForwardShort );
      } else {
        SetInitForward( 1, System.Delegate.CreateDelegate( typeof( TickForward ), target, initAction0 ) as TickForward );
      }
    }
    if ( tickAction0 != null ) {
      if ( getterProperty0) {
        SetTickForward( 1, System.Delegate.CreateDelegate( typeof( TickForwardProperty ), target, tickAction0 ) as TickForwardProperty );
      } else if ( tickShort0 ) {
        SetTickForward( 1, System.Delegate.CreateDelegate( typeof( TickForwardShort ), target, tickAction0 ) as TickForwardShort );
      } else {
        SetTickForward( 1, System.Delegate.CreateDelegate( typeof( TickForward ), target, tickAction0 ) as TickForward );
      }
    }
    if ( resetAction0 != null ) {
      if ( setterProperty0) {
        SetResetForward( 1, System.Delegate.CreateDelegate( typeof( ResetForwardProperty ), target, resetAction0 ) as ResetForwardProperty );
      } else if ( resetShort0 ) {
        SetResetForward( 1, System.Delegate.CreateDelegate( typeof( ResetForwardShort ), target, resetAction0 ) as ResetForwardShort );
      } else {
         SetResetForward( 1, System.Delegate.CreateDelegate( typeof( ResetForward ), target, resetAction0 ) as ResetForward );
      }
    }
    #endregion
  }

  /// <summary>
  /// Resets all forwards.
  /// </summary>
  public override void ResetForwards() {
    #region attack
    // init
    AIFattack = null;
    AIFSattack = null;
    // tick
    ATFattack = null;
    ATFSattack = null;
    ATFPattack = null;
    // reset
    ARFattack = null;
    ARFSattack = null;
    ARFPattack = null;
    #endregion
  }
  #endregion

  #endregion

  #region Tick0 [component collection=2, component=0]
  /// <summary>
  /// Ticks the component.
  /// </summary>
  private BehaveResult Tick0( IAgent agent,Tree sender, object data ) {
    // Marks that this component needs a reset, so that Reset0 does work only after a tick has
    // happened.
    rst0 = true;
    SetActiveComponent( 0 );
    // init0 is true on the first tick after any finish or reset, which makes the init forward run
    // again.
    var result0 = sender.TickAgent( agent, 1, init0, sender, string.Empty, 0f, data );
    // Setting this through sender means LastTicked is recorded on the tree that drives the tick.
    sender.LastTickedAction = 1;
    // Running keeps init0 false, so the next tick continues the same run without calling init
    // again.
    init0 = result0 != BehaveResult.Running;
    if ( result0 == BehaveResult.Success ) {
      // A finished action is reset right away. rst0 then turns false, so the Reset call from Tick
      // does not reset the agent a second time.
      Reset0( agent, sender, data );
      return BehaveResult.Success; // "attack"
    }
    if ( result0 == BehaveResult.Failure ) {
      Reset0( agent, sender, data );
      return BehaveResult.Failure; // "attack"
    }
    return BehaveResult.Running;
  }

  /// <summary>
  /// Resets the component.
  /// </summary>
  private void Reset0( IAgent agent,Tree sender, object data ) {
    // Skipped when there was no tick since the last reset. This prevents a duplicate ResetAgent
    // call.
    if ( !rst0 ) {
      return;
    }
    init0 = true;
    sender.ResetAgent( agent, 1, sender, string.Empty, 0f, data );
    rst0 = false;
  }
  #endregion
}
