/*
 * Tests drive the quiz through the start's Scene as a player would: they feed typed commands and
 * read back texts, highlights and scene indices. The constructor runs before each test and resets
 * the static picked_grade, so picks from one test never carry into the next. The laws helper reads
 * the grade files on its own, so the tests can check what the game shows against each law's
 * correct formula.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

// One class, so that the tests of the static picked_grade never run in parallel.
public class Tests
{
    public Tests()
    {
        // There is one slot per grade from 7 to 11, at index grade minus 7, so grade 9 is index 2.
        UI.picked_grade = new List<int>() { 0, 0, 0, 0, 0 };
    }

    // The shipped grade file, read apart from the game, to know each law's answer.
    static List<Law> laws(int grade)
    {
        string file = File.ReadAllText(Application.streamingAssetsPath + "/" + grade + "-th grade.json");
        return JsonConvert.DeserializeObject<Dictionary<string, List<Law>>>(file)["laws"];
    }

    static Scene play(params string[] commands)
    {
        Scene scene = new Scene(0);
        // A run that asks for a scene change returns a new Scene, so the variable must be replaced
        // after each command.
        foreach (string command in commands)
            scene = scene.run(command);
        return scene;
    }

    [Fact]
    public void Picking_a_grade_twice_unpicks_it()
    {
        Scene scene = play("9");
        Assert.Equal(1, UI.picked_grade[2]);
        Assert.True(scene.highlighted(9));
        scene.run("9");
        Assert.Equal(0, UI.picked_grade[2]);
        Assert.False(scene.highlighted(9));
    }

    [Fact]
    public void StartGame_needs_a_picked_grade()
    {
        // With no grade picked, start asks for no scene and the menu stays.
        Assert.Equal(0, play("start").index);
        Assert.Equal(1, play("7", "start").index);
    }

    [Fact]
    public void LoadMainMenu_highlights_the_grades_still_picked()
    {
        Scene scene = play("8", "start", "menu");
        Assert.Equal(0, scene.index);
        Assert.True(scene.highlighted(8));
        Assert.False(scene.highlighted(7));
    }

    [Fact]
    public void ExitGame_asks_to_quit()
    {
        // quitting is static, so it is cleared first; this proves that exit is what set it.
        Application.quitting = false;
        play("exit");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void The_game_starts_on_a_law_of_the_picked_grades()
    {
        Scene scene = play("8", "10", "start");
        // Two picked grades give 20 tasks, while one grade gives 10.
        Assert.Equal("1/20", scene.text("task_counter"));
        Assert.False(((GameObject)scene.objects["endScrean"]).activeSelf);
        Law law = laws(8).Concat(laws(10)).Single(l => l.text == scene.text("law"));
        string[] shown = { scene.text("formul1"), scene.text("formul2"), scene.text("formul3") };
        // Both sides are sorted, so the check holds in any button order.
        Assert.Equal(law.formuls.OrderBy(f => f), shown.OrderBy(f => f));
    }

    // The mark's thresholds are 0.9, 0.7 and 0.5 of the ten questions.
    [Theory]
    [InlineData(9, 5)]
    [InlineData(8, 4)]
    [InlineData(7, 4)]
    [InlineData(6, 3)]
    [InlineData(5, 3)]
    [InlineData(4, 2)]
    public void Answers_are_counted_and_marked(int right, int mark)
    {
        Scene scene = play("11", "start");
        List<Law> file = laws(11);
        for (int task = 0; task < 10; task++)
        {
            Assert.Equal(task + 1 + "/10", scene.text("task_counter"));
            string answer = file.Single(l => l.text == scene.text("law")).correct_formul;
            // This takes the first button matching the answer for the first right tasks and a
            // non-matching one after. For example, right = 7 answers tasks 0–6 correctly and 7–9
            // wrongly.
            int button = Enumerable.Range(1, 3).First(i => (scene.text("formul" + i) == answer) == (task < right));
            scene.run(button.ToString());
        }
        Assert.True(((GameObject)scene.objects["endScrean"]).activeSelf);
        Assert.Equal("Ты справился с " + right + " из 10", scene.text("result"));
        Assert.Equal("Твоя оценка " + mark, scene.text("mark"));
        // Disabled buttons make further answer commands do nothing.
        Assert.False(scene.button("f1_b").interactable || scene.button("f2_b").interactable || scene.button("f3_b").interactable);
    }

    [Theory]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    [InlineData(10)]
    [InlineData(11)]
    public void Each_grade_file_holds_ten_laws_with_their_answer(int grade)
    {
        List<Law> file = laws(grade);
        // Ten is the least a single-grade game of ten tasks can use.
        Assert.True(file.Count >= 10);
        Assert.All(file, l => Assert.True(l.formuls.Count >= 3 && l.formuls.Contains(l.correct_formul)));
    }
}
