/*
 * Forwards the start and end scale fractions to the rhombus sprite.
 */
using UnityEngine;

public class LongNoteLineObject : MonoBehaviourObject {
	public tk2dRhombusSprite rhombusSprite;
	
	public void Set(float startScale01, float endScale01, float delta01) {
		rhombusSprite.SetScale(startScale01, endScale01);
	}
}
