/*
 * Every second, plays the one-shot "hit" animation on track 0 and queues a looping "idle", then
 * starts a flash coroutine that tints the mesh through the shared MaterialPropertyBlock, which
 * Start creates before the loop.
 */
using UnityEngine;
using System.Collections;

public class SampleSkeletonFillUse : MonoBehaviour {
	IEnumerator Start () {
		var state = GetComponent<Spine.Unity.SkeletonAnimation>().state;
		meshRenderer = GetComponent<MeshRenderer>();
		block = new MaterialPropertyBlock();
		meshRenderer.SetPropertyBlock(block);

		while (true) {
			yield return new WaitForSeconds(
				1f);
			
			state.SetAnimation(
				0, "hit", false);
			
			state.AddAnimation(
				0, "idle", true,
					0f);

			StartCoroutine(
				FlashRoutine());
		}
	}

	MeshRenderer meshRenderer;
	MaterialPropertyBlock block;
	
	IEnumerator FlashRoutine() {
		int fillAlpha = Shader.PropertyToID("_FillAlpha");
		int fillColor = Shader.PropertyToID("_FillColor");

		// Four cycles of three frames: white fill, then dark red fill, then fill alpha zero, so
		// the flash lasts twelve frames and ends with no fill.
		for (int i = 0; i < 4; ++i) {
			block.SetFloat(fillAlpha, 1f);
			block.SetColor(fillColor, Color.white);
			meshRenderer.SetPropertyBlock(block);
			yield return null;

			block.SetColor(fillColor, new Color(0.8f, 0f, 0f));
			meshRenderer.SetPropertyBlock(block);
			yield return null;

			block.SetFloat(fillAlpha, 0f);
			meshRenderer.SetPropertyBlock(block);
			yield return null;
		}
	}
}
