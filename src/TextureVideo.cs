/*
 * Scrolls the renderer's main texture horizontally, advancing its offset half a unit per second.
 */
using UnityEngine;

public class TextureVideo : MonoBehaviour {
	 float offset;
	 MeshRenderer meshRenderer;
	void Start () {
		meshRenderer = GetComponent<MeshRenderer> ();
	}
	void Update () {
		offset += Time.deltaTime / 2;
		meshRenderer.material.mainTextureOffset = new Vector2 (offset, 0);
	}
}
