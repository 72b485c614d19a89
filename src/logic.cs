/*
 * Runs the quiz. Law holds a statement, its correct formula and its candidate formulas, and rules
 * is a list of laws that can be shuffled in place and appended to. On Start, logic merges one JSON
 * file for each chosen grade, shuffles the result and sets ten tasks per chosen grade. game shows
 * the current law with its first three formulas in random order and enables the buttons.
 * answer_pick disables the buttons, scores the choice by comparing texts, and then either shows
 * the next task or the end screen with a mark.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; 
using System.IO;
using System.Linq;
using Newtonsoft.Json;

public class Law
{
    public string text;
    public string correct_formul;
    public List<string> formuls;
    public Law(string text, string correct_formul, List<string> s)
    {
        this.text = text;
        this.correct_formul = correct_formul;
        this.formuls = s;
    }
}

internal class rules
{
    public List<Law> laws = new List<Law>();

    public void create_law(string txt, string cor_f, List<string> s)
    {
        laws.Add(new Law(txt, cor_f, s));
    }

    public void shuffle()
    {
        for (int i = 0; i < laws.Count; i++)
        {
            Law temp = laws[i];
            // Random.Range with ints excludes the upper bound, so each slot swaps with itself or a
            // later slot.
            int randomIndex = Random.Range(i, laws.Count);
            laws[i] = laws[randomIndex];
            laws[randomIndex] = temp;
        }
    }

    public void join(rules n_rule)
    {
        for (int i = 0; i < n_rule.laws.Count; i++)
        {
            // Appends the same Law objects rather than copies.
            laws.Add(n_rule.laws[i]);
        }
    }
}

public class logic : MonoBehaviour
{
    List<string> laws = new List<string>();
    List<int> laws_id = new List<int>();
    List<int> formul_order = new List<int>();
    rules Myrule = new rules();
    rules r = new rules();


    Dictionary<int, List<List<int>>> tests = new Dictionary<int, List<List<int>>>();

    /// <summary>
    /// Refers to the same list object that the grade buttons in UI edit.
    /// </summary>
    List<int> picked = UI.picked_grade;
    List<string> formuls = new List<string>();

    int[] check_pair = { -1, -1 };
    int id = -1;

    Law cur_law;
    int task = 0;
    int task_size = 10;
    int correct = 0;

    public TextAsset textfile;
    [SerializeField] private Button law_b;
    [SerializeField] private Button f1_b;
    [SerializeField] private Button f2_b;
    [SerializeField] private Button f3_b;
    [SerializeField] private GameObject endScrean;
    [SerializeField] private Text result;
    [SerializeField] private Text task_counter;
    [SerializeField] private Text mark;
    [SerializeField] private Text law;
    [SerializeField] private Text formul1;
    [SerializeField] private Text formul2;
    [SerializeField] private Text formul3;

    void tests_init()
    {
        string file = textfile.text;
    }

    void rand_sort(List<int> l)
    {
        for (int i = 0; i < l.Count; i++)
        {
            int temp = l[i];
            int randomIndex = Random.Range(i, l.Count);
            l[i] = l[randomIndex];
            l[randomIndex] = temp;
        }
    }

    void l_gen(List<int> l, int len)
    {
        // Appends 0 to len minus 1 without clearing the list first, so game clears formul_order
        // before each call.
        for(int i=0; i<len; i++)
        {
            l.Add(i);
        }
    }

    void game()
    {
        // task indexes the merged list directly, so the merged list needs at least task_size laws.
        cur_law = Myrule.laws[task];

        formul_order.Clear();

        rand_gen(formul_order, 3);

        law.text = cur_law.text;
        // Only the first three formulas are ever shown, and a law with fewer than three formulas
        // would fail here.
        formul1.text = cur_law.formuls[formul_order[0]];
        formul2.text = cur_law.formuls[formul_order[1]];
        formul3.text = cur_law.formuls[formul_order[2]];
        gameset(true);
    }

    void rand_gen(List<int> l, int len)    { 

        l_gen(l, len);
        rand_sort(l);
    }

    void gameset(bool var)
    {
        law_b.interactable = var;
        f1_b.interactable = var;
        f2_b.interactable = var;
        f3_b.interactable = var;
    }

    void fill()
    {
        for (int i = 0; i < picked.Count; i++)
        {
            if (picked[i] == 1)
            {
                // For example, index 0 reads "7-th grade.json" from StreamingAssets.
                Myrule.join(JsonConvert.DeserializeObject<rules>(File.ReadAllText(Application.streamingAssetsPath + "/" + (i + 7) + "-th grade.json")));
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        endScrean.SetActive(false);
        fill();
        Myrule.shuffle();
        // For example, two chosen grades give 20 tasks.
        task_size = picked.Sum() * 10;
        task = 0;
        // task is zero-based, so the counter adds 1.
        task_counter.text = (task+ 1)+ "/" + task_size;
        game();
    }

    int get_mark(int cor)
    {
        // 1.0 forces floating-point division. For example, 15 correct out of 20 gives 0.75, which
        // is a 4.
        if (1.0*cor / task_size >= 0.9)
            return 5;
        if (1.0 * cor / task_size >= 0.7)
            return 4;
        if (1.0 * cor / task_size >= 0.5)
            return 3;
        return 2;
    }

    public void answer_pick(Text formul)
    {
        // Blocks further clicks until game enables the buttons again. After the last task they
        // stay disabled.
        gameset(false);
        // A choice counts as correct whenever its displayed text equals correct_formul.
        if (formul.text == cur_law.correct_formul)
        {
            correct++;
        }
        task++;
        if (task < task_size)
        {
            task_counter.text = (task + 1) + "/" + task_size;
            game();
        }
        else
        {
            result.text = "Ты справился с " + correct + " из " + task_size;
            mark.text = "Твоя оценка " + get_mark(correct);
            endScrean.SetActive(true);
        }
    }
}
