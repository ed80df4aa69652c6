using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with no PlayerPrefs and reads what the scene prints and draws.</summary>
public abstract class SceneTest
{
    protected readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "scene-test-prefs.txt");
        PlayerPrefs.DeleteAll();
        System.Console.SetOut(output);
    }

    protected static bool Drew(string line) { return Engine.drawn.Any(d => (d + " ").StartsWith(line + " ")); }
}
