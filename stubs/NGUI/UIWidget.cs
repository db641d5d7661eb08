// Stands in for NGUI's widgets: UIWidget, UIBasicSprite, UISprite, UITexture, UILabel and UIAtlas. They keep their
// state (text, color, sprite name, texture, size, depth, fill); nothing is drawn.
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

	Color m_color = Color.white;
	int m_width = 100;
	int m_height = 100;

	public int depth { get; set; }
	public bool isChanged { get; set; }
	public virtual Texture mainTexture { get; set; }
	public Material material { get; set; }
	public Shader shader { get; set; }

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
	float m_fillAmount = 1f;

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
	string m_spriteName;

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
	string m_text = string.Empty;

	public int fontSize { get; set; }
	public bool applyGradient { get; set; }
	public Color gradientTop { get; set; }
	public Color gradientBottom { get; set; }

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
