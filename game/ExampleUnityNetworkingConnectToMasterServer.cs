/*
 * In Awake, before anything registers or connects, points both the master server and the NAT
 * facilitator at the same configurable host.
 */
using UnityEngine;


public class ExampleUnityNetworkingConnectToMasterServer : MonoBehaviour {
	public string MasterServerIP = "203.0.113.10";
	
	void Awake () {
		MasterServer.ipAddress = MasterServerIP;
        MasterServer.port = 23466;
        Network.natFacilitatorIP = MasterServerIP;
        Network.natFacilitatorPort = 50005;
	}
}
