using System.Collections.Generic;
using UnityEngine;

namespace Torsato.Adventure
{
	// One entry of a script file: script, the old format ("name:text" a line), and lines, the new.
	public class AdventureData
	{
		public class Line
		{
			public string speaker;
			public string text;
		}

		public string script;
		public List<Line> lines;

		public void ScriptConvert_NewFormat()
		{
			lines=new List<Line>();
			foreach(string row in script.Split(new char[]{'\n'},System.StringSplitOptions.RemoveEmptyEntries))
			{
				// A line with no "name:" has no speaker, and all of it is text.
				int colon=row.IndexOf(':');
				Line line=new Line();
				line.speaker=colon==-1 ? string.Empty : row.Substring(0,colon);
				line.text=row.Substring(colon+1);
				lines.Add(line);
				Debug.Log("["+line.speaker+"] "+line.text);
			}
			Debug.Log("converted "+lines.Count+" lines");
		}
	}
}
