/*
 * Cycles the renderer's main texture through tex, moving to the next one every nextTime seconds
 * and wrapping back to the first; an empty array does nothing.
 */
using UnityEngine;

public class EffectRotateCS : MonoBehaviour {
	public Texture[] tex;
	public float nextTime = 0.1f;
	
	float nowTime = 0.0f;
	int texState = 0;
	
	void Start() {
		nowTime = Time.time;
		texState = 0;
	}
	
	void Update() {
		if (tex.Length == 0) {
			return;	
		}
		
		if (Time.time - nowTime > nextTime) {
			texState++;
			
			if (texState >= tex.Length) {
				texState = 0;
			}
			
			nowTime = Time.time;
			this.renderer.material.SetTexture("_MainTex", tex[texState]);
		}
	}
}
