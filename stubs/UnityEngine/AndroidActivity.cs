// Stand-in for the game's own Android activity (payment, statistics, carrier and redeem-code calls): records every call and answers "not paid".
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class AndroidActivity : AndroidJavaObject
	{
		public static List<string> Calls = new List<string>();
		// Only a test's own call may set this; then payments answer success.
		public static bool AnswerPaid;
		private static int trades;
		private static AndroidActivity current;

		private AndroidActivity() : base("com.unity3d.player.UnityPlayerActivity")
		{
		}

		public static AndroidActivity Current
		{
			get
			{
				if (current == null)
				{
					current = new AndroidActivity();
				}
				return current;
			}
		}

		public static void Reset()
		{
			Calls.Clear();
			AnswerPaid = false;
			trades = 0;
		}

		// Each call names the object and the method that take the answer, as UnitySendMessage does
		// on a device: showPaySDK answers "0|<tradeID>" when paid, else "1|unpaid"; setSimType
		// answers "0" (no carrier known); getSendCode and ShowDuiHuan answer a failed code
		// ("<code>|<count>|<message>").
		protected override object Invoke(string methodName, Type returnType, object[] args)
		{
			string[] texts = new string[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				texts[i] = args[i] == null ? "null" : args[i].ToString();
			}
			Calls.Add(methodName + "(" + string.Join(",", texts) + ")");
			string target = texts.Length > 0 ? texts[0] : string.Empty;
			string method = texts.Length > 1 ? texts[1] : string.Empty;
			switch (methodName)
			{
				case "showPaySDK":
					if (AnswerPaid)
					{
						trades++;
						EngineHost.UnitySendMessage(target, method, "0|TRADE" + trades.ToString("D4"));
					}
					else
					{
						EngineHost.UnitySendMessage(target, method, "1|unpaid");
					}
					break;
				case "setSimType":
					EngineHost.UnitySendMessage(target, method, "0");
					break;
				case "getSendCode":
				case "ShowDuiHuan":
					EngineHost.UnitySendMessage(target, method, "0|0|兑换失败");
					break;
			}
			if (returnType == typeof(int))
			{
				return 0;
			}
			return null;
		}
	}
}
