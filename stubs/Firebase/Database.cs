// Stand-in for the Firebase Realtime Database client (Firebase.Database): a small working
// replacement. The database is one JSON tree kept in "firebase_database.json" under
// UnityEngine.Application.persistentDataPath, read and written on every call, so a test that
// points persistentDataPath at a fresh folder gets a fresh database. Stored as the real service
// stores it: arrays become objects keyed "0","1",…, nulls and empty objects vanish,
// {".sv":"timestamp"} (ServerValue.Timestamp) becomes the current Unix time in ms. Snapshots give
// values the way the SDK does: string, long, double, bool, Dictionary<string, object>, and
// List<object> for array-like objects (integer keys, more than half of 0..max present).
//
// Tasks: every call does its work before returning and hands back an already finished task
// (faulted if the file could not be read or written), so the data is visible at once to the
// next call. The game attaches continuations with plain ContinueWith(action); .NET queues those
// on TaskScheduler.Current, which is the thread pool unless the caller itself runs inside a task
// on another scheduler. A stub cannot change that from here: to run continuations synchronously
// (inline, inside the ContinueWith call, on the game's thread) the host must run the game's code
// inside a task on a scheduler that executes queued tasks inline. Without that they run on the
// pool, as with the real SDK.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace Firebase.Database
{
	public static class ServerValue
	{
		public static readonly object Timestamp = new Dictionary<string, object> { { ".sv", "timestamp" } };
	}

	public sealed class FirebaseDatabase
	{
		public static FirebaseDatabase DefaultInstance { get; } = new FirebaseDatabase();

		public DatabaseReference RootReference
		{
			get { return new DatabaseReference(new string[0]); }
		}

		public DatabaseReference GetReference(string path)
		{
			return RootReference.Child(path);
		}
	}

	public sealed class DatabaseReference
	{
		const string PushChars = "-0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ_abcdefghijklmnopqrstuvwxyz";
		static readonly object gate = new object();
		static long lastPushTime;
		static long pushCounter;

		readonly string[] path;

		internal DatabaseReference(string[] path)
		{
			this.path = path;
		}

		public string Key
		{
			get { return path.Length == 0 ? null : path[path.Length - 1]; }
		}

		public DatabaseReference Child(string pathString)
		{
			return new DatabaseReference(path.Concat(Split(pathString)).ToArray());
		}

		// A new child with a unique key: 8 characters of time in ms, then 12 of a counter, in an
		// alphabet whose order is the character order, so later keys sort after earlier ones.
		public DatabaseReference Push()
		{
			lock (gate)
			{
				lastPushTime = Math.Max(lastPushTime, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
				return Child(Encode(lastPushTime, 8) + Encode(++pushCounter, 12));
			}
		}

		public Task SetValueAsync(object value)
		{
			return Write(Normalize(JsonSerializer.SerializeToNode(value)));
		}

		public Task SetRawJsonValueAsync(string jsonValue)
		{
			return Write(Normalize(JsonNode.Parse(jsonValue)));
		}

		// The priority is accepted and not kept: nothing in the game orders by priority.
		public Task SetRawJsonValueAsync(string jsonValue, object priority)
		{
			return SetRawJsonValueAsync(jsonValue);
		}

		public Task UpdateChildrenAsync(IDictionary<string, object> update)
		{
			return Run(() =>
			{
				JsonNode data = Load();
				foreach (KeyValuePair<string, object> entry in update)
					data = Put(data, path.Concat(Split(entry.Key)).ToArray(), 0, Normalize(JsonSerializer.SerializeToNode(entry.Value)));
				Save(data);
				return true;
			});
		}

		public Task RemoveValueAsync()
		{
			return Write(null);
		}

		public Task<DataSnapshot> GetValueAsync()
		{
			return Run(() =>
			{
				JsonNode node = Load();
				foreach (string key in path)
					node = node is JsonObject o && o.TryGetPropertyValue(key, out JsonNode c) ? c : null;
				return new DataSnapshot(Key, node);
			});
		}

		Task Write(JsonNode value)
		{
			return Run(() =>
			{
				Save(Put(Load(), path, 0, value));
				return true;
			});
		}

		static Task<T> Run<T>(Func<T> work)
		{
			try
			{
				lock (gate)
					return Task.FromResult(work());
			}
			catch (Exception e)
			{
				return Task.FromException<T>(e);
			}
		}

		static string FilePath
		{
			get { return Path.Combine(UnityEngine.Application.persistentDataPath ?? "", "firebase_database.json"); }
		}

		static JsonNode Load()
		{
			return File.Exists(FilePath) ? JsonNode.Parse(File.ReadAllText(FilePath)) : null;
		}

		static void Save(JsonNode data)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllText(FilePath, data == null ? "null" : data.ToJsonString());
		}

		// Returns node with the value at keys[i..] replaced; null when nothing is left.
		static JsonNode Put(JsonNode node, string[] keys, int i, JsonNode value)
		{
			if (i == keys.Length)
				return value;
			JsonObject o = node as JsonObject ?? new JsonObject();
			o.TryGetPropertyValue(keys[i], out JsonNode child);
			o.Remove(keys[i]);
			JsonNode changed = Put(child, keys, i + 1, value);
			if (changed != null)
				o[keys[i]] = changed;
			return o.Count == 0 ? null : o;
		}

		// A fresh node in the stored form (see the top comment).
		static JsonNode Normalize(JsonNode node)
		{
			if (node is JsonArray a)
				return Normalize(new JsonObject(a.Select((v, i) => new KeyValuePair<string, JsonNode>(i.ToString(), v?.DeepClone()))));
			if (node is JsonObject o)
			{
				if (o.Count == 1 && o.TryGetPropertyValue(".sv", out JsonNode sv) && sv is JsonValue && sv.GetValueKind() == JsonValueKind.String && sv.GetValue<string>() == "timestamp")
					return JsonValue.Create(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
				JsonObject result = new JsonObject();
				foreach (KeyValuePair<string, JsonNode> p in o)
				{
					JsonNode v = Normalize(p.Value);
					if (v != null)
						result[p.Key] = v;
				}
				return result.Count == 0 ? null : result;
			}
			return node?.DeepClone();
		}

		static IEnumerable<string> Split(string pathString)
		{
			return pathString.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
		}

		static string Encode(long value, int length)
		{
			char[] chars = new char[length];
			for (int i = length - 1; i >= 0; i--, value /= 64)
				chars[i] = PushChars[(int)(value % 64)];
			return new string(chars);
		}
	}

	public sealed class DataSnapshot
	{
		readonly JsonNode node;

		internal DataSnapshot(string key, JsonNode node)
		{
			Key = key;
			this.node = node;
		}

		public string Key { get; }

		public bool Exists
		{
			get { return node != null; }
		}

		public object Value
		{
			get { return ToValue(node); }
		}

		public long ChildrenCount
		{
			get { return node is JsonObject o ? o.Count : 0; }
		}

		// Ordered as the service orders by key: integer keys numerically first, then the rest.
		public IEnumerable<DataSnapshot> Children
		{
			get
			{
				if (!(node is JsonObject o))
					return Enumerable.Empty<DataSnapshot>();
				return o.Select(p => p.Key).OrderBy(k => k, Comparer<string>.Create(CompareKeys)).Select(k => new DataSnapshot(k, o[k])).ToList();
			}
		}

		public DataSnapshot Child(string path)
		{
			JsonNode n = node;
			string key = Key;
			foreach (string k in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				n = n is JsonObject o && o.TryGetPropertyValue(k, out JsonNode c) ? c : null;
				key = k;
			}
			return new DataSnapshot(key, n);
		}

		public bool HasChild(string path)
		{
			return Child(path).Exists;
		}

		public string GetRawJsonValue()
		{
			return node == null ? null : JsonSerializer.Serialize(ToValue(node));
		}

		static object ToValue(JsonNode n)
		{
			if (n == null)
				return null;
			if (n is JsonObject o)
			{
				List<int> indexes = o.Select(p => int.TryParse(p.Key, NumberStyles.None, CultureInfo.InvariantCulture, out int i) ? i : -1).ToList();
				if (indexes.All(i => i >= 0) && indexes.Count * 2 > indexes.Max() + 1)
				{
					List<object> list = new List<object>(new object[indexes.Max() + 1]);
					foreach (KeyValuePair<string, JsonNode> p in o)
						list[int.Parse(p.Key, CultureInfo.InvariantCulture)] = ToValue(p.Value);
					return list;
				}
				return o.ToDictionary(p => p.Key, p => ToValue(p.Value));
			}
			switch (n.GetValueKind())
			{
			case JsonValueKind.String:
				return n.GetValue<string>();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return ((JsonValue)n).TryGetValue(out long l) ? (object)l : n.GetValue<double>();
			}
		}

		static int CompareKeys(string a, string b)
		{
			bool ai = int.TryParse(a, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int x);
			bool bi = int.TryParse(b, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int y);
			if (ai && bi)
				return x.CompareTo(y);
			return ai ? -1 : bi ? 1 : string.CompareOrdinal(a, b);
		}
	}
}
