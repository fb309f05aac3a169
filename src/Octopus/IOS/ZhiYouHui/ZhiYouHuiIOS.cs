/*
 * An iOS singleton whose init, preload, show and dismiss calls only write their name to the log.
 */
namespace Octopus.IOS.ZhiYouHui
{
	using Octopus.Common;
	using UnityEngine;
	public class ZhiYouHuiIOS : OctopusSingleton<ZhiYouHuiIOS>
	{

		public ZhiYouHuiIOS()
		{
		}

		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		public void Init(){
			Debug.Log("ZhiYouHuiIOS:Init");
		}
		
		/// <summary>
		/// The key is not used; this logs the same message as the parameterless Init.
		/// </summary>
		public void Init(string key){
			Debug.Log("ZhiYouHuiIOS:Init");
		}
		
		public void PreloadMIX(string channel){
			Debug.Log("ZhiYouHuiIOS:PreloadMIX");
		}
		
		public void ShowMIX(string channel){
			Debug.Log("ZhiYouHuiIOS:ShowMIX");
		}
		
		public void DimissMIX(){	
			Debug.Log("ZhiYouHuiIOS:DimissMIX");
		}	
	}
}
