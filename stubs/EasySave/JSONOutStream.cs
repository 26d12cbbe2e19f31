// Stand-in for the JSONOutStream writer: builds one JSON object of string fields.
using System.Text;

/// <summary>
/// Appends quoted key-value pairs; End adds the closing brace once.
/// </summary>
public class JSONOutStream
{
	StringBuilder sb = new StringBuilder("{");
	bool first = true, ended;

	public JSONOutStream Content(string key, string value)
	{
		if (!first) sb.Append(',');
		first = false;
		sb.Append(Quote(key)).Append(':').Append(Quote(value ?? ""));
		return this;
	}
	public JSONOutStream End() { if (!ended) sb.Append('}'); ended = true; return this; }
	public string Serialize() { End(); return sb.ToString(); }

	static string Quote(string s)
	{
		return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r") + "\"";
	}
}
