using UnityEngine;

/// <summary>
/// Draws three on-screen test buttons whose handlers do nothing.
/// </summary>
public class testscene : MonoBehaviour {
		
		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
				
		}
		
		void OnGUI ()
		{
				if (GUI.Button(new Rect(50, 50, 100, 100), "Banner Ad"))
				{
				}
				if (GUI.Button(new Rect(50, 150, 100, 100), "Instertitial Ad"))
				{
				}
				
				if (GUI.Button(new Rect(50, 250, 100, 100), "Leatbold Ad"))
				{
						
				}
		}
}
