// Stand-in for the Parse SDK and its server (outside code and a server that can't be had): a
// small local store in the folder FARM_PARSE_DIR (else "parse" in the save folder), one JSON file
// per class, that really saves objects and really filters, orders and limits queries (the work
// is done when the call returns; a script's continuations come back at the next frame). The
// signed-up or Facebook-logged-in user stays current on this device (a file in the save folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

namespace Parse
{
	public class ParseObject
	{
		internal readonly string className;
		internal Dictionary<string, object> data = new Dictionary<string, object>();
		public string ObjectId { get; internal set; }

		public ParseObject(string className) { this.className = className; }

		public object this[string key] { get { return data[key]; } set { data[key] = value; } }
		public bool ContainsKey(string key) { return data.ContainsKey(key); }
		public T Get<T>(string key) { return Store.Convert<T>(data[key]); }
		public void Increment(string key) { data[key] = (data.ContainsKey(key) ? Get<long>(key) : 0) + 1; }
		public Task SaveAsync() { Store.Save(this); return Task.CompletedTask; }

		public static ParseQuery<ParseObject> GetQuery(string className) { return new ParseQuery<ParseObject>(className); }
	}

	public class ParseUser : ParseObject
	{
		public ParseUser() : base("_User") { }
		public string Username { get { return Str("username"); } set { data["username"] = value; } }
		public string Password { get { return Str("password"); } set { data["password"] = value; } }
		public string Email { get { return Str("email"); } set { data["email"] = value; } }
		string Str(string key) { return data.ContainsKey(key) ? data[key].ToString() : null; }

		static ParseUser current;
		static string currentFile;
		static string CurrentFile { get { return Path.Combine(Application.persistentDataPath, "parse_current_user"); } }

		/// <summary>The user signed up on this device (its save folder), kept across runs.</summary>
		public static ParseUser CurrentUser
		{
			get
			{
				if (currentFile != CurrentFile) { current = null; currentFile = CurrentFile; }
				if (current == null && File.Exists(CurrentFile))
					current = Store.Find<ParseUser>("_User", File.ReadAllText(CurrentFile));
				return current;
			}
		}

		/// <summary>Fails, as the server does, when the username is taken.</summary>
		public Task SignUpAsync()
		{
			lock (Store.Lock)
			{
				if (Store.Load("_User").Any(u => Username != null && Username.Equals(u.Get<string>("username"))))
					return Task.FromException(new InvalidOperationException("username " + Username + " already taken"));
				Store.Save(this);
				Become(this);
				return Task.CompletedTask;
			}
		}

		/// <summary>The user becomes this device's current user.</summary>
		internal static void Become(ParseUser user)
		{
			current = user;
			currentFile = CurrentFile;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(CurrentFile, user.ObjectId);
		}

		public static ParseQuery<ParseUser> Query { get { return new ParseQuery<ParseUser>("_User"); } }
	}

	/// <summary>Log-in with Facebook: the user linked to the Facebook id becomes this device's user.</summary>
	public static class ParseFacebookUtils
	{
		/// <summary>With none linked yet, this device's user is linked (a new one if it has another link).</summary>
		public static Task<ParseUser> LogInAsync(string userId, string accessToken, DateTime tokenExpiration)
		{
			lock (Store.Lock)
			{
				ParseUser mine = ParseUser.CurrentUser;
				ParseUser user = (ParseUser)Store.Load("_User").FirstOrDefault(u => u.ContainsKey("facebookId") && u.Get<string>("facebookId") == userId)
					?? (mine != null && !mine.ContainsKey("facebookId") ? mine : new ParseUser());
				user["facebookId"] = userId;
				Store.Save(user);
				ParseUser.Become(user);
				return Task.FromResult(user);
			}
		}
	}

	public class ParseQuery<T> where T : ParseObject
	{
		readonly string className;
		readonly List<Func<ParseObject, bool>> filters = new List<Func<ParseObject, bool>>();
		string orderKey;
		int limit = 100;

		internal ParseQuery(string className) { this.className = className; }

		ParseQuery<T> With(Action<ParseQuery<T>> change)
		{
			ParseQuery<T> q = new ParseQuery<T>(className) { orderKey = orderKey, limit = limit };
			q.filters.AddRange(filters);
			change(q);
			return q;
		}

		public ParseQuery<T> WhereExists(string key) { return With(q => q.filters.Add(o => o.ContainsKey(key))); }
		public ParseQuery<T> WhereContainedIn<TIn>(string key, IEnumerable<TIn> values)
		{
			List<string> set = values.Select(v => v.ToString()).ToList();
			return With(q => q.filters.Add(o => o.ContainsKey(key) && set.Contains(o.data[key].ToString())));
		}
		public ParseQuery<T> OrderByDescending(string key) { return With(q => q.orderKey = key); }
		public ParseQuery<T> Limit(int count) { return With(q => q.limit = count); }

		/// <summary>A store that can't be read fails the task, as a server error does.</summary>
		public Task<IEnumerable<T>> FindAsync()
		{
			try
			{
				IEnumerable<ParseObject> found = Store.Load(className).Where(o => filters.All(f => f(o)));
				if (orderKey != null) found = found.OrderByDescending(o => o.ContainsKey(orderKey) ? o.Get<double>(orderKey) : double.MinValue);
				return Task.FromResult((IEnumerable<T>)found.Take(limit).Cast<T>().ToList());
			}
			catch (Exception e) { return Task.FromException<IEnumerable<T>>(e); }
		}
	}

	public static class ParseAnalytics
	{
		/// <summary>Saves the event with its dimensions as an object of class "_Event".</summary>
		public static Task TrackEventAsync(string name, IDictionary<string, string> dimensions)
		{
			ParseObject e = new ParseObject("_Event");
			e["name"] = name;
			foreach (var d in dimensions) e[d.Key] = d.Value;
			return e.SaveAsync();
		}
	}

	static class Store
	{
		internal static readonly object Lock = new object();
		static string Dir { get { return Environment.GetEnvironmentVariable("FARM_PARSE_DIR") ?? Path.Combine(Application.persistentDataPath, "parse"); } }
		static string FileOf(string className) { return Path.Combine(Dir, className + ".json"); }

		internal static T Convert<T>(object v)
		{
			if (v is T) return (T)v;
			if (v is JsonElement) return ((JsonElement)v).Deserialize<T>();
			return (T)System.Convert.ChangeType(v, typeof(T));
		}

		internal static List<ParseObject> Load(string className)
		{
			lock (Lock)
			{
				string f = FileOf(className);
				if (!File.Exists(f)) return new List<ParseObject>();
				var rows = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, JsonElement>>>(File.ReadAllText(f));
				return rows.Select(r =>
				{
					ParseObject o = className == "_User" ? new ParseUser() : new ParseObject(className);
					o.ObjectId = r.Key;
					foreach (var kv in r.Value) o.data[kv.Key] = kv.Value;
					return o;
				}).ToList();
			}
		}

		internal static T Find<T>(string className, string id) where T : ParseObject
		{
			return (T)Load(className).FirstOrDefault(o => o.ObjectId == id);
		}

		internal static void Save(ParseObject obj)
		{
			lock (Lock)
			{
				Directory.CreateDirectory(Dir);
				string f = FileOf(obj.className);
				var rows = File.Exists(f)
					? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, JsonElement>>>(File.ReadAllText(f))
					: new Dictionary<string, Dictionary<string, JsonElement>>();
				if (obj.ObjectId == null) obj.ObjectId = Guid.NewGuid().ToString("N").Substring(0, 10);
				rows[obj.ObjectId] = obj.data.ToDictionary(kv => kv.Key, kv => JsonSerializer.SerializeToElement(kv.Value));
				File.WriteAllText(f, JsonSerializer.Serialize(rows));
			}
		}
	}
}

namespace Parse.Internal { }
