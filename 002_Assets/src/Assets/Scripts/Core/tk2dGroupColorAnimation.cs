using UnityEngine;

/**
 * 2D Sprite에 대한 연쇄 Color / Alpha 변경
 */
[ExecuteInEditMode]
public class tk2dGroupColorAnimation : MonoBehaviour {
	public Color color = Color.white;
	public float alpha = 1;
	public bool isColor = true;
	public bool isAlpha = true;

	tk2dBaseSprite[]	m_sprites;
	tk2dTextMesh[]      m_textMeshs;

	// Use this for initialization
	void Start () {
		UpdateChild();
	}

	float m_lastAlpha  = 0;
	Color m_lastColor = Color.white;

	// Update is called once per frame
	void LateUpdate () {
		// LateUpdate runs after Update and animation, so changes made to alpha or color this frame
		// are applied this frame.
		if (isAlpha) {
			UpdateAlpha(false);
		}

		if (isColor) {
			UpdateColor(false);
		}
	}

	/**
	 * Child 를 갱신할 경우.
	 */
	public void UpdateChild() {
		// These arrays are cached, so call this again after children are added or removed.
		// Inactive children are included.
		m_sprites = GetComponentsInChildren<tk2dBaseSprite>(true);
		m_textMeshs = GetComponentsInChildren<tk2dTextMesh>(true);

		if (isAlpha) {
			UpdateAlpha(true);
		}

		if (isColor) {
			UpdateColor(true);
		}
	}

	/**
	 * 알파에 대한 갱신
	 */
	void UpdateAlpha(bool isNow) {
		// Writes only when alpha has changed since the last push; isNow forces the write.
		if (isNow || alpha != m_lastAlpha) {
			for(int j=0; j<m_sprites.Length; j++) {
				m_sprites[j].finalAlpha = alpha;
			}

			for(int j=0; j<m_textMeshs.Length; j++) {
				m_textMeshs[j].finalAlpha = alpha;
			}

			m_lastAlpha = alpha;
		}
	}

	/**
	 * 색상에 대한 연쇄 효과.
	 */
	void UpdateColor(bool isNow) {
		if (isNow || color != m_lastColor) {
			for(int j=0; j<m_sprites.Length; j++) {
				m_sprites[j].color = color;
			}

			for(int j=0; j<m_textMeshs.Length; j++) {
				m_textMeshs[j].color = color;
			}

			m_lastColor = color;
		}
	}
}
