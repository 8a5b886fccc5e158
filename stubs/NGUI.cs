// Stand-in for the NGUI widgets the game uses: they hold what they show; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1.0f;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
}

public class UIGrid : MonoBehaviour
{
	public float cellHeight = 100.0f;

	/// <summary>
	/// Lays the children out in a column, one cell apart.
	/// </summary>
	public void Reposition()
	{
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).position = transform.position + new Vector3(0, -i * cellHeight, 0);
	}
}

public class UIScrollView : MonoBehaviour
{
	/// <summary>
	/// Nothing scrolls in this stand-in, so there is no offset to put back.
	/// </summary>
	public void ResetPosition()
	{
	}
}

public static class NGUITools
{
	public static void DestroyImmediate(Object obj) { Object.DestroyImmediate(obj); }

	public static void DestroyChildren(Transform t)
	{
		while (t.childCount > 0)
			Object.Destroy(t.GetChild(0).gameObject);
	}
}
