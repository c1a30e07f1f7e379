// Replacement for NGUI's TweenAlpha: called members only (tweens a panel's or widget's alpha).
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIPanel mPanel;
	UIWidget mWidget;

	override protected void OnUpdate (float factor, bool isFinished)
	{
		float a = Mathf.Lerp(from, to, factor);

		if (mPanel == null && mWidget == null)
		{
			mPanel = GetComponent<UIPanel>();
			if (mPanel == null) mWidget = GetComponentInChildren<UIWidget>();
		}
		if (mPanel != null) mPanel.alpha = a;
		else if (mWidget != null) mWidget.alpha = a;
	}
}
