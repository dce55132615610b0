/*
 * Declares three parameterless external functions in the native library PluginName, each returning
 * a float.
 */
using UnityEngine;       
using System.Runtime.InteropServices;  
   
class NativePlugin : MonoBehaviour       
{       
    [DllImport ("PluginName")]       
    public static extern float PopupDialogNetworkFail(); 
	
	[DllImport ("PluginName")]       
    public static extern float PopupDialogBuySuccess();
	
	[DllImport ("PluginName")]       
    public static extern float PopupDialogBuyFail();	
}
