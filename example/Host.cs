// The host: it does the engine's part. It starts the stand-in game server, points PHP at it, loads
// the first scene and runs frames, and takes typed commands from the keyboard or a file.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host
{
	// Attribute
	public const float FRAME_TIME = 1.0f / 30.0f;
	public static GameServer m_Server;

	/// <summary>
	/// Reaches private as well as public, and static as well as instance members, so presses and
	/// paths can touch a behaviour's internals.
	/// </summary>
	const BindingFlags MEMBERS = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

	// Function
	static void Main(string[] args)
	{
		Start();
		// A file named as the first argument is read as a script of commands; with none, lines
		// come from the console until end of input.
		TextReader reader = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		string strLine;
		// The quit flag is tested before each read, so a quit command, or anything else that sets
		// the flag, ends the loop without waiting for another line.
		while (!Engine.m_bQuit && (strLine = reader.ReadLine()) != null)
		{
			try
			{
				string strOut = Command(strLine);
				if (strOut != null)
					Console.WriteLine(strOut);
			}
			catch (Exception e)
			{
				// A failing command prints its innermost exception's message and the loop goes on;
				// GetBaseException strips the TargetInvocationException that a reflective call
				// wraps around the game's own exception.
				Console.WriteLine("error: " + e.GetBaseException().Message);
			}
		}
		m_Server.Stop();
	}

	/// <summary>
	/// Starts the game as from nothing: a new engine state, a new server, the first scene.
	/// </summary>
	public static void Start()
	{
		Engine.Reset();
		if (m_Server != null)
			m_Server.Stop();
		m_Server = new GameServer();
		Console.WriteLine("game server at " + m_Server.m_strURL);
		// On a restart, Reset has destroyed the kept PHP object, and Object's == then treats the
		// old instance as null, so Instance builds a new one before the address is set.
		PHP.Instance.m_strServerURL = m_Server.m_strURL;
		Engine.BuildScene = Scenes.Build;
		Scenes.AddPrefabs();
		Engine.LoadScene("CompanyLogo");
	}

	public static void Wait(float fSeconds)
	{
		// Runs seconds / FRAME_TIME frames, rounded: 2.5 seconds gives 75 frames and 0.01 seconds
		// gives none; the loop stops early once the quit flag is set.
		for (int i = 0; i < Math.Round(fSeconds / FRAME_TIME) && !Engine.m_bQuit; i++)
			Engine.Frame(FRAME_TIME);
	}

	/// <summary>
	/// Runs one typed command and gives what it prints, or null.
	/// </summary>
	public static string Command(string strLine)
	{
		string[] words = strLine.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return null;
		string strRest = strLine.Trim().Substring(words[0].Length).Trim();
		switch (words[0])
		{
		case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); return null;
		case "press": return Press(words[1], words.Skip(2).ToArray());
		case "hold": Input.SetKey(Enum.Parse<KeyCode>(words[1]), true); return null;
		case "release": Input.SetKey(Enum.Parse<KeyCode>(words[1]), false); return null;
		// The name is everything before the last space and the value is the last word, so "axis
		// Mouse X 0.5" sets "Mouse X" to 0.5; set splits its path and value the same way.
		case "axis": Input.SetAxis(strRest.Substring(0, strRest.LastIndexOf(' ')), float.Parse(words.Last(), CultureInfo.InvariantCulture)); return null;
		case "set": Set(strRest.Substring(0, strRest.LastIndexOf(' ')), words.Last()); return null;
		case "get": return Text(Get(strRest));
		case "load": Engine.LoadScene(words[1]); Engine.Frame(FRAME_TIME); return null;
		case "show": return Show();
		case "quit": Engine.m_bQuit = true; return null;
		default: return "commands: wait SECONDS, press METHOD [ARGS], hold KEY, release KEY, axis NAME VALUE, set PATH VALUE, get PATH, load SCENE, show, quit";
		}
	}

	/// <summary>
	/// A click, or a call that the game makes: calls the method on each behaviour of the scene that
	/// has it, with as many arguments as given, and gives what each returns.
	/// </summary>
	public static string Press(string strMethod, params string[] args)
	{
		string strOut = null;
		bool bFound = false;
		// A snapshot, since an invoked method can create or destroy objects, and changing the list
		// during the loop would throw.
		foreach (GameObject obj in Engine.m_lstObjects.ToArray())
			foreach (Component component in obj.GetComponents())
			{
				// The first method with this name and this many parameters; among overloads of
				// equal count, whichever reflection lists first is used.
				MethodInfo method = component.GetType().GetMethods(MEMBERS).FirstOrDefault(m => m.Name == strMethod && m.GetParameters().Length == args.Length);
				// Only methods declared in the assembly that holds DataManager count; any other
				// match is skipped as if absent.
				if (method == null || method.DeclaringType.Assembly != typeof(DataManager).Assembly)
					continue;
				bFound = true;
				object[] values = method.GetParameters().Select((p, i) => Value(args[i], p.ParameterType)).ToArray();
				object result = method.Invoke(component, values);
				// Void methods add no line, so a press that finds only void methods gives null and
				// prints nothing; two returning components give "A: x" and "B: y" on two lines.
				if (method.ReturnType != typeof(void))
					strOut += component.GetType().Name + ": " + Text(result) + "\n";
			}
		return bFound ? strOut?.TrimEnd() : "nothing in the scene has " + strMethod;
	}

	/// <summary>
	/// PATH starts at a scene object's name or a type's name, then names fields, properties, calls
	/// without arguments ("Name()"), elements ("Name[1]") or, on a game object, its components.
	/// </summary>
	public static object Get(string strPath)
	{
		// For "Main Camera.CameraController.speed", Root gives the object named "Main Camera",
		// then Member steps to its CameraController component and then to that component's speed.
		object target = Root(strPath, out string[] members);
		foreach (string strMember in members)
			target = Member(target, strMember, null);
		return target;
	}

	public static void Set(string strPath, string strValue)
	{
		object target = Root(strPath, out string[] members);
		for (int i = 0; i < members.Length - 1; i++)
			target = Member(target, members[i], null);
		Member(target, members.Last(), strValue);
	}

	static object Root(string strPath, out string[] members)
	{
		string[] parts = strPath.Split('.');
		members = parts.Skip(1).ToArray();
		Type type = new[] { typeof(DataManager).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == parts[0]);
		// The first member without its call or index suffix: "GetTankData()" gives "GetTankData"
		// and "m_nCount[1]" gives "m_nCount".
		string strStatic = members.Length > 0 ? members[0].Split('(', '[')[0] : "";
		// A type wins only when it has a static member of that name, so "Tank.TankAI" still
		// reaches the object named Tank, because the Tank class has no static TankAI.
		if (type != null && type.GetMember(strStatic, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy).Length > 0)
			return type;
		GameObject obj = Engine.m_lstObjects.Find(o => o.name == parts[0]);
		if (obj == null)
			throw new ArgumentException("no object or type " + parts[0]);
		return obj;
	}

	/// <summary>
	/// Reads the member of the target, or, given a value, writes it.
	/// </summary>
	static object Member(object target, string strMember, string strValue)
	{
		Type type = target as Type ?? target.GetType();
		object instance = target is Type ? null : target;
		int nIndex = -1;
		if (strMember.EndsWith("]"))
		{
			// The index suffix is cut off first: "m_bOpenTank[0]" leaves member "m_bOpenTank" and
			// index 0, and "Foo()[1]" leaves the call "Foo()".
			nIndex = int.Parse(strMember.Substring(strMember.IndexOf('[') + 1).TrimEnd(']'));
			strMember = strMember.Substring(0, strMember.IndexOf('['));
		}

		object value;
		FieldInfo field = type.GetField(strMember, MEMBERS);
		PropertyInfo property = type.GetProperty(strMember, MEMBERS);
		// Three cases in turn: a parameterless call written "Name()", a field or property, or
		// else, only on a game object, its first component whose type name matches; anything else
		// throws naming the type and the member.
		if (strMember.EndsWith("()"))
			value = type.GetMethod(strMember.TrimEnd('(', ')'), MEMBERS, Type.EmptyTypes).Invoke(instance, null);
		else if (field != null || property != null)
		{
			Type valueType = field != null ? field.FieldType : property.PropertyType;
			// A plain value is written to the field or property at once; with an index, the array
			// is read instead and only its element is written below.
			if (strValue != null && nIndex < 0)
			{
				if (field != null)
					field.SetValue(instance, Value(strValue, valueType));
				else
					property.SetValue(instance, Value(strValue, valueType));
				return null;
			}
			value = field != null ? field.GetValue(instance) : property.GetValue(instance);
		}
		else
			value = (target as GameObject)?.GetComponents().FirstOrDefault(c => c.GetType().Name == strMember) ?? throw new ArgumentException(type.Name + " has no " + strMember);

		// An element write needs an array, and the value is converted to the array's element type;
		// a read takes any IList, so a List can be indexed but not written.
		if (nIndex >= 0 && strValue != null)
			((Array)value).SetValue(Value(strValue, value.GetType().GetElementType()), nIndex);
		else if (nIndex >= 0)
			value = ((IList)value)[nIndex];
		return value;
	}

	static object Value(string strValue, Type type)
	{
		// Enums parse by name, game objects by scene name (null if none matches), and other types
		// go through Convert, so "true" and "10" fit bool and int.
		if (type.IsEnum)
			return Enum.Parse(type, strValue);
		if (type == typeof(GameObject))
			return Engine.m_lstObjects.Find(o => o.name == strValue);
		return Convert.ChangeType(strValue, type, CultureInfo.InvariantCulture);
	}

	static string Text(object value)
	{
		if (value == null)
			return "null";
		// Collections are joined with ", " and each element passes through Text again, so an int
		// array {1, 2} prints "1, 2"; a string is not split into characters.
		if (value is IEnumerable && !(value is string))
			return string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Text));
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// What a player sees: the scene, time scale, resolution, cursor and sounds, then each object
	/// with its widgets, hidden ones marked, and where it stands when it has moved.
	/// </summary>
	public static string Show()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "scene {0}, time scale {1}, resolution {2}x{3}, cursor {4}{5}", Engine.m_strScene, Time.timeScale, Screen.width, Screen.height, Cursor.lockState, Cursor.visible ? "" : " hidden"));
		foreach (GameObject obj in Engine.m_lstObjects)
			if (obj.transform.parent == null)
				Show(sb, obj, "");
		return sb.ToString().TrimEnd();
	}

	static void Show(StringBuilder sb, GameObject obj, string strIndent)
	{
		sb.Append(strIndent + obj.name + (obj.activeSelf ? "" : " [hidden]"));
		// Position and angles appear only when one of them is more than 0.001 from zero, so an
		// unmoved object shows just its name.
		if (obj.transform.position.magnitude > 0.001f || obj.transform.rotation.eulerAngles.magnitude > 0.001f)
			sb.Append(" at " + obj.transform.position + " angles " + obj.transform.rotation.eulerAngles);
		foreach (Component component in obj.GetComponents())
		{
			string strOff = component is Behaviour && !((Behaviour)component).enabled ? " (off)" : "";
			// Each component takes the first matching case; a stopped AudioSource and other engine
			// components fall to the last case and show only when off, while the game's own
			// components always show by type name.
			if (component is UILabel)
				sb.Append(" | label \"" + ((UILabel)component).text + "\"" + strOff);
			else if (component is UISprite)
				sb.Append(" | sprite " + ((UISprite)component).spriteName + strOff + (((UISprite)component).alpha < 1 ? " alpha " + ((UISprite)component).alpha.ToString("F2", CultureInfo.InvariantCulture) : ""));
			else if (component is UISlider)
				sb.Append(" | slider " + ((UISlider)component).value.ToString("F2", CultureInfo.InvariantCulture));
			else if (component is UIToggle)
				sb.Append(" | toggle " + (((UIToggle)component).value ? "on" : "off"));
			else if (component is UIButton)
				sb.Append(" | button " + (((UIButton)component).isEnabled ? "enabled" : "disabled"));
			else if (component is UnityEngine.UI.Text)
				sb.Append(" | text \"" + ((UnityEngine.UI.Text)component).text + "\"" + strOff);
			else if (component is Renderer)
				sb.Append(" | texture offset " + ((Renderer)component).material.mainTextureOffset);
			else if (component is AudioSource && ((AudioSource)component).isPlaying)
				sb.Append(" | playing " + ((AudioSource)component).clip.name + (((AudioSource)component).loop ? " (loop)" : ""));
			else if (component.GetType().Assembly == typeof(DataManager).Assembly || strOff != "")
				sb.Append(" | " + component.GetType().Name + strOff);
		}
		sb.AppendLine();
		for (int i = 0; i < obj.transform.childCount; i++)
			Show(sb, obj.transform.GetChild(i).gameObject, strIndent + "  ");
	}
}
