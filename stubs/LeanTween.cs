// Stand-in for the LeanTween tweening plug-in: LTRect and LeanTween.move, which slides a rect linearly on the engine's frames.
using UnityEngine;

// Ease names are accepted and ignored: the move is linear.
public enum LeanTweenType { easeOutQuad }

public class LTRect
{
	Rect r;
	public LTRect(float x, float y, float width, float height) { r = new Rect(x, y, width, height); }
	public Rect rect { get { return r; } }
	internal void MoveTo(float x, float y) { r.x = x; r.y = y; }
}

public static class LeanTween
{
	// The options (e.g. "ease") are ignored.
	public static void move(LTRect ltRect, Vector2 to, float time, object[] optional)
	{
		var go = new GameObject("LeanTween");
		Object.DontDestroyOnLoad(go);
		LeanTweenMove move = go.AddComponent<LeanTweenMove>();
		move.target = ltRect;
		move.from = new Vector2(ltRect.rect.x, ltRect.rect.y);
		move.to = to;
		move.time = time;
	}
}

// Ticks one move on scaled time and removes its object when done.
internal sealed class LeanTweenMove : MonoBehaviour
{
	internal LTRect target;
	internal Vector2 from, to;
	internal float time, elapsed;

	void Update()
	{
		elapsed += Time.deltaTime;
		float p = time > 0 ? Mathf.Clamp01(elapsed / time) : 1;
		Vector2 at = p >= 1 ? to : from + (to - from) * p;
		target.MoveTo(at.x, at.y);
		if (p >= 1) Destroy(gameObject);
	}
}
