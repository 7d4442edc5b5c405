// Plays the host for the scene named by the first argument, then runs a frame for each further one and
// prints what a player sees. A button's label clicks it; key:K presses K; tap:X,Y taps; wait:S runs S
// seconds; call:Name[:value] calls the script's method (set_P sets property P) or sets its field, as
// the game's code would.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Torsato.Lib;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.Clear();
		new GameObject("SoundManager").AddComponent<SoundManager>();
		GameObject root = new GameObject(args[0]);
		root.SetActive(false); // the scene wires its fields before its scripts awake
		Func<string> state = () => "shown=" + root.activeSelf;
		switch (args[0])
		{
			case "BootPopup":
				BootPopup popup = root.AddComponent<BootPopup>();
				UIWidget widget = root.AddComponent<UIWidget>();
				popup.ProgressBgObj = new GameObject("ProgressBg");
				popup.ProgressBarTex = new GameObject("ProgressBar").AddComponent<UITexture>();
				popup.ProgressLbl = new GameObject("ProgressLbl").AddComponent<UILabel>();
				popup.ComNameTex = new GameObject("ComName").AddComponent<UITexture>();
				popup.ComNameTex.mainTexture = new Texture { width = 256, height = 64 };
				state = () => $"alpha={widget.alpha:F2} label={popup.ProgressLbl.text} bar={popup.ProgressBarTex.fillAmount} "
					+ $"logo={popup.ComNameVisible} progress={popup.ProgressVisible} shown={root.activeSelf}";
				break;
			case "ChapterPopup": root.AddComponent<ChapterPopup>(); break;
			case "audio_load": root.AddComponent<audio_load>().SoundManagerCom = SoundManager.Instance; break;
			case "script_load": root.AddComponent<script_load>(); break;
			case "server_test": root.AddComponent<server_test>(); break;
			case "test_load": root.AddComponent<test_load>(); break;
			case "test_position":
				test_position tap = root.AddComponent<test_position>();
				tap.ui_camera = new GameObject("UICamera").AddComponent<Camera>();
				tap.parent = root.transform;
				tap.MarkPrefab = new GameObject("Mark");
				tap.MarkPrefab.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
				state = () => "marks: " + root.transform.Cast<Transform>().Count()
					+ string.Concat(root.transform.Cast<Transform>().Select(m => " " + m.localPosition + " x " + m.localScale));
				break;
		}
		root.SetActive(true);
		MonoBehaviour script = root.transform.GetComponent<MonoBehaviour>();
		foreach (string arg in args.Skip(1))
		{
			string[] part = arg.Split(':', ',');
			if (part[0] == "tap") Input.mousePosition = new Vector3(float.Parse(part[1]), float.Parse(part[2]), 0f);
			if (part[0] == "wait") for (int n = (int)Math.Round(float.Parse(part[1]) / Time.deltaTime); n > 1; n--) Host.Frame();
			if (part[0] == "call")
			{
				MemberInfo member = script.GetType().GetMember(part[1])[0];
				if (member is FieldInfo field) field.SetValue(script, Parse(field.FieldType, part[2]));
				else ((MethodInfo)member).Invoke(script, ((MethodInfo)member).GetParameters().Select(p => Parse(p.ParameterType, part[2])).ToArray());
			}
			Host.Frame(arg, part[0] == "key" ? Enum.Parse<KeyCode>(part[1]) : part[0] == "tap" ? KeyCode.Mouse0 : null);
			while (UnityEngine.Object.FindObjectsOfType<ServerRequest>().Length > 0) Host.Frame();
			Console.WriteLine("> " + arg + ": " + state());
		}
	}

	static object Parse(Type type, string value) => type == typeof(GameObject) ? new GameObject(value)
		: type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type);
}
