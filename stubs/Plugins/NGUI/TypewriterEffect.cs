// Replacement for NGUI's TypewriterEffect (with this game's "writeOver" message): called members only.
using UnityEngine;

/// <summary>
/// Types the label's text one character at a time in real time (so it runs at timeScale 0).
/// When the whole text shows, sends "writeOver" to the label's object and its parents, then
/// removes itself.
/// </summary>

public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 40;

	UILabel mLabel;
	string mText;
	int mOffset = 0;
	float mNextChar = 0f;
	bool mFinished = false;

	void Update ()
	{
		if (mFinished) return;

		if (mLabel == null)
		{
			mLabel = GetComponent<UILabel>();

			if (mLabel == null)
			{
				Destroy(this);
				return;
			}
			mText = mLabel.text;

			// A newer typewriter on the same label replaces the older ones.
			TypewriterEffect[] others = GetComponents<TypewriterEffect>();

			for (int i = 0; i < others.Length; ++i)
			{
				TypewriterEffect other = others[i];
				if (other != this && other.mText != null && !other.mFinished)
				{
					other.mFinished = true;
					Destroy(other);
				}
			}
			mLabel.text = "";
		}

		float now = Time.realtimeSinceStartup;

		if (mOffset < mText.Length)
		{
			if (mNextChar <= now)
			{
				charsPerSecond = Mathf.Max(1, charsPerSecond);
				float delay = 1f / charsPerSecond;
				char c = mText[mOffset];
				if (c == '.' || c == '\n' || c == '!' || c == '?') delay *= 4f;
				mNextChar = now + delay;
				mOffset = NextOffset(mText, mOffset);
				mLabel.text = mText.Substring(0, mOffset);
			}
		}
		else
		{
			mFinished = true;
			SendMessageUpwards("writeOver", SendMessageOptions.DontRequireReceiver);
			Destroy(this);
		}
	}

	/// <summary>
	/// Offset after the next character; colour codes ([rrggbb], [-]) come whole with the character after them.
	/// </summary>

	int NextOffset (string text, int offset)
	{
		if (mLabel.supportEncoding)
		{
			while (offset < text.Length && text[offset] == '[')
			{
				int len = SymbolLength(text, offset);
				if (len == 0) break;
				offset += len;
			}
		}
		return Mathf.Min(offset + 1, text.Length);
	}

	static int SymbolLength (string text, int offset)
	{
		if (offset + 2 < text.Length && text[offset + 1] == '-' && text[offset + 2] == ']') return 3;

		if (offset + 7 < text.Length && text[offset + 7] == ']')
		{
			for (int i = offset + 1; i < offset + 7; ++i)
			{
				if (System.Uri.IsHexDigit(text[i]) == false) return 0;
			}
			return 8;
		}
		return 0;
	}
}
