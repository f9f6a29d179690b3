// Small working replacement for NGUI's tweens: each frame a playing tween moves toward `to`
// (forward) or `from` (reverse) on unscaled time, so it runs while the game is paused, applies the
// value to its object and disables itself when done; playing enables it.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	float factor;
	bool forward = true;

	/// <summary>A tween waits in the scene until it is played.</summary>
	protected UITweener() { enabledField = false; }

	public float tweenFactor { get { return factor; } }
	public void Play() { Play(true); }
	public void Play(bool playForward)
	{
		forward = playForward;
		enabled = true;
	}
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void ResetToBeginning()
	{
		factor = forward ? 0 : 1;
		Apply(factor);
	}
	public abstract void SetStartToCurrentValue();
	protected abstract void Apply(float t);

	void Update()
	{
		factor = Mathf.Clamp01(factor + (duration > 0 ? Time.unscaledDeltaTime / duration : 1) * (forward ? 1 : -1));
		Apply(factor);
		if (forward ? factor >= 1 : factor <= 0) enabled = false;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;
	public float value { get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.alpha : 1; } }
	public override void SetStartToCurrentValue() { from = value; }
	protected override void Apply(float t) { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.alpha = Mathf.Lerp(from, to, t); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	public override void SetStartToCurrentValue() { UIWidget w = GetComponent<UIWidget>(); if (w != null) from = w.color; }
	protected override void Apply(float t) { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = Color.Lerp(from, to, t); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	public override void SetStartToCurrentValue() { from = transform.localScale; }
	protected override void Apply(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public override void SetStartToCurrentValue() { from = transform.localPosition; }
	protected override void Apply(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	public override void SetStartToCurrentValue() { from = transform.localEulerAngles; }
	protected override void Apply(float t) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, t)); }
}
