using UnityEngine;
using System;

/// <summary>
/// The main menu panel.
/// </summary>
public class MainMenuScene : MonoBehaviour {
		public RectTransform[] buttons;

		/// <summary>
		/// Tweens the menu's buttons to the given scale, then calls onScaled unless it is null.
		/// </summary>
		public void Buttons_panal(Vector3 scale,Action onScaled){
				foreach(RectTransform button in buttons){
						LeanTween.scale(button,scale,0.4f);
				}
				if(onScaled!=null){
						onScaled();
				}
		}
}
