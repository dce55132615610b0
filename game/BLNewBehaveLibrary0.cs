using Behave.Assets;
using Behave.Runtime;
using System.Reflection;

/// <summary>
/// Contains information and access methods for the library "Behave Library".
/// </summary>
public class BLNewBehaveLibrary0 : IBehaveAsset {

  /// <summary>
  /// Contains data assigned to action nodes.
  /// </summary>
  public enum ActionType {
    attack = 1, // Attack
    Unknown = 2 // Unknown action type.
    }

  /// <summary>
  /// Contains data assigned to context nodes.
  /// </summary>
  public enum ContextType {
    Unknown = 0 // Unknown context type.
  }

  /// <summary>
  /// Contains data assigned to decorator nodes.
  /// </summary>
  public enum DecoratorType {
    Unknown = 3 // Unknown decorator type.
  }
  /// <summary>
  /// Contains data assigned to priority nodes.
  /// </summary>
  public enum PriorityType {
    Unknown = 0 // Unknown priority type.
  }

  /// <summary>
  /// Contains data assigned to tree nodes.
  /// </summary>
  public enum TreeType {
    Tank_Behave_Tree = 0, // Tank.Behave_Tree
    Unknown = 1 // Unknown tree.
    }

  private byte[] data;
  private Library libraryAsset;
  private static BLNewBehaveLibrary0 m_Instance;

  /// <summary>
  /// Initializes a new instance of the <see cref="BLNewBehaveLibrary0"/> class.
  /// </summary>
  public BLNewBehaveLibrary0() {

  }

  /// <summary>
  /// The binary data of the library.
  /// </summary>
  public byte[] Data {
    get {
      if ( data == null ) {
        // Loaded once, on first read, from the resource "LibraryData" in this assembly; later
        // reads return the same array.
        data = Behave.Runtime.Resources.GetByteResource( "LibraryData", Assembly.GetExecutingAssembly() );
      }
      return data;
    }
    // Assignments are ignored, so callers cannot replace the built-in data.
    set {
      // Do nothing. This are built-in assets.
    }
  }

  /// <summary>
  /// The asset path.
  /// </summary>
  public string Path {
    get {
      return @"";
    }
  }

  /// <summary>
  /// The deserialized Library asset.
  /// </summary>
  public Library Library {
    get {
      if ( libraryAsset == null ) {
        // Deserialized once, on first access. Reading Data here may trigger the resource load
        // first.
        libraryAsset = Library.LoadFromData( Data );
      }
      return libraryAsset;
    }
  }


  private static BLNewBehaveLibrary0 Instance {
    get {
      // Lazy singleton with no locking. Two threads calling at once could each build an instance,
      // and the last write wins.
      if ( m_Instance == null ) {
        m_Instance = new BLNewBehaveLibrary0();
      }
      return m_Instance;
    }
  }



  /// <summary>
  /// Returns the behave tree asset for a collection and tree index.
  /// </summary>
  public static object TreeAssetData( int collectionIDX, int treeIDX, Behave.Runtime.Tree tree ) {
    // The tree argument is unused. The indexes must be in range for the loaded collections and
    // trees, or the indexer throws.
    return Instance.Library.Collections[collectionIDX].Trees[treeIDX];
  }

  /// <summary>
  /// Instantiates a behave tree by type.
  /// </summary>
  public static Behave.Runtime.Tree InstantiateTree( TreeType treeType, IAgent agent ) {
    switch ( treeType ) {
      case TreeType.Tank_Behave_Tree:
        // Only Tank_Behave_Tree is mapped. Every other value, including Unknown, returns null, so
        // callers must check the result.
        return new BTNewBehaveLibrary0C0T0( agent );
    }
    return null;
  }

  /// <summary>
  /// Returns the behave tree type by instance.
  /// </summary>
  public static TreeType Type( Behave.Runtime.Tree tree ) {
    // Matches by runtime type. A subclass of BTNewBehaveLibrary0C0T0 also reports
    // Tank_Behave_Tree.
    if ( tree is BTNewBehaveLibrary0C0T0 ) {
      return TreeType.Tank_Behave_Tree;
    }
    return TreeType.Unknown;
  }

  /// <summary>
  /// Returns whether an identifier is a registered action.
  /// </summary>
  public static bool IsAction( int id ) {
    switch ( id ) {
      case (int)ActionType.attack: // Attack
      // Unknown (2) also counts as an action id, so ids 1 and 2 both return true.
      case (int)ActionType.Unknown: // Unknown action type.
        return true;
      default:
        break;
    }
    return false;
  }

  /// <summary>
  /// Returns whether an identifier is a registered decorator.
  /// </summary>
  public static bool IsDecorator( int id ) {
    switch ( id ) {
      // The decorator Unknown value is 3, so only id 3 returns true here.
      case (int)DecoratorType.Unknown: // Unknown decorator type.
        return true;
      default:
        break;
    }
    return false;
  }
}
