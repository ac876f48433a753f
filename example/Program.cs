// Starts the game as the engine would: loads "TitleScreen" and runs frames, holding the keys that
// standard input gives as a timeline. A line "3.5 space up" holds Space and Up from 3.5 s of game
// time on; a time alone releases every key; the run ends at the last line's time. It prints each
// level load, each print() line and the screen's text whenever that changes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scenes.Register();
foreach (string scene in Application.scenes.Keys.ToList()) {
	Action build = Application.scenes[scene];
	Application.scenes[scene] = () => {
		Console.WriteLine("== load " + scene);
		build();
	};
}

var timeline = new List<string[]>();
string line;
while ((line = Console.ReadLine()) != null)
	if (line.Trim() != "") timeline.Add(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));

Application.LoadLevel("TitleScreen");
float end = timeline.Count == 0 ? 0 : Seconds(timeline[timeline.Count - 1]);
int next = 0;
string shown = "";
while (Time.time < end) {
	for (; next < timeline.Count && Seconds(timeline[next]) <= Time.time; next++) {
		Input.held.Clear();
		foreach (string key in timeline[next].Skip(1)) Input.held.Add(Input.Code(key));
	}
	Engine.Frame();
	string screen = ScreenText();
	if (screen != shown) Console.WriteLine("{0,7:F2}s | {1}", Time.time, shown = screen);
}

static float Seconds(string[] entry) { return float.Parse(entry[0], CultureInfo.InvariantCulture); }

// The sprites shown, by name, but the bullets that come and go every few frames; the GUI labels,
// how many life pips are drawn and how far they reach, and the Points text.
static string ScreenText() {
	var sprites = UnityEngine.Object.FindObjectsOfType(typeof(SpriteRenderer)).Cast<SpriteRenderer>()
		.Where(s => s.enabled && s.gameObject.tag != "Bullet" && s.gameObject.tag != "enemy_bullet")
		.GroupBy(s => s.gameObject.name)
		.Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key);
	var parts = new List<string> { string.Join(", ", sprites) };
	parts.AddRange(GUI.drawn.Where(d => d.Value is string).Select(d => ((string)d.Value).Replace("\n", " / ")));
	var pips = GUI.drawn.Where(d => d.Value is Texture).ToList();
	if (pips.Count > 0) parts.Add(pips.Count + " pips to x=" + pips.Max(p => p.Key.xMax));
	GameObject points = GameObject.Find("Points");
	if (points != null) parts.Add(points.GetComponent<GUIText>().text);
	return string.Join(" | ", parts);
}
