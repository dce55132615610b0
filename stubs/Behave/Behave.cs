// Small working replacement of the Behave runtime (Behave.Runtime, Behave.Assets), written from its callers.
using System.IO;
using System.Reflection;

namespace Behave.Runtime
{
	public enum BehaveResult { Running = 0, Success, Failure }

	public delegate BehaveResult TickForward(Tree sender, string stringParameter, float floatParameter, IAgent agent, object data);
	public delegate BehaveResult TickForwardShort(Tree sender);
	public delegate BehaveResult TickForwardProperty();
	public delegate void ResetForward(Tree sender, string stringParameter, float floatParameter, IAgent agent, object data);
	public delegate void ResetForwardShort(Tree sender);
	public delegate void ResetForwardProperty(BehaveResult value);

	public interface IAgent
	{
		BehaveResult Tick(Tree sender, bool init);
		void Reset(Tree sender);
		int SelectTopPriority(Tree sender, params int[] IDs);
	}

	// A generated tree: the structure is in the subclass; the base holds the agent it ticks.
	public abstract class Tree
	{
		IAgent agent;

		protected void Init(IAgent agent)
		{
			this.agent = agent;
		}

		public BehaveResult Tick()
		{
			return Tick(agent, this, null);
		}

		public abstract int ActiveContext { get; }
		public abstract float Frequency { get; }
		public abstract int ActiveID { get; }
		public abstract int LastTicked { get; }
		public abstract int LastTickedAction { get; set; }
		public abstract int LastTickedDecorator { get; set; }
		public abstract float LastTickTime { get; }
		public abstract string Name { get; }
		public abstract int ActiveComponent { get; }
		public abstract bool TickInit { get; }
		public abstract int DataSize { get; }
		public abstract bool DebugAvailable { get; }
		public abstract object AssetData { get; }
		public abstract object ActiveAssetComponent { get; }
		public abstract object ActiveReferenceTree { get; }

		public abstract BehaveResult Tick(IAgent agent, Tree sender, object data);
		public abstract void Reset(IAgent agent, Tree sender, object data);
		public abstract BehaveResult TickAgent(IAgent agent, int id, bool init, Tree sender, string stringParameter, float floatParameter, object data);
		public abstract void ResetAgent(IAgent agent, int id, Tree sender, string stringParameter, float floatParameter, object data);

		public abstract void SetInitForward(int id, TickForward init);
		public abstract void SetInitForward(int id, TickForwardShort init);
		public abstract void SetTickForward(int id, TickForward tick);
		public abstract void SetTickForward(int id, TickForwardShort tick);
		public abstract void SetTickForward(int id, TickForwardProperty tick);
		public abstract void SetResetForward(int id, ResetForward reset);
		public abstract void SetResetForward(int id, ResetForwardShort reset);
		public abstract void SetResetForward(int id, ResetForwardProperty reset);
		public abstract void ReflectForwards(object target);
		public abstract void ResetForwards();
	}

	public static class Core
	{
		public static void Init()
		{
		}
	}

	// Hooks of the tree debugger, which is not part of this replacement: nothing to record.
	public static class Debugging
	{
		public static void Register(Tree tree, IAgent agent)
		{
		}

		public static void Update(Tree tree)
		{
		}

		public static void Unregister(Tree tree)
		{
		}
	}

	public static class Resources
	{
		public static float Time { get { return UnityEngine.Time.time; } }

		public static void LogError(string message)
		{
			UnityEngine.Debug.LogError(message);
		}

		public static byte[] GetByteResource(string name, Assembly assembly)
		{
			using (Stream stream = assembly.GetManifestResourceStream(name))
			using (MemoryStream bytes = new MemoryStream())
			{
				stream.CopyTo(bytes);
				return bytes.ToArray();
			}
		}
	}
}

namespace Behave.Assets
{
	public interface IBehaveAsset
	{
		byte[] Data { get; set; }
		string Path { get; }
		Library Library { get; }
	}

	public class Component
	{
	}

	public class Tree
	{
		public Component[] Components;
	}

	public class Collection
	{
		public Tree[] Trees;
	}

	// The data is text: a line per collection, on it the number of components of each of its trees.
	public class Library
	{
		public Collection[] Collections;

		public static Library LoadFromData(byte[] data)
		{
			string[] lines = System.Text.Encoding.UTF8.GetString(data).Trim().Split('\n');
			Library library = new Library { Collections = new Collection[lines.Length] };
			for (int i = 0; i < lines.Length; i++)
			{
				string[] counts = lines[i].Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
				Collection collection = library.Collections[i] = new Collection { Trees = new Tree[counts.Length] };
				for (int j = 0; j < counts.Length; j++)
				{
					Component[] components = new Component[int.Parse(counts[j])];
					for (int k = 0; k < components.Length; k++)
						components[k] = new Component();
					collection.Trees[j] = new Tree { Components = components };
				}
			}
			return library;
		}
	}
}
