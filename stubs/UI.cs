// Stand-in for the engine's UI and events (UnityEngine.UI, UnityEngine.Events): a Text holds its
// string, a Button's onClick calls its listeners when invoked (the host's click). Nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public class UnityEvent {
		readonly List<UnityAction> listeners=new List<UnityAction>();
		public void AddListener(UnityAction call){ listeners.Add(call); }
		public void Invoke(){ foreach(UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour { public string text; }
	public class Button : Behaviour { public UnityEvent onClick=new UnityEvent(); }
}
