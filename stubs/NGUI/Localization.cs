// Replacement for the NGUI widget kit's Localization, written from its callers: texts come from the TextAsset Resources/Localization.csv (header KEY,english,italian).
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
	/// <summary>
	/// A plain field in this stub, so assigning it reloads nothing and tells no label; NGUI's
	/// language property selects the new column and sends OnLocalize.
	/// </summary>
	public static string language = "english";
	static string[] languages;
	static Dictionary<string, string[]> texts;

	public static string Get(string key)
	{
		if (texts == null)
		{
			Load();
		}
		string[] row;
		int column = System.Array.IndexOf(languages, language) + 1;
		if (column > 0 && texts.TryGetValue(key, out row) && column < row.Length && row[column].Length > 0)
		{
			return row[column];
		}
		return key;
	}

	static void Load()
	{
		texts = new Dictionary<string, string[]>();
		languages = new string[0];
		TextAsset asset = Resources.Load("Localization") as TextAsset;
		if (asset == null)
		{
			return;
		}
		List<string[]> rows = ParseCsv(asset.text);
		if (rows.Count > 0)
		{
			languages = rows[0][1..];
		}
		for (int i = 1; i < rows.Count; i++)
		{
			texts[rows[i][0]] = rows[i];
		}
	}

	static List<string[]> ParseCsv(string csv)
	{
		List<string[]> rows = new List<string[]>();
		List<string> fields = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i <= csv.Length; i++)
		{
			char c = i < csv.Length ? csv[i] : '\n';
			if (quoted)
			{
				if (c != '"')
				{
					field.Append(c);
				}
				else if (i + 1 < csv.Length && csv[i + 1] == '"')
				{
					field.Append('"');
					i++;
				}
				else
				{
					quoted = false;
				}
			}
			else if (c == '"')
			{
				quoted = true;
			}
			else if (c == ',')
			{
				fields.Add(field.ToString());
				field.Clear();
			}
			else if (c == '\n')
			{
				fields.Add(field.ToString());
				field.Clear();
				if (fields.Count > 1 || fields[0].Length > 0)
				{
					rows.Add(fields.ToArray());
				}
				fields.Clear();
			}
			else if (c != '\r')
			{
				field.Append(c);
			}
		}
		return rows;
	}
}
