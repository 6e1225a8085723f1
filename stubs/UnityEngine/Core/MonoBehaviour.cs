// Stand-in for the Unity engine's MonoBehaviour (UnityEngine): a plain replacement written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	//! @brief	A game script: messages (Awake, OnEnable, Start, Update, LateUpdate, OnGUI, OnDisable, OnDestroy) found by reflection, and coroutines.
	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		internal bool m_Awoken, m_Started, m_OnEnabled;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = FindMethod(GetType(), methodName, -1);
			return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value }));
		}

		//! @brief	Method declared on the script's own classes (public or private), with 'args' parameters (-1: 0 or 1).
		static MethodInfo FindMethod(Type type, string name, int args)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name != name) continue;
					int n = m.GetParameters().Length;
					if (n == args || (args < 0 && n <= 1)) return m;
				}
			}
			return null;
		}

		MethodInfo GetMessage(string message)
		{
			Dictionary<string, MethodInfo> table;
			if (!s_Messages.TryGetValue(GetType(), out table)) s_Messages[GetType()] = table = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			if (!table.TryGetValue(message, out m)) table[message] = m = FindMethod(GetType(), message, 0);
			return m;
		}

		//! @brief	Sends a message if the script has it; an exception is logged (as the engine does) and the frame goes on.
		internal void Send(string message)
		{
			MethodInfo m = GetMessage(message);
			if (m == null) return;
			try { m.Invoke(this, null); }
			catch (TargetInvocationException e) { Engine.LogException(e.InnerException); }
		}
	}
}
