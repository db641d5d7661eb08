// Stands in for NGUI's Localization: strings by key for the chosen language, loaded from a CSV text (first row
// "KEY,<language>,<language>...", then one row per key; quoted cells may hold commas, "" and line breaks; a "\n"
// in a cell is a line break). A missing key reads as the key itself, no key as null. The project adds its own part
// (DownloadLocalization) in the same static class.
using System.Collections.Generic;
using System.Text;

public static partial class Localization
{
	static Dictionary<string, string[]> m_dictionary = new Dictionary<string, string[]>();
	static string[] m_languages = new string[0];
	static string m_language;
	static int m_languageIndex;

	// The column Get reads: the language of that name once loaded, else the first language of the file.
	public static string language
	{
		get { return m_language; }
		set
		{
			m_language = value;
			m_languageIndex = System.Math.Max(0, System.Array.IndexOf(m_languages, value));
		}
	}

	public static bool LoadCSV(byte[] bytes)
	{
		string text = Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
		int pos = 0;
		List<string> header = ReadCSV(text, ref pos);
		if (header == null || header.Count < 2)
			return false;

		m_languages = header.GetRange(1, header.Count - 1).ToArray();
		Dictionary<string, string[]> dictionary = new Dictionary<string, string[]>();
		for (List<string> row = ReadCSV(text, ref pos); row != null; row = ReadCSV(text, ref pos))
		{
			if (row.Count < 2 || row[0].Length == 0)
				continue;
			string[] values = new string[row.Count - 1];
			for (int i = 1; i < row.Count; ++i)
				values[i - 1] = row[i].Replace("\\n", "\n");
			dictionary[row[0]] = values;
		}
		m_dictionary = dictionary;
		language = (System.Array.IndexOf(m_languages, m_language) >= 0) ? m_language : m_languages[0];
		return true;
	}

	// One row's cells, or null past the end of the text.
	static List<string> ReadCSV(string text, ref int pos)
	{
		if (pos >= text.Length)
			return null;

		List<string> cells = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool quoted = false;
		while (pos < text.Length)
		{
			char c = text[pos++];
			if (quoted)
			{
				if (c != '"')
					cell.Append(c);
				else if (pos < text.Length && text[pos] == '"')
					cell.Append(text[pos++]);
				else
					quoted = false;
			}
			else if (c == '"')
				quoted = true;
			else if (c == ',')
			{
				cells.Add(cell.ToString());
				cell.Length = 0;
			}
			else if (c == '\n')
				break;
			else if (c != '\r')
				cell.Append(c);
		}
		cells.Add(cell.ToString());
		return cells;
	}

	public static string Get(string key, params object[] args)
	{
		if (string.IsNullOrEmpty(key))
			return null;

		string[] values;
		string text = key;
		if (m_dictionary.TryGetValue(key, out values) && m_languageIndex < values.Length)
			text = values[m_languageIndex];
		return (args.Length == 0) ? text : string.Format(text, args);
	}

	public static string Format(string key, params object[] args)
	{
		return Get(key, args);
	}
}
