// Replacement for Easy Save 2 (ES2): values saved under tags, kept in one file under
// Application.persistentDataPath so that a saved game survives a restart. Loading a missing tag
// throws, as ES2 does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public static class ES2
{
	static string loadedPath;
	static Dictionary<string, JsonNode> values;

	static string FilePath { get { return Path.Combine(Application.persistentDataPath, "ES2.json"); } }

	static Dictionary<string, JsonNode> Values
	{
		get
		{
			if (values == null || loadedPath != FilePath)
			{
				loadedPath = FilePath;
				values = new Dictionary<string, JsonNode>();
				if (File.Exists(loadedPath))
					foreach (var pair in JsonNode.Parse(File.ReadAllText(loadedPath)).AsObject())
						values[pair.Key] = pair.Value?.DeepClone();
			}
			return values;
		}
	}

	static void Write()
	{
		Directory.CreateDirectory(Path.GetDirectoryName(loadedPath));
		JsonObject all = new JsonObject();
		foreach (var pair in values) all[pair.Key] = pair.Value?.DeepClone();
		File.WriteAllText(loadedPath, all.ToJsonString());
	}

	public static void Save<T>(T value, string tag)
	{
		Values[tag] = JsonSerializer.SerializeToNode(value);
		Write();
	}

	public static T Load<T>(string tag)
	{
		if (!Values.TryGetValue(tag, out JsonNode node)) throw new InvalidOperationException("ES2: tag '" + tag + "' does not exist.");
		return node.Deserialize<T>();
	}

	public static T[] LoadArray<T>(string tag) { return Load<T[]>(tag); }

	public static bool Exists(string tag) { return Values.ContainsKey(tag); }

	public static void Delete(string tag)
	{
		if (Values.Remove(tag)) Write();
	}

	/// <summary>For the host: forget what was read, so the file is read again.</summary>
	public static void Reload() { values = null; }
}
