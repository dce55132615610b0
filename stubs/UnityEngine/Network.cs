// Stand-in for the Unity engine (UnityEngine): Unity networking inside one process. A server
// started here is this process; RPCs are delivered to the local [RPC] methods by name.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum RPCMode { Server, Others }
	public enum NetworkConnectionError { NoError = 0 }

	public partial struct NetworkPlayer
	{
		public override string ToString() { return "0"; }
		/// With one process there is nobody to rewind.
		public static void RewindAll(double time) { }
		public static void RestoreAll() { }
	}

	public partial struct NetworkMessageInfo
	{
		public double timestamp;
		public NetworkPlayer sender;
	}

	public static partial class Network
	{
		public static bool isServer { get; private set; }
		public static string natFacilitatorIP = "";
		public static int natFacilitatorPort;
		public static double time { get { return Time.realtimeSinceStartup; } }
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }

		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			isServer = true;
			Platform.Request("Network.InitializeServer " + connections + " " + listenPort);
			foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy).ToArray())
				g.SendMessage("OnServerInitialized", SendMessageOptions.DontRequireReceiver);
			return NetworkConnectionError.NoError;
		}
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			if (!isServer) { Debug.LogError("Failed Network.Instantiate because we are not connected."); return null; }
			Object copy = Object.Instantiate(prefab, position, rotation);
			GameObject go = copy as GameObject ?? ((Component)copy).gameObject;
			if (go.GetComponent<NetworkView>() == null) go.AddComponent<NetworkView>();
			return copy;
		}
		public static void CloseConnection(NetworkPlayer target, bool sendDisconnectionNotification)
		{
			Platform.Request("Network.CloseConnection " + target);
		}
		internal static void Reset()
		{
			isServer = false;
			natFacilitatorIP = "";
			natFacilitatorPort = 0;
			MasterServer.ipAddress = "127.0.0.1";
			MasterServer.port = 23466;
		}
	}

	public static partial class MasterServer
	{
		public static string ipAddress = "127.0.0.1";
		public static int port = 23466;
		public static void RegisterHost(string gameTypeName, string gameName, string comment = "")
		{
			Platform.Request("MasterServer.RegisterHost " + gameTypeName + " " + gameName + " at " + ipAddress + ":" + port);
		}
	}

	public partial class NetworkView : Behaviour
	{
		/// <summary>
		/// Always true here, while in Unity it is true only on the player that owns the view.
		/// </summary>
		public bool isMine { get { return true; } }
		public NetworkPlayer owner { get { return Network.player; } }

		public void RPC(string name, RPCMode mode, params object[] args)
		{
			Platform.Request("RPC " + name + " " + mode + string.Concat(args.Select(a => " " + a)));
			// For every mode, including Others, the matching [RPC] methods on this object's
			// scripts are called at once; in Unity, Others leaves out the sender.
			foreach (MonoBehaviour m in gameObject.components.OfType<MonoBehaviour>().ToArray())
				foreach (MethodInfo rpc in m.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(x => x.Name == name && x.GetCustomAttributes(typeof(RPC), true).Length > 0))
				{
					ParameterInfo[] ps = rpc.GetParameters();
					List<object> call = args.ToList();
					if (ps.Length == call.Count + 1 && ps[ps.Length - 1].ParameterType == typeof(NetworkMessageInfo))
						call.Add(new NetworkMessageInfo { timestamp = Network.time, sender = Network.player });
					try { rpc.Invoke(m, call.Select((a, i) => Engine.Convert(a, ps[i].ParameterType)).ToArray()); }
					catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
				}
		}
	}
}
