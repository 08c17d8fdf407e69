// Stand-in for the Unity engine: sprites, text, animators and sound. Art and sound are names only;
// a sound played is printed, which is all a console can play.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Sprite : Object {
		public Sprite(string name){
			this.name = name;
		}
	}

	public class Material {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public Material material = new Material();
	}

	public class TextMesh : Component {
		public string text = string.Empty;
	}

	public class Animator : Component {
		readonly Dictionary<string, bool> values = new Dictionary<string, bool>();

		public void SetBool(string name, bool value){
			// The value is only stored and never read, so nothing animates, whereas in Unity the
			// parameter drives the animator's state machine.
			values[name] = value;
		}
	}

	public class AudioClip : Object {
		public AudioClip(string name){
			this.name = name;
		}
	}

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip){
			if(AudioListener.volume > 0){
				Console.WriteLine("som: " + clip.name);
			}
		}
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public class AudioLowPassFilter : Component {
		public float cutoffFrequency = 22000f;
	}

	/// <summary>
	/// Kept in the file PlayerPrefs.txt in the working folder, a key=value line each, so values last
	/// between runs.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				if(values == null){
					values = new Dictionary<string, string>();
					if(System.IO.File.Exists(file)){
						foreach(string line in System.IO.File.ReadAllLines(file)){
							string[] pair = line.Split('=', 2);
							values[pair[0]] = pair[1];
						}
					}
				}
				return values;
			}
		}

		static void Save(){
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, string> pair in Values){
				lines.Add(pair.Key + "=" + pair.Value);
			}
			System.IO.File.WriteAllLines(file, lines);
		}

		public static int GetInt(string key){
			return HasKey(key) ? int.Parse(Values[key]) : 0;
		}

		public static void SetInt(string key, int value){
			SetString(key, value.ToString());
		}

		public static string GetString(string key){
			return HasKey(key) ? Values[key] : string.Empty;
		}

		public static void SetString(string key, string value){
			Values[key] = value;
			// Every set, delete or clear rewrites the whole file at once, whereas Unity keeps
			// changes in memory until PlayerPrefs.Save or quitting.
			Save();
		}

		public static bool HasKey(string key){
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key){
			Values.Remove(key);
			Save();
		}

		public static void DeleteAll(){
			Values.Clear();
			Save();
		}
	}
}
