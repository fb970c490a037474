// Stand-in for the Facebook SDK (a sign-in service: plain stand-in). Login succeeds as the local
// user named by FARM_USER; Facebook.MiniJSON parses JSON for real through System.Text.Json.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

public class FBResult
{
	public string Error;
}

public static class FB
{
	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get; private set; }
	public static string AccessToken { get; private set; }

	/// <summary>The local user the stand-ins sign in as (FARM_USER, else "player").</summary>
	public static string LocalUser { get { return Environment.GetEnvironmentVariable("FARM_USER") ?? "player"; } }

	public static void Login(string scope, Action<FBResult> callback)
	{
		IsLoggedIn = true;
		UserId = LocalUser;
		AccessToken = Guid.NewGuid().ToString("N");
		callback(new FBResult());
	}

	public static void Logout() { IsLoggedIn = false; UserId = AccessToken = null; }

	/// <summary>The local user's friends: FARM_FRIENDS, ids separated by commas.</summary>
	public static IEnumerable<string> Friends
	{
		get { return (Environment.GetEnvironmentVariable("FARM_FRIENDS") ?? "").Split(',').Select(f => f.Trim()).Where(f => f.Length > 0); }
	}
}

namespace Facebook.MiniJSON
{
	public static class Json
	{
		/// <summary>Objects become Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;; bad JSON gives null.</summary>
		public static object Deserialize(string json)
		{
			try { using (JsonDocument d = JsonDocument.Parse(json)) return Convert(d.RootElement); }
			catch (JsonException) { return null; }
		}

		static object Convert(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
				case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: long l; return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}
