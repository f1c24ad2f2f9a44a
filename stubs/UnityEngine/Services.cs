// Stand-in for Unity's services to the game (UnityEngine.dll): the app's folder, saved settings,
// resources, input, logging, randomness, JSON, HTTP (WWW), the social platform behind Social,
// Unity Ads, and the Android device (AndroidJavaClass/AndroidJavaObject).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	/// <summary>The player is the phone build: isEditor is false.</summary>
	public static class Application {
		static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PictureQuiz");

		/// <summary>The host or a test may point it elsewhere.</summary>
		public static string persistentDataPath {
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; }
		}

		public static bool isEditor { get { return false; } }

		public static event Action quitting;

		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit() {
			Console.WriteLine("Quit");
			quitting?.Invoke();
		}
	}

	/// <summary>Kept in a file under persistentDataPath.</summary>
	public static class PlayerPrefs {
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, int> Read() {
			return File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(FilePath)) : new Dictionary<string, int>();
		}

		public static int GetInt(string key) {
			Read().TryGetValue(key, out int value);
			return value;
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
		}
	}

	/// <summary>
	/// Reads the output's Resources folder; a path names a file without its extension, and a
	/// missing one gives null.
	/// </summary>
	public static class Resources {
		public static T Load<T>(string path) where T : Object, new() {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
			if (file == null) {
				return null;
			}
			T asset = new T { name = Path.GetFileName(path) };
			if (asset is TextAsset text) {
				text.text = File.ReadAllText(file);
			}
			return asset;
		}
	}

	public enum KeyCode {
		Escape = 27
	}

	public static class Input {
		/// <summary>True in the one frame that the host presses the key.</summary>
		public static bool GetKeyDown(KeyCode key) {
			return Host.pressed.Contains(key);
		}
	}

	/// <summary>The game's log goes to standard error, as to a player's log file.</summary>
	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.Error.WriteLine("Error: " + message);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		/// <summary>The maximum is exclusive.</summary>
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	/// <summary>Public fields, as Unity serializes them.</summary>
	public static class JsonUtility {
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj) {
			return JsonSerializer.Serialize(obj, obj.GetType(), options);
		}

		public static T FromJson<T>(string json) {
			return JsonSerializer.Deserialize<T>(json, options);
		}
	}

	/// <summary>
	/// A real HTTP GET. It goes through the machine's proxy setting (http_proxy), as a phone's
	/// request goes through its network.
	/// </summary>
	public class WWW {
		readonly Task request;

		public WWW(string url) {
			request = Get(url);
		}

		async Task Get(string url) {
			try {
				using (var client = new HttpClient())
				using (HttpResponseMessage response = await client.GetAsync(url)) {
					text = await response.Content.ReadAsStringAsync();
					if (!response.IsSuccessStatusCode) {
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			} catch (Exception e) {
				error = e.Message;
			}
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string text { get; private set; }
		/// <summary>Null on success, else the reason.</summary>
		public string error { get; private set; }

		public static string EscapeURL(string s) {
			return WebUtility.UrlEncode(s);
		}
	}

	/// <summary>Forwards to the active platform.</summary>
	public static class Social {
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback) {
			Active.ReportScore(score, board, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ShowAchievementsUI() {
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI() {
			Active.ShowLeaderboardUI();
		}
	}

	/// <summary>
	/// A device stand-in: remembers the calls made on it; startActivity prints the intent it gets.
	/// </summary>
	public class AndroidJavaObject {
		readonly string className;
		readonly object[] args;
		readonly List<KeyValuePair<string, object[]>> calls = new List<KeyValuePair<string, object[]>>();

		public AndroidJavaObject(string className, params object[] args) {
			this.className = className;
			this.args = args;
		}

		public T Call<T>(string methodName, params object[] args) {
			Call(methodName, args);
			return (T)(object)this;
		}

		public void Call(string methodName, params object[] args) {
			calls.Add(new KeyValuePair<string, object[]>(methodName, args));
			if (methodName == "startActivity") {
				Console.WriteLine("startActivity " + args[0]);
			}
		}

		public T CallStatic<T>(string methodName, params object[] args) {
			return (T)(object)new AndroidJavaObject(className + "." + methodName, args);
		}

		public T GetStatic<T>(string fieldName) {
			return typeof(T) == typeof(string) ? (T)(object)fieldName : (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}

		string Last(string methodName) {
			return calls.LastOrDefault(c => c.Key == methodName).Value?[0]?.ToString();
		}

		public override string ToString() {
			if (calls.Count == 0) {
				return args.Length == 0 ? className : string.Join(" ", args);
			}
			IEnumerable<string> extras = calls.Where(c => c.Key == "putExtra").Select(c => c.Value[0] + "=" + c.Value[1]);
			return className + " action=" + Last("setAction") + " type=" + Last("setType") + " " + string.Join(" ", extras);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine.Advertisements {
	public enum ShowResult {
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions {
		public Action<ShowResult> resultCallback { get; set; }
	}

	/// <summary>
	/// Unity Ads stand-in: after Initialize a placement is ready, and a shown video is watched to
	/// the end.
	/// </summary>
	public static class Advertisement {
		internal static bool initialized;

		public static bool isSupported { get { return true; } }

		public static void Initialize(string gameId, bool testMode) {
			initialized = true;
			Console.WriteLine("Unity Ads initialised: " + gameId);
		}

		public static bool IsReady(string placementId) {
			return initialized;
		}

		public static void Show(string placementId, ShowOptions options) {
			Console.WriteLine("Unity Ads shows " + placementId);
			options.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
