// Stand-in for UnityEngine.AndroidJavaClass and AndroidJavaObject (plain engine stand-in; no Java VM: only the game's own activity answers).
using System;

namespace UnityEngine
{
	public partial class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			object result = Invoke(methodName, typeof(ReturnType), args ?? new object[0]);
			return result is ReturnType ? (ReturnType)result : default(ReturnType);
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			object result = GetStaticField(fieldName, typeof(FieldType));
			return result is FieldType ? (FieldType)result : default(FieldType);
		}

		// Without a Java VM an ordinary Java object answers nothing.
		protected virtual object Invoke(string methodName, Type returnType, object[] args)
		{
			return null;
		}

		protected virtual object GetStaticField(string fieldName, Type fieldType)
		{
			return null;
		}
	}

	public partial class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		// UnityPlayer.currentActivity is the game's own activity.
		protected override object GetStaticField(string fieldName, Type fieldType)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
			{
				return AndroidActivity.Current;
			}
			return null;
		}
	}
}
