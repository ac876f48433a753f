// Stand-in for the Unity engine's Animator (4.x API); not Unity itself. It holds bool parameters
// and fires each clip's end event as the engine would: the event's method is sent to the object a
// set time after the clip's bool turns true, or after the object appears for the clip played on entry.
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Component {
		class ClipEvent {
			public string parameter, method;
			public float length;
		}
		readonly List<ClipEvent> events = new List<ClipEvent>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, float> clipStarts = new Dictionary<string, float>();

		// Stand-in only: the host gives a clip's end event; a null parameter is the clip played on entry.
		public void AddEvent(string parameter, float length, string method) {
			events.Add(new ClipEvent { parameter = parameter ?? "", length = length, method = method });
		}

		public bool GetBool(string name) {
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}
		public void SetBool(string name, bool value) {
			if (value && !GetBool(name)) clipStarts[name] = Time.time;
			if (!value) clipStarts.Remove(name);
			bools[name] = value;
		}

		internal void Tick() {
			foreach (ClipEvent e in events) {
				float start;
				if (clipStarts.TryGetValue(e.parameter, out start) && Time.time - start >= e.length) {
					clipStarts.Remove(e.parameter);
					gameObject.SendMessage(e.method);
				}
			}
		}

		internal override void Awaken() { clipStarts[""] = Time.time; }
		internal override Component Copy(GameObject owner) {
			var copy = (Animator)base.Copy(owner);
			copy.bools = new Dictionary<string, bool>(bools);
			copy.clipStarts = new Dictionary<string, float>(clipStarts);
			return copy;
		}
	}
}
