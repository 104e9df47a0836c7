// Stand-in for the NGUI plug-in: widgets (UISprite, UILabel), UIPanel, UIEventListener, TweenScale and NGUITools.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }

	// No art to size from: the scale stays as it is.
	public void MakePixelPerfect() { }
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1;
	public bool invert;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

public class TweenScale : MonoBehaviour
{
	public Vector3 from, to;
	public float duration, elapsed;

	/// <summary>
	/// Always linear with no delay or easing, whereas NGUI's tweeners also offer curves, delays and
	/// looping.
	/// </summary>
	void Update()
	{
		elapsed += Time.deltaTime;
		float f = duration > 0 ? Mathf.Abs(elapsed / duration) : 1;
		if (f >= 1) { f = 1; enabled = false; }
		transform.localScale = from + (to - from) * f;
	}

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
		tween.from = go.transform.localScale;
		tween.to = scale;
		tween.duration = duration;
		tween.elapsed = 0;
		tween.enabled = true;
		if (duration <= 0) go.transform.localScale = scale;
		return tween;
	}
}

public static class NGUITools
{
	public static int RandomRange(int min, int max)
	{
		return min == max ? min : Random.Range(min, max + 1);
	}
}
