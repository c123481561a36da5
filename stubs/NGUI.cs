// Stand-ins for the NGUI widgets that src/ uses: plain components that hold what the scripts set.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public Color color = Color.white;
	public float fillAmount = 1;
	public int width, height;

	public void SetDimensions (int w, int h)
	{
		width = w;
		height = h;
	}
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UICamera : MonoBehaviour
{
	public enum ControlScheme { Mouse, Touch, Controller }

	public static ControlScheme currentScheme;

	public static bool IsHighlighted (GameObject go) => false;
}
