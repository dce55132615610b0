/*
 * Draws a button that starts a Unity networking server for 8 connections on port 28001 with NAT
 * enabled and registers it with the master server.
 */
using UnityEngine;


public class ExampleUnityNetworkInitializeServer : MonoBehaviour {
	
	//On PLayButton click launch the server.
	void OnGUI()
	{
		if( GUI.Button( new Rect( 50, 0, 100, 20 ), "Launch Server" ) )
		{
			LaunchServer();
		}
	}
	
	void LaunchServer()
	{
		Network.InitializeServer(8,28001, true);
		MasterServer.RegisterHost("action", "supertank", "超级坦克");
	}
	
	//This is called on the server when the server is initialized.
	void OnServerInitialized()
	{
	    Debug.Log( "Server initialized" );
	}
}
