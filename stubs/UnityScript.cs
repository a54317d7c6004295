// Stand-in for parts of Unity's scripting runtime: UnityScript.Lang.Array, the growable untyped list the
// game's AICarScript keeps its path in, and the UnityEngine.SceneManagement namespace, which a script
// imports but does not call.
using System.Collections.Generic;

namespace UnityScript.Lang {
	public class Array {
		readonly List<object> items = new List<object>();
		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } }
		public void Add(object value) { items.Add(value); }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager { }
}
