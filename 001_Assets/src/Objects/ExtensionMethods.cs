using System;
using UnityEngine;
using UnityScript.Lang;

namespace ExtensionMethods
{
	public static class Extension
	{
		public static object Call(this Component target, string name, object[] args, Type scriptBase)
		{
			return UnityRuntimeServices.Invoke(target, name, args, scriptBase);
		}

		public static Vector3 WithX(this Vector3 v, float x) { v.x = x; return v; }
		public static Color WithR(this Color c, float r) { c.r = r; return c; }
		public static Color WithG(this Color c, float g) { c.g = g; return c; }
		public static Color WithB(this Color c, float b) { c.b = b; return c; }
		public static Color WithA(this Color c, float a) { c.a = a; return c; }
	}
}
