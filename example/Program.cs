// The start: plays the Unity engine's part for the quiz's two scenes. It builds a scene's objects,
// fills their serialized fields, calls Start, turns typed commands into button clicks and switches
// scenes when one is asked for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scene
{
    public readonly int index;
    public readonly UI ui = new UI();
    public readonly logic game;
    // What the inspector put into the components' serialized fields, by field name.
    public readonly Dictionary<string, object> objects = new Dictionary<string, object>();
    readonly Dictionary<string, Action> commands = new Dictionary<string, Action>();

    public Scene(int index)
    {
        this.index = index;
        commands["exit"] = ui.ExitGame;
        if (index == 0)
        {
            // Only the menu scene's UI has the grade buttons.
            fill(ui);
            ui.highlighted = new Color(1, 1, 0);
            ui.normal = new Color(1, 1, 1);
            Action[] grades = { ui.seven_grade, ui.eight_grade, ui.nine_grade, ui.ten_grade, ui.eleven_grade };
            for (int i = 0; i < grades.Length; i++)
            {
                button("b" + (i + 7)).image.color = ui.normal;
                click((i + 7).ToString(), "b" + (i + 7), grades[i]);
            }
            commands["start"] = ui.StartGame;
        }
        else
        {
            game = new logic();
            fill(game);
            for (int i = 1; i <= 3; i++)
            {
                Text formul = (Text)objects["formul" + i];
                click(i.ToString(), "f" + i + "_b", () => game.answer_pick(formul));
            }
            commands["menu"] = ui.LoadMainMenu;
            start(game);
        }
        start(ui);
    }

    public Button button(string name)
    {
        return (Button)objects[name];
    }

    public string text(string name)
    {
        return ((Text)objects[name]).text;
    }

    public bool highlighted(int grade)
    {
        return button("b" + grade).image.color.Equals(ui.highlighted);
    }

    // Runs a typed command and returns the scene that follows it.
    public Scene run(string command)
    {
        Action action;
        if (commands.TryGetValue(command, out action))
            action();
        int asked = SceneManager.asked;
        SceneManager.asked = -1;
        return asked < 0 ? this : new Scene(asked);
    }

    public string show()
    {
        if (index == 0)
            return "Grades:" + string.Concat(Enumerable.Range(7, 5).Select(g => " " + g + (highlighted(g) ? "[x]" : "[ ]"))) + "\n";
        string screen = text("task_counter") + " " + text("law") + "\n1) " + text("formul1") + "\n2) " + text("formul2") + "\n3) " + text("formul3") + "\n";
        if (((GameObject)objects["endScrean"]).activeSelf)
            screen += text("result") + "\n" + text("mark") + "\n";
        return screen;
    }

    // The inspector's part: each serialized field of an object type gets a new object.
    void fill(MonoBehaviour component)
    {
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (field.IsDefined(typeof(SerializeField)) && field.FieldType.IsClass)
            {
                objects[field.Name] = Activator.CreateInstance(field.FieldType);
                field.SetValue(component, objects[field.Name]);
            }
        }
    }

    // A click on a button that is not interactable does nothing.
    void click(string command, string name, Action on_click)
    {
        Button b = button(name);
        commands[command] = () => { if (b.interactable) on_click(); };
    }

    static void start(MonoBehaviour component)
    {
        component.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(component, null);
    }
}

public static class Program
{
    public static void Main()
    {
        Scene scene = new Scene(0);
        Console.Write(scene.show());
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            scene = scene.run(line.Trim());
            if (!Application.quitting)
                Console.Write(scene.show());
        }
    }
}
