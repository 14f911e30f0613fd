// Plays the Unity player for src/'s scripts: one line of standard input a frame, as README tells.
using System.Collections;
using UnityEngine;

// Fixed steps of 0.1 s put frame n at time n * 0.1.
Time.deltaTime = 0.1f;
Screen.width = 1024;
Screen.height = 768;
List<GameObject> scene = new();
List<(IEnumerator routine, float resumeAt)> coroutines = new();
showcaseControl showcase = null;
float time = 0f;
int level = 0, frame = 0;
Enter();
string line;
// Each line is one frame: a word like 512,750 is a click in screen pixels, a key name in any case
// is held, and any other word is ignored.
while ((line = Console.ReadLine()) != null)
{
	List<KeyCode> keys = new();
	GUI.click = null;
	foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
	{
		string[] xy = word.Split(',');
		if (xy.Length == 2 && float.TryParse(xy[0], out float x) && float.TryParse(xy[1], out float y))
			GUI.click = (x, y);
		else if (Enum.TryParse(word, true, out KeyCode key))
			keys.Add(key);
	}
	Input.SetHeld(keys.ToArray());
	// Cleared before the messages so the printout below holds only this frame's GUI calls.
	GUI.calls.Clear();
	// Frame 20 gives time 2, when a two-second wait yielded from Start at time 0 resumes.
	time = ++frame * Time.deltaTime;
	Send("Update");
	Send("LateUpdate");
	Send("OnGUI");
	// Iterates a copy, because Resume may add the same routine back with a later time; it is
	// removed first so each step runs once.
	foreach ((IEnumerator routine, float resumeAt) in coroutines.ToArray())
	{
		if (time >= resumeAt)
		{
			coroutines.Remove((routine, resumeAt));
			Resume(routine);
		}
	}
	Console.WriteLine($"frame {frame}, level {level}");
	foreach ((string what, Rect r, string text) in GUI.calls)
		Console.WriteLine($"  {what} ({r.x}, {r.y}, {r.width}, {r.height}) {text}");
	foreach (GameObject shown in scene.Where(o => o.name == "camera" || o.name == "looker"))
		Console.WriteLine($"  {shown.name} at {Show(shown.transform.position)}, rotation {Show(shown.transform.eulerAngles)}");
	if (level == 1)
	{
		Console.WriteLine($"  model shown: {string.Join(", ", showcase.meshrenders.Where(m => m.active).Select(m => m.name))}; spin speed {showcase.rotationSpeed}");
		Console.WriteLine($"  interstitials: AdMob {AndroidJavaObject.displays}, Chartboost {Chartboost.CBBinding.shown.Count}, Heyzap {HZInterstitialAd.shown.Count}");
	}
	// Applied after printing: the new scene gets Awake and Start now and its first Update on the
	// next line.
	if (Application.loadedLevel != level)
	{
		level = Application.loadedLevel;
		Enter();
	}
}

void Enter()
{
	scene.Clear();
	coroutines.Clear();
	if (level == 0)
	{
		Add("splash").AddComponent<Splash>().splashTexture = new Texture();
	}
	else
	{
		GameObject car = Add("car");
		car.transform.position = new Vector3(290f, 0f, 725f);
		car.transform.rotation = Quaternion.Euler(0f, 30f, 0f);
		showcase = car.AddComponent<showcaseControl>();
		showcase.meshrenders = new[] { new GameObject("model 1"), new GameObject("model 2"), new GameObject("model 3") };
		showcase.meshrenders[1].active = showcase.meshrenders[2].active = false;
		car.AddComponent<map>();
		Add("camera").AddComponent<SmoothFollow>().target = car.transform;
		GameObject looker = Add("looker");
		looker.transform.position = new Vector3(300f, 10f, 700f);
		looker.rigidbody = new Rigidbody();
		looker.AddComponent<SmoothLookAt>().target = car.transform;
		GameObject ads = Add("ads");
		ads.AddComponent<AdmobInterstitial>();
		ads.AddComponent<ChartBoost>();
		ads.AddComponent<HeyZap>();
	}
	Send("Awake");
	Send("Start");
}

GameObject Add(string name)
{
	GameObject added = new GameObject(name);
	scene.Add(added);
	return added;
}

void Send(string message)
{
	// Calls the public method of that name on every script, skipping those without one; a method
	// that returns IEnumerator starts as a coroutine, run to its first yield.
	foreach (MonoBehaviour script in scene.SelectMany(o => o.components).ToArray())
	{
		if (script.GetType().GetMethod(message)?.Invoke(script, null) is IEnumerator routine)
			Resume(routine);
	}
}

void Resume(IEnumerator routine)
{
	// A finished routine is dropped; a WaitForSeconds delays by its seconds, and any other yielded
	// value is due at once, so it continues at the next coroutine pass.
	if (routine.MoveNext())
		coroutines.Add((routine, time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0f)));
}

string Show(Vector3 v) => $"({v.x:0.##}, {v.y:0.##}, {v.z:0.##})";
