// The typed commands of the start (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Commands
{
    /// <summary>
    /// Meters a second that drive moves the car at: half a meter a frame.
    /// </summary>
    const float Speed = 30;

    /// <summary>
    /// Three frames after a click, typing or before the screen is shown: labels that controls set
    /// in OnGUI are drawn a frame after their screen opens.
    /// </summary>
    const float Settle = 3 / 60f;

    /// <summary>
    /// Runs one command line; returns what it prints, or null for quit. A value that can't be read
    /// prints the error.
    /// </summary>
    public static string Run(string line)
    {
        try
        {
            return Command(line);
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is OverflowException)
        {
            return e.GetType().Name + ": " + e.Message;
        }
    }

    static string Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "screen":
                Engine.Run(Settle);
                return Screen();
            case "click":
                return Click(rest);
            case "type":
                Engine.Type(rest);
                Engine.Run(Settle);
                return "";
            case "wait":
                Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
                return "";
            case "drive":
                return Drive(float.Parse(rest, CultureInfo.InvariantCulture));
            case "send":
                return Send(rest.Split(' ', 3));
            case "quit":
                return null;
            case "":
                return "";
            default:
                return "unknown command: " + words[0];
        }
    }

    static string Screen()
    {
        bool menu = Menu.Instance != null && Menu.Instance.ActiveMenuScreen != null;
        StringBuilder text = new StringBuilder("== " + Application.loadedLevelName + (menu ? " / " + Menu.Instance.ActiveMenuScreen.name : "") + "\n");
        foreach (var line in Engine.Drawn.GroupBy(d => d.Rect.y).OrderBy(g => g.Key))
            text.AppendLine(string.Join("   ", line.OrderBy(d => d.Rect.x).Select(Show)));
        text.Append("cameras: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Camera>().Where(c => c.enabled).Select(c => c.name)));
        return text.ToString();
    }

    static string Show(Drawn drawn)
    {
        string text = Regex.Replace(drawn.Text ?? "", @"\s*[\r\n]+\s*", " / ").Trim(' ', '/');
        string background = drawn.Background != null ? " <" + drawn.Background + ">" : "";
        switch (drawn.Kind)
        {
            case "button":
                return "[" + text + background + "]";
            case "field":
                return "{" + text + "}";
            case "texture":
                return "<" + text + ">";
            default:
                return text;
        }
    }

    /// <summary>
    /// Clicks the middle of the drawn button with that text.
    /// </summary>
    static string Click(string text)
    {
        Drawn[] buttons = Engine.Drawn.Where(d => d.Kind == "button" && (d.Text ?? "").Trim() == text).ToArray();
        if (buttons.Length == 0)
            return "no button \"" + text + "\" on the screen";
        Engine.Click(buttons[0].Rect.center);
        Engine.Run(Settle);
        return "";
    }

    /// <summary>
    /// Moves the selected car forward at a steady speed until it has gone that far (a paused game
    /// holds it), then stops it.
    /// </summary>
    static string Drive(float meters)
    {
        VehicleSelection selection = UnityEngine.Object.FindObjectOfType<VehicleSelection>();
        if (selection == null)
            return "no car in this scene";
        GameObject car = selection.SelectedVehicle;
        Rigidbody body = car.GetComponent<Rigidbody>();
        Vector3 from = car.transform.position;
        body.velocity = car.transform.forward * Speed;
        for (int frame = 0; frame < meters / Speed * 60 + 60 && car != null && Vector3.Distance(from, car.transform.position) < meters; frame++)
            Engine.Frame();
        if (car == null)
            return "";
        string report = "car at " + car.transform.position + ", speed " + body.velocity.magnitude.ToString("F1", CultureInfo.InvariantCulture) + " m/s";
        body.velocity = Vector3.zero;
        return report;
    }

    /// <summary>
    /// Calls a public method of a component on the object, as the scene's event wiring does, and
    /// prints what it returns; a field name prints the field, or sets it first when a value is given.
    /// </summary>
    static string Send(string[] args)
    {
        GameObject target = Engine.Find(args[0]);
        if (target == null || args.Length < 2)
            return "usage: send OBJECT MEMBER [VALUE], with an object in the scene";
        string value = args.Length > 2 ? args[2] : null;
        foreach (Component component in target.GetComponents<Component>())
        {
            MethodInfo method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == args[1] && m.GetParameters().Length == (value == null ? 0 : 1));
            FieldInfo field = component.GetType().GetField(args[1]);
            if (method != null)
            {
                object result;
                try
                {
                    result = method.Invoke(component, method.GetParameters().Select(p => Parse(value, p.ParameterType)).ToArray());
                }
                catch (TargetInvocationException e)
                {
                    return e.InnerException.GetType().Name + ": " + e.InnerException.Message;
                }
                Engine.Frame();
                return method.ReturnType == typeof(void) ? "" : Format(result);
            }
            if (field != null)
            {
                if (value != null)
                    field.SetValue(component, Parse(value, field.FieldType));
                return Format(field.GetValue(component));
            }
        }
        return "no public member " + args[1] + " on " + args[0];
    }

    static object Parse(string value, Type type)
    {
        return type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Lists show their items, and plain classes their public fields.
    /// </summary>
    static string Format(object value)
    {
        if (value is IEnumerable items && !(value is string))
            return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
        if (value == null || value.GetType().GetMethod("ToString", Type.EmptyTypes).DeclaringType != typeof(object))
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "null";
        return "{" + string.Join(", ", value.GetType().GetFields().Select(f => f.Name + " " + Format(f.GetValue(value)))) + "}";
    }
}
