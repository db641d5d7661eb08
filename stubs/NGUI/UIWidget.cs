// Stands in for NGUI's widgets: UIWidget, UIBasicSprite, UISprite, UITexture, UILabel and UIAtlas. They keep their
// state (text, color, sprite name, texture, size, depth, fill), serialized as in NGUI so that a copy keeps it;
// nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	public delegate void OnDimensionsChanged();

	public OnDimensionsChanged onChange;

	[SerializeField] Color m_color = Color.white;
	[SerializeField] int m_width = 100;
	[SerializeField] int m_height = 100;

	[field: SerializeField] public int depth { get; set; }
	public bool isChanged { get; set; }
	[field: SerializeField] public Texture mainTexture { get; set; }
	[field: SerializeField] public Material material { get; set; }
	[field: SerializeField] public Shader shader { get; set; }

	public Color color
	{
		get { return m_color; }
		set
		{
			if (m_color != value)
			{
				m_color = value;
				isChanged = true;
			}
		}
	}

	public override float alpha
	{
		get { return m_color.a; }
		set
		{
			Color c = m_color;
			c.a = value;
			color = c;
		}
	}

	public int width
	{
		get { return m_width; }
		set { SetDimensions(value, m_height); }
	}

	public int height
	{
		get { return m_height; }
		set { SetDimensions(m_width, value); }
	}

	protected void SetDimensions(int w, int h)
	{
		if (m_width == w && m_height == h)
			return;

		m_width = w;
		m_height = h;
		isChanged = true;
		if (onChange != null)
			onChange();
	}

	// Sizes the widget to its image; a widget with no image of its own keeps its size.
	public virtual void MakePixelPerfect()
	{
	}
}

public class UIBasicSprite : UIWidget
{
	[SerializeField] float m_fillAmount = 1f;

	public float fillAmount
	{
		get { return m_fillAmount; }
		set { m_fillAmount = Mathf.Clamp01(value); }
	}
}

// An atlas's sprites are art; the stand-in atlas holds none.
public class UIAtlas : MonoBehaviour
{
}

public class UISprite : UIBasicSprite
{
	[SerializeField] string m_spriteName;

	public UIAtlas atlas { get; set; }

	public string spriteName
	{
		get { return m_spriteName; }
		set
		{
			if (m_spriteName != value)
			{
				m_spriteName = value;
				isChanged = true;
			}
		}
	}
}

public class UITexture : UIBasicSprite
{
	public override void MakePixelPerfect()
	{
		Texture tex = mainTexture;
		if (tex != null)
			SetDimensions(tex.width, tex.height);
	}
}

public class UILabel : UIWidget
{
	[SerializeField] string m_text = string.Empty;

	public int fontSize;
	public bool applyGradient;
	public Color gradientTop;
	public Color gradientBottom;

	public string text
	{
		get { return m_text; }
		set
		{
			if (m_text != value)
			{
				m_text = value;
				isChanged = true;
			}
		}
	}
}
