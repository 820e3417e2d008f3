using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

// Typed commands, and the screen as text.
public static class Commands
{
    static readonly string[] animations = { "move", "idle", "playerDetected", "charge", "lookForPlayer", "attackPlayer", "attack", "rangeAttack",
        "attack1", "attack2", "isStun", "isDodging", "isDead", "dead" };

    // "D 30", "D+Space 5", "wait N", "send OBJECT METHOD [ARG]".
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        if (words[0] == "send")
        {
            Send(Scenes.Objects[words[1]], words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
            Host.RunFrame();
            return;
        }
        int frames = words.Length > 1 ? int.Parse(words[1]) : 1;
        if (words[0] == "wait")
        {
            Host.RunFrames(frames);
            return;
        }
        KeyCode[] keys = words[0].Split('+').Select(k => Enum.Parse<KeyCode>(k, true)).ToArray();
        foreach (KeyCode key in keys) Host.Press(key);
        Host.RunFrames(frames);
        foreach (KeyCode key in keys) Host.Release(key);
    }

    // A button click as the editor wires it: METHOD on each component of the object that has it.
    static void Send(GameObject target, string method, string arg)
    {
        MethodInfo getComponent = typeof(GameObject).GetMethod("GetComponent", Type.EmptyTypes);
        var called = new HashSet<object>();
        foreach (Type type in typeof(Entity).Assembly.GetTypes())
        {
            if (type.IsAbstract || type.ContainsGenericParameters || !typeof(Component).IsAssignableFrom(type)) continue;
            MethodInfo m = type.GetMethods().FirstOrDefault(x => x.Name == method && !x.IsStatic && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null || !(getComponent.MakeGenericMethod(type).Invoke(target, null) is UnityEngine.Object c) || !c || !called.Add(c)) continue;
            m.Invoke(c, arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
        }
        if (called.Count == 0) throw new MissingMethodException(target.name, method);
    }

    public static string Render()
    {
        var sb = new StringBuilder();
        sb.Append($"[{SceneManager.GetActiveScene().name}] t={Time.time:0.00}\n");
        Dictionary<string, GameObject> objects = Scenes.Objects;
        var texts = new List<string>();
        var windows = new List<string>();
        foreach (GameObject root in Scenes.Roots) Walk(root.transform, "", texts, windows);
        sb.Append("  texts: ").Append(string.Join(" | ", texts)).Append('\n');
        sb.Append("  windows: ").Append(windows.Count > 0 ? string.Join(", ", windows) : "none").Append('\n');
        if (objects.TryGetValue("Player", out GameObject player))
        {
            if (player) sb.Append($"  player: {Vec(player.transform.position)} velocity {Vec(player.GetComponent<Rigidbody2D>().velocity)}\n");
            else sb.Append("  player: gone\n");
        }
        foreach (string name in Scenes.Enemies)
        {
            if (!objects.TryGetValue(name, out GameObject e)) continue;
            if (!e || !e.activeInHierarchy)
            {
                sb.Append($"  {name}: dead\n");
                continue;
            }
            Transform alive = e.transform.Find("Alive");
            Animator animator = alive.GetComponent<Animator>();
            string playing = string.Join(",", animations.Where(a => animator.GetBool(a)));
            sb.Append($"  {name}: {Vec(alive.position)} health {e.GetComponent<Entity>().CurrentHealth} [{playing}]\n");
        }
        if (objects.TryGetValue("Key", out GameObject key) && key) sb.Append($"  key: {Vec(key.transform.position)}\n");
        if (objects.ContainsKey("Background1"))
            sb.Append("  backgrounds: ").Append(string.Join(", ", new[] { "Background1", "Background2" }.Select(b => b + " " + objects[b].transform.position.x.ToString("0.00", CultureInfo.InvariantCulture)))).Append('\n');
        if (objects.TryGetValue("Box", out GameObject box) && box) sb.Append($"  box: {Vec(box.transform.position)}\n");
        Projectile arrow = UnityEngine.Object.FindObjectOfType<Projectile>();
        if (arrow) sb.Append($"  arrow: {Vec(arrow.transform.position)}\n");
        if (objects.TryGetValue("Inventory", out GameObject inventory) && inventory)
        {
            InventoryItems[] items = inventory.GetComponent<Inventor>().InventoryItems ?? new InventoryItems[0];
            var filled = items.Select((item, i) => item == null ? null : $"{i}:{item.name} x{item.quantity}").Where(x => x != null).ToList();
            sb.Append("  inventory: ").Append(filled.Count > 0 ? string.Join(", ", filled) : "empty").Append('\n');
        }
        return sb.ToString().TrimEnd();
    }

    static void Walk(Transform t, string path, List<string> texts, List<string> windows)
    {
        GameObject go = t.gameObject;
        if (!go || !go.activeInHierarchy) return;
        if (Scenes.Windows.Contains(go.name)) windows.Add(go.name);
        TextMeshProUGUI text = go.GetComponent<TextMeshProUGUI>();
        if (text && text.enabled && text.text != "") texts.Add(path + go.name + ": " + text.text);
        path = t.parent ? path + go.name + "/" : "";
        for (int i = 0; i < t.childCount; i++) Walk(t.GetChild(i), path, texts, windows);
    }

    static string Vec(Vector2 v) => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", v.x, v.y);
}
