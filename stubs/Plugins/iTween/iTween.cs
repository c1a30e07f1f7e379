// Replacement for iTween: called members only (Hash, ValueTo with float values, RotateTo, EaseType).
using UnityEngine;
using System.Collections;

/// <summary>
/// A tween component added to the target. It runs in Update on scaled time (real time with
/// "ignoretimescale"), sends "onupdate" (ValueTo: with the current value) each frame and
/// "oncomplete" at the end (to "...target" if given, else the target), then removes itself.
/// </summary>

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutExpo,
	}

	public string type;
	public float time = 1f;
	public float delay = 0f;
	public EaseType easeType = EaseType.easeOutExpo;

	Hashtable tweenArguments;
	bool isLocal;
	bool ignoreTimeScale;
	bool isRunning;
	float runningTime;
	float percentage;
	float lastRealTime;
	float[] floats;
	Vector3[] vector3s;

	/// <summary>
	/// Builds the argument table from name and value pairs.
	/// </summary>

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hashTable = new Hashtable(args.Length / 2);

		if (args.Length % 2 != 0)
		{
			Debug.LogError("Tween Error: Hash requires an even number of arguments!");
			return null;
		}
		for (int i = 0; i < args.Length - 1; i += 2)
		{
			hashTable.Add(args[i], args[i + 1]);
		}
		return hashTable;
	}

	/// <summary>
	/// Tweens a float from "from" to "to" over "time", sending it to "onupdate" every frame.
	/// </summary>

	public static void ValueTo (GameObject target, Hashtable args)
	{
		args = CleanArgs(args);

		if (target == null || !args.Contains("onupdate") || !args.Contains("from") || !args.Contains("to"))
		{
			Debug.LogError("iTween Error: ValueTo() requires an 'onupdate' callback function and a 'from' and 'to' property.");
			return;
		}
		if (!(args["from"] is float) || !(args["to"] is float))
		{
			Debug.LogError("iTween Error: ValueTo() here supports float values only.");
			return;
		}
		args["type"] = "value";
		Launch(target, args);
	}

	/// <summary>
	/// Rotates the target to "rotation" (Vector3 of Euler angles, or a Transform) or to the given
	/// "x", "y", "z" angles (the others kept) over "time".
	/// </summary>

	public static void RotateTo (GameObject target, Hashtable args)
	{
		args = CleanArgs(args);
		if (target == null) return;
		args["type"] = "rotate";
		Launch(target, args);
	}

	static void Launch (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.tweenArguments = args;
		tween.type = (string)args["type"];
		if (args.Contains("time")) tween.time = (float)args["time"];
		if (args.Contains("delay")) tween.delay = (float)args["delay"];
		if (args.Contains("easetype")) tween.easeType = ToEaseType(args["easetype"]);
		if (args.Contains("islocal")) tween.isLocal = (bool)args["islocal"];
		if (args.Contains("ignoretimescale")) tween.ignoreTimeScale = (bool)args["ignoretimescale"];
		tween.lastRealTime = Time.realtimeSinceStartup;
	}

	static EaseType ToEaseType (object value)
	{
		if (value is EaseType) return (EaseType)value;
		if (value is string) return (EaseType)System.Enum.Parse(typeof(EaseType), (string)value, true);
		return EaseType.easeOutExpo;
	}

	/// <summary>
	/// Keys in lower case; ints and doubles become floats, as iTween only uses floats.
	/// </summary>

	static Hashtable CleanArgs (Hashtable args)
	{
		Hashtable cleaned = new Hashtable(args.Count);

		foreach (DictionaryEntry item in args)
		{
			object value = item.Value;
			if (value is int) value = (float)(int)value;
			else if (value is double) value = (float)(double)value;
			cleaned[item.Key.ToString().ToLower()] = value;
		}
		return cleaned;
	}

	void Update ()
	{
		if (tweenArguments == null) return;

		float delta;

		if (ignoreTimeScale)
		{
			float now = Time.realtimeSinceStartup;
			delta = now - lastRealTime;
			lastRealTime = now;
		}
		else delta = Time.deltaTime;

		if (!isRunning)
		{
			if (delay > 0f)
			{
				delay -= delta;
				return;
			}
			TweenStart();
		}

		if (percentage < 1f)
		{
			Apply();
			if (type == "value") CallBack("onupdate");
			runningTime += delta;
			percentage = (time > 0f) ? runningTime / time : 1f;
		}
		else TweenComplete();
	}

	void TweenStart ()
	{
		isRunning = true;
		CancelOthers();

		if (type == "value")
		{
			floats = new float[3];
			floats[0] = (float)tweenArguments["from"];
			floats[1] = (float)tweenArguments["to"];
		}
		else if (type == "rotate")
		{
			vector3s = new Vector3[3];
			vector3s[0] = isLocal ? transform.localEulerAngles : transform.eulerAngles;
			vector3s[1] = vector3s[0];

			if (tweenArguments.Contains("rotation"))
			{
				object rotation = tweenArguments["rotation"];
				if (rotation is Transform) vector3s[1] = ((Transform)rotation).eulerAngles;
				else if (rotation is Vector3) vector3s[1] = (Vector3)rotation;
			}
			if (tweenArguments.Contains("x")) vector3s[1].x = (float)tweenArguments["x"];
			if (tweenArguments.Contains("y")) vector3s[1].y = (float)tweenArguments["y"];
			if (tweenArguments.Contains("z")) vector3s[1].z = (float)tweenArguments["z"];

			// Shortest way round
			vector3s[1] = new Vector3(Clerp(vector3s[0].x, vector3s[1].x, 1f), Clerp(vector3s[0].y, vector3s[1].y, 1f), Clerp(vector3s[0].z, vector3s[1].z, 1f));
		}
		CallBack("onstart");
	}

	/// <summary>
	/// A new rotate tween on the object stops the running one (value tweens run side by side).
	/// </summary>

	void CancelOthers ()
	{
		if (type == "value") return;
		iTween[] tweens = GetComponents<iTween>();

		for (int i = 0; i < tweens.Length; ++i)
		{
			iTween other = tweens[i];

			if (other != this && other.isRunning && other.type == type)
			{
				other.tweenArguments = null;
				Destroy(other);
			}
		}
	}

	void Apply ()
	{
		float p = Mathf.Clamp01(percentage);

		if (type == "value")
		{
			floats[2] = Ease(floats[0], floats[1], p);
			tweenArguments["onupdateparams"] = floats[2];
		}
		else if (type == "rotate")
		{
			vector3s[2] = new Vector3(Ease(vector3s[0].x, vector3s[1].x, p), Ease(vector3s[0].y, vector3s[1].y, p), Ease(vector3s[0].z, vector3s[1].z, p));
			if (percentage >= 1f) vector3s[2] = vector3s[1];
			if (isLocal) transform.localRotation = Quaternion.Euler(vector3s[2]);
			else transform.rotation = Quaternion.Euler(vector3s[2]);
		}
	}

	void TweenComplete ()
	{
		isRunning = false;
		percentage = 1f;
		Apply();
		if (type == "value") CallBack("onupdate");
		CallBack("oncomplete");
		tweenArguments = null;
		Destroy(this);
	}

	void CallBack (string callbackType)
	{
		if (tweenArguments == null || !tweenArguments.Contains(callbackType)) return;

		GameObject target = tweenArguments.Contains(callbackType + "target") ? tweenArguments[callbackType + "target"] as GameObject : gameObject;
		string method = tweenArguments[callbackType] as string;

		if (target == null || method == null) return;

		if (tweenArguments.Contains(callbackType + "params"))
		{
			target.SendMessage(method, tweenArguments[callbackType + "params"], SendMessageOptions.DontRequireReceiver);
		}
		else target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
	}

	float Ease (float start, float end, float value)
	{
		if (easeType == EaseType.linear) return Mathf.Lerp(start, end, value);

		// easeOutExpo
		end -= start;
		return end * (-Mathf.Pow(2f, -10f * value) + 1f) + start;
	}

	static float Clerp (float start, float end, float value)
	{
		const float min = 0f;
		const float max = 360f;
		float half = Mathf.Abs((max - min) * 0.5f);

		if ((end - start) < -half) return start + ((max - start) + end) * value;
		if ((end - start) > half) return start - ((max - start) - end) * value;
		return start + (end - start) * value;
	}
}
