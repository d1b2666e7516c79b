using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh load of the example's scene with PlayerPrefs wiped, and ends with a quit.</summary>
public abstract class GameTest : System.IDisposable
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        System.Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        System.Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Scene.Load();
    }

    public void Dispose() => Host.Run("quit");

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Host.Run(command);
    }

    protected static void Click(string name, int times = 1)
    {
        for (int i = 0; i < times; i++) Host.Run("click " + name);
    }

    /// <summary>What was printed (sounds, ads) since the last call.</summary>
    protected string Heard()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected static void Restart()
    {
        Host.Run("quit");
        Scene.Load();
    }

    /// <summary>Gives the item and selects it.</summary>
    protected static void Hold(int id)
    {
        Knapsack.Instance.GetItemByID(id);
        Click("Equip");
    }

    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
    protected static float Alpha(string name) => GameObject.Find(name).GetComponent<CanvasGroup>().alpha;
    protected static string Items => PlayerPrefs.GetString("Itemlist");
    protected static string CurrentItem => GameObject.Find("ItemBg/ItemUI(Clone)").GetComponent<Image>().sprite.name;
    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
