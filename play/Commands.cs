// The host example's command reader: turns typed commands into the player's clicks (see README.md).
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Commands
{
    /// <summary>
    /// Receives the echo of every command and each "bad command", "unknown command", "no active",
    /// "no handler" and "not interactable" line. Exceptions thrown inside an invoked handler go to
    /// Console.Error instead.
    /// </summary>
    readonly TextWriter output;

    public Commands(TextWriter output)
    {
        this.output = output;
    }

    /// <summary>
    /// Blank lines and lines starting with '#' are skipped without an echo. Every other line is
    /// echoed with "&gt; " before it runs, so output follows the script in order.
    /// </summary>
    public void Run(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#"))
        {
            return;
        }
        output.WriteLine("> " + line);
        try
        {
            // Splitting into at most three parts keeps the rest of the line whole. For example,
            // "type ThesisInfo.input hello world" gives "hello world" as the text. parts[0] always
            // exists, because the trimmed line is not empty.
            Execute(line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries));
        }
        catch (TargetInvocationException e)
        {
            // Click's method.Invoke wraps a handler's own exception in TargetInvocationException.
            // Printing InnerException shows the handler's error, and the run then reads the next
            // line.
            Console.Error.WriteLine(e.InnerException);
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            // a missing argument, a number that isn't one, a target without its dot: the run goes on
            output.WriteLine("bad command: " + e.Message);
        }
    }

    void Execute(string[] parts)
    {
        switch (parts[0])
        {
            case "click":
                Click(parts[1], parts.Length > 2 ? parts[2] : null);
                // Each input command (click, press, type, tap) is followed by one EngineHost.Step.
                // wait runs the host for the given seconds instead, and show only reads.
                EngineHost.Step();
                break;
            case "press":
                Press(parts[1]);
                EngineHost.Step();
                break;
            case "type":
                Type(parts[1], parts.Length > 2 ? parts[2] : "");
                EngineHost.Step();
                break;
            case "tap":
                // The words after "tap" are split again on spaces, so "tap 10 20" gives (10, 20,
                // 0). Any count other than two numbers, including none, taps at Vector3.zero.
                string[] xy = parts.Skip(1).SelectMany(p => p.Split(' ')).ToArray();
                Input.Click(xy.Length == 2 ? new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0) : Vector3.zero);
                EngineHost.Step();
                break;
            case "wait":
                EngineHost.RunSeconds(float.Parse(parts[1]));
                break;
            case "show":
                Show();
                break;
            default:
                output.WriteLine("unknown command: " + parts[0]);
                break;
        }
    }

    static System.Type GameType(string name)
    {
        // Looks the name up in the assembly that holds GameManager. An unknown name gives null,
        // which Find reports as "no active".
        return typeof(GameManager).Assembly.GetType(name);
    }

    // "Type" is the first active object of that type, "Type[i]" the i-th (from 0) of them
    Component Find(string typeName)
    {
        // For "SubjectDisplay[2]": bracket is 14, "2]" trimmed gives index 2, and the type is
        // SubjectDisplay. The result is the third matching component, and IsInstanceOfType also
        // counts subclasses.
        int bracket = typeName.IndexOf('[');
        int index = bracket < 0 ? 0 : int.Parse(typeName.Substring(bracket + 1).TrimEnd(']'));
        System.Type type = GameType(bracket < 0 ? typeName : typeName.Substring(0, bracket));
        Component found = type == null ? null : Object.FindObjectsOfType<Component>().Where(type.IsInstanceOfType).ElementAtOrDefault(index);
        if (found == null)
        {
            output.WriteLine("no active " + typeName);
        }
        return found;
    }

    void Click(string target, string arg)
    {
        // The split is at the last dot, so everything before it is the Find target, brackets
        // included.
        int dot = target.LastIndexOf('.');
        Component c = Find(target.Substring(0, dot));
        if (c == null)
        {
            return;
        }
        // The handler is searched among public instance methods with at most one parameter.
        // Ordering puts first those whose parameter count matches whether an argument was given,
        // so "click X.M 2" prefers M(int) over M(). A one-parameter method is still chosen when it
        // is the only match.
        string name = target.Substring(dot + 1);
        // a handler that takes pointer data (OnPointerClick) is clicked with none, as no handler here reads it
        MethodInfo method = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length == (arg == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
        if (method == null)
        {
            output.WriteLine("no handler " + target);
            return;
        }
        // A one-parameter handler called without an argument receives null. Otherwise the text is
        // converted to the parameter's type.
        object[] args = method.GetParameters().Length == 0 ? new object[0] : new[] { arg == null ? null : Convert(arg, method.GetParameters()[0].ParameterType) };
        method.Invoke(c, args);
    }

    static object Convert(string text, System.Type type)
    {
        // Enum parameters are parsed by member name. Everything else goes through
        // Convert.ChangeType, which covers numbers, bools and strings.
        if (type.IsEnum)
        {
            return Enum.Parse(type, text);
        }
        return System.Convert.ChangeType(text, type);
    }

    void Type(string target, string text)
    {
        // Only an InputField target takes the text. Any other field value, or a missing one,
        // leaves nothing changed.
        InputField input = Field(target) as InputField;
        if (input != null)
        {
            input.text = text;
        }
    }

    // presses a button that the code wired itself; the press lands on the topmost active button over it (its last child),
    // and a non-interactable one takes no press; a toggle is flipped
    void Press(string target)
    {
        // A toggle is checked first and flipped. For any other dotted target, Field is read a
        // second time on the next line.
        if (target.Contains('.') && Field(target) is Toggle toggle)
        {
            toggle.isOn = !toggle.isOn;
            return;
        }
        // A dotted target names a Button field. A bare type name takes the first Button among that
        // component's children. An inactive button is ignored without a message.
        Button button = target.Contains('.') ? Field(target) as Button : Find(target)?.GetComponentInChildren<Button>();
        if (button != null && button.gameObject.activeInHierarchy)
        {
            // GetComponentsInChildren includes the button itself, so a button with no child
            // buttons presses itself.
            button = button.GetComponentsInChildren<Button>().Last();
            if (!button.interactable)
            {
                output.WriteLine("not interactable " + target);
                return;
            }
            // Invoking onClick directly runs only listeners added in code, which is why the wiring
            // in Scenes matters here.
            button.onClick.Invoke();
        }
    }

    // "Type.field", or "Type.field[i]" for the i-th item of a list field
    object Field(string target)
    {
        // Reads the field through reflection, private fields included. For
        // "CurrentSemesterPage.SubjectDisplayList[1]" it returns the list's second item. A missing
        // component, field or value gives null rather than an index error.
        int dot = target.LastIndexOf('.');
        Component c = Find(target.Substring(0, dot));
        string name = target.Substring(dot + 1);
        int bracket = name.IndexOf('[');
        FieldInfo field = c == null ? null : c.GetType().GetField(bracket < 0 ? name : name.Substring(0, bracket), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        object value = field == null ? null : field.GetValue(c);
        return bracket < 0 || value == null ? value : ((System.Collections.IList)value)[int.Parse(name.Substring(bracket + 1).TrimEnd(']'))];
    }

    void Show()
    {
        // Lists every Text object with non-empty content as "path: text".
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            if (!string.IsNullOrEmpty(text.text))
            {
                output.WriteLine(Path(text.transform) + ": " + text.text);
            }
        }
    }

    static string Path(Transform t)
    {
        // Builds the path recursively from the root down, for example "Canvas/ExamPanel/Bg".
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }
}
