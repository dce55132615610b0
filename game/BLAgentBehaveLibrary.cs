using Behave.Runtime;
using Behave.Assets;

using System;
using Tree = Behave.Runtime.Tree;
public class BLAgentBehaveLibrary : IBehaveAsset
{
	private byte[] data;
	public byte[] Data { get{ if (data == null) data = Resources.GetByteResource("LibraryData",
System.Reflection.Assembly.GetExecutingAssembly()); return data;} set{} }
	
	public string Path {	get {	return string.Empty;	}}
	
	private Library libraryAsset;
	public Library Library {
		get {
			if (libraryAsset == null) libraryAsset = Library.LoadFromData(Data);
			return libraryAsset;
		}
	}

	static BLAgentBehaveLibrary m_Instance;
	static BLAgentBehaveLibrary Instance
	{
		get {
			if (m_Instance == null) m_Instance = new BLAgentBehaveLibrary();
			return m_Instance;
		}
	}
	#region Generated
	#region Collection Enums
	/* This code is generated. Do not edit. */
	public enum TreeType {Robots_and_Aliens_AgentAI, 
		Unknown}
	public enum ActionType {FindTheBase = 1, Die = 2, AttackAirUnit = 3, AttackLandUnit = 4, AttackTheBase = 5, 
		Unknown}
	public enum ContextType {
		Unknown = 0}
	public enum PriorityType {Enemy_Units_Not_In_Range = 0, Enemy_in_Range = 1, NoHealth = 2, Enemy_Base_in_Range = 3, 
		Unknown}
	public enum DecoratorType { 
		Unknown = 7}
	#endregion
	
	#region Collection Helpers
	/* This code is generated. Do not edit. */
	public static object TreeAssetData(int collectionIDX, int treeIDX, Tree tree)
	{
		return Instance.Library.Collections[collectionIDX].Trees[treeIDX];
	}

	
	public static Tree InstantiateTree(TreeType treeType, IAgent agent)
	{
		switch (treeType)
		{
			case TreeType.Robots_and_Aliens_AgentAI: return new BTAgentBehaveLibraryC0T0(agent);
		}
		return null;
	}

	
	public static TreeType Type(Tree tree)
	{
		if (tree is BTAgentBehaveLibraryC0T0) return TreeType.Robots_and_Aliens_AgentAI;
		return TreeType.Unknown;
	}
	#endregion
	#region Collection Auto Type Helper Methods
	/* This code is generated. Do not edit. */
	public static bool IsAction(int id)
	{
		return (id >= 1 && id <= 6); 		
	}
	public static bool IsDecorator(int id)
	{
		return (id >= 7 && id <= 7); 		
	}
	#endregion
	#endregion
}
