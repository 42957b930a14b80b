using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class NavigationTests : System.IDisposable
{
    readonly GameObject top, middle, bottom, navigator;
    readonly EventSystem system;

    /// <summary>
    /// The selectables are stacked by height: top at 100, middle at 50, bottom at 0. Tab moves
    /// downward through them.
    /// </summary>
    public NavigationTests()
    {
        system = new GameObject("EventSystem").AddComponent<EventSystem>();
        top = Field("Name", 100f).gameObject;
        middle = new GameObject("Remember");
        middle.transform.position = new Vector3(0f, 50f, 0f);
        middle.AddComponent<Selectable>();
        bottom = Field("Password", 0f).gameObject;
        system.firstSelectedGameObject = top;
        navigator = new GameObject("Navigator");
        navigator.AddComponent<InputNavigator>();
        // Start and Update are sent by hand because nothing here runs the engine's frame loop.
        navigator.SendMessage("Start");
    }

    public void Dispose()
    {
        // The fields are destroyed so that the next test's navigator does not reach them.
        Object.DestroyImmediate(top);
        Object.DestroyImmediate(middle);
        Object.DestroyImmediate(bottom);
    }

    static InputField Field(string name, float y)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(0f, y, 0f);
        return go.AddComponent<InputField>();
    }

    void Frame(params KeyCode[] keys)
    {
        Input.StartFrame(keys);
        navigator.SendMessage("Update");
    }

    [Fact]
    public void TabSelectsTheFieldBelowAndOpensAnInputField()
    {
        system.SetSelectedGameObject(top, null);

        Frame(KeyCode.Tab);
        Assert.Same(middle, system.currentSelectedGameObject);

        Frame(KeyCode.Tab);
        Assert.Same(bottom, system.currentSelectedGameObject);
        Assert.True(bottom.GetComponent<InputField>().isFocused);

        // Space, then an empty frame, must leave the selection where it is.
        Frame(KeyCode.Space);
        Frame();
        Assert.Same(bottom, system.currentSelectedGameObject);
    }

    [Fact]
    public void TabWrapsToTheFirstSelectedAndSelectsItWhenNothingIsSelected()
    {
        // With nothing selected, Tab picks firstSelectedGameObject. From the bottom field it wraps
        // back to that same object.
        Frame(KeyCode.Tab);
        Assert.Same(top, system.currentSelectedGameObject);

        system.SetSelectedGameObject(bottom, null);
        Frame(KeyCode.Tab);
        Assert.Same(top, system.currentSelectedGameObject);
    }
}
