/*
 * Drives the game from a console. After loading Home and stepping half a second so Start methods
 * run, it prints the active object tree and then runs one command per input line until input ends.
 * The second word of each line is looked up as an object before the command is chosen. An
 * exception from any command prints as an error line and does not end the loop.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's part: loads the scene, shows it, then runs typed commands, one a line.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scene.Register();
// Register must come first, because a name missing from Engine.Scenes only prints a load error.
SceneManager.LoadSceneAsync("Home");
Engine.Wait(0.5f);
Show(null, "");
for (string line; (line = Console.ReadLine()) != null;)
{
    // Two dots stand for missing arguments.
    var a = (line + " . .").Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // An unknown name gives null, so click and drag answer "not reachable" and call prints an
    // error.
    var o = Engine.Find(a[1]);
    try
    {
        if (a[0] == "wait") Engine.Wait(float.Parse(a[1]));
        else if (a[0] == "show") Show(null, "");
        else if (a[0] == "click") Console.WriteLine(Engine.Click(o) ? "clicked" : "not reachable");
        else if (a[0] == "drag")
        {
            // The padding dots parse as 0, so a missing HOLD means no hold: "drag Pager 500 0 400
            // 0" gives f = 500, 0, 400, 0, 0, 0. With fewer than four coordinates f is too short,
            // and the index error prints.
            var f = a.Skip(2).Select(s => float.TryParse(s, out var x) ? x : 0).ToArray();
            Console.WriteLine(Engine.Drag(o, new(f[0], f[1]), new(f[2], f[3]), f[4]) ? "dragged" : "not reachable");
        }
        else if (a[0] == "call") Console.WriteLine(Call(o, a[2], a.Skip(3).SkipLast(2).ToArray()));
        else Console.WriteLine("commands: wait S, click NAME, drag NAME X1 Y1 X2 Y2 [HOLD], call NAME METHOD [ARGS], show");
    }
    catch (Exception e)
    {
        // Reflection wraps a called method's exception in TargetInvocationException, so the inner
        // message is shown when there is one.
        Console.WriteLine("error: " + (e.InnerException ?? e).Message);
    }
}

// What another script would call: a public method of one of the object's components.
string Call(GameObject o, string method, string[] args)
{
    // The first public method found, going through the components in order, must have the name and
    // at least as many parameters as words given. Each word is converted to its parameter's type,
    // so "3" becomes the int 3, and later parameters take their declared default; only that one
    // method is called.
    foreach (var c in o.GetComponents<Component>())
        foreach (var m in c.GetType().GetMethods().Where(m => m.Name == method && m.GetParameters().Length >= args.Length))
        {
            var p = m.GetParameters();
            m.Invoke(c, p.Select((x, i) => i < args.Length ? Convert.ChangeType(args[i], x.ParameterType) : x.DefaultValue).ToArray());
            return "called";
        }
    return "no such method";
}

// Active objects, leaving out a zero position, a scale of 1 and white.
void Show(Transform parent, string indent)
{
    foreach (var o in Engine.Objects.Where(o => o.transform.parent == parent && o.activeInHierarchy))
    {
        var s = $"{indent}{o.name} at {o.transform.position} scale {o.transform.localScale}" + (o.GetComponent<Graphic>() is Graphic g ? " colour " + g.color : "");
        s = s.Replace(" at (0, 0, 0)", "").Replace(" scale (1, 1, 1)", "").Replace(" colour RGBA(1, 1, 1, 1)", "");
        if (o.GetComponent<Text>() != null) s += $" \"{o.GetComponent<Text>().text.Replace("\n", "\\n")}\"";
        if (o.GetComponent<CanvasGroup>() != null) s += " alpha " + o.GetComponent<CanvasGroup>().alpha.ToString("0.##");
        if (o.GetComponent<Image>()?.sprite != null) s += " sprite " + o.GetComponent<Image>().sprite.name;
        Console.WriteLine(s);
        Show(o.transform, indent + "  ");
    }
}
