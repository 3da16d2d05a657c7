/*
 * Builds a camera, a target point and two TemplateTool objects in code, then drives them with
 * simulated presses and drags. The first test drags the first tool onto the target, checks that
 * the stationary and moveable children swap, that the collider resizes and that the tool glides
 * home after release. It then sends MoveBack and checks that the turn passes to the second tool.
 * The second test checks that a tool without the turn stays put when pressed.
 */
using UnityEngine;
using Xunit;

/// <summary>The tool chain (job 14): TemplateTool on a small setup built here, as no scene names it.</summary>
public class ToolTests
{
    /// <summary>A camera and two tools side by side 10 units before it, the first one's turn; a Target point above them.</summary>
    static TemplateTool[] TwoTools()
    {
        // Resetting first makes every call start from an empty scene.
        Game.Reset();
        var tools = new TemplateTool[2];
        Host.Build(() =>
        {
            Make.Camera();
            Make.Obj("Target", null, 3, 2, 10);
            for (int i = 0; i < 2; i++)
            {
                string name = "Tool" + (i + 1);
                // The tools sit at x -2 and 2, three units below the centre, while the target sits
                // at (3, 2).
                var go = Make.Obj(name, null, 4 * i - 2, -3, 10);
                go.AddComponent<BoxCollider2D>();
                var pulse = go.AddComponent<TweenScale>();
                pulse.style = UITweener.Style.PingPong;
                pulse.to = new Vector3(1.2f, 1.2f, 1.2f);
                // Only the first tool pulses, marking whose turn it is.
                pulse.enabled = i == 0;
                var t = go.AddComponent<TemplateTool>();
                t.stationaryGO = Make.Obj(name + "Stationary", go.transform);
                // The moveable child starts inactive and appears only while the tool is held.
                t.moveableGO = Make.Obj(name + "Moveable", go.transform, 0, 0, 0, false);
                // The collider takes this offset and size while the tool is held. On release it
                // returns to 1 by 1, as the asserts after the press and release show.
                t.moveableColliderOffset = new Vector2(0, 1);
                t.moveableColliderSize = new Vector2(2, 3);
                tools[i] = t;
            }
            tools[0].canMove = true;
            tools[0].nextTool = tools[1].gameObject;
            tools[1].isLastTool = true;
        });
        Host.Frame();
        return tools;
    }

    static bool Active(string name) { return Game.Find(name).activeInHierarchy; }

    [Fact]
    public void ToolDragsGlidesHomeAndHandsTheTurnOn()
    {
        var tools = TwoTools();
        Transform first = tools[0].transform;
        Vector3 home = first.localPosition;
        Player.Wait(0.3f);
        Player.Press("Tool1");
        Assert.True(Active("Tool1Moveable"));
        Assert.False(Active("Tool1Stationary"));
        // Pressing stops the pulse and leaves the scale at exactly one.
        Assert.Equal(Vector3.one, first.localScale);
        Assert.Equal(new Vector2(2, 3), tools[0]._boxCollider2D.size);
        Player.Drag("Target");
        Assert.True(Vector3.Distance(Game.Find("Target").transform.position, first.position) < 1e-3f);

        Player.Release();
        Assert.True(Active("Tool1Stationary"));
        Assert.Equal(new Vector2(1, 1), tools[0]._boxCollider2D.size);
        Player.Wait(1.1f);
        // Within 1.1 seconds of release, the tool is back at its starting local position.
        Assert.Equal(home, first.localPosition);

        // MoveBack disables this tool's collider, lets the next tool move and starts its pulse.
        tools[0].SendMessage("MoveBack");
        Player.Wait(0.2f);
        Assert.False(tools[0]._boxCollider2D.enabled);
        Assert.True(tools[1].canMove);
        Assert.True(tools[1]._tweenScale.enabled);
        Player.Press("Tool2");
        Player.Drag("Target");
        Assert.True(Vector3.Distance(Game.Find("Target").transform.position, tools[1].transform.position) < 1e-3f);
    }

    [Fact]
    public void ToolMovesOnlyInItsTurn()
    {
        var tools = TwoTools();
        Vector3 second = tools[1].transform.position;
        Player.Press("Tool2");
        Player.Drag("Target");
        Player.Release();
        Assert.False(Active("Tool2Moveable"));
        // The second tool ignores the drag before its turn, keeping its moveable child hidden.
        Assert.Equal(second, tools[1].transform.position);

        tools[0].SendMessage("MoveBack");
        Player.Wait(1.2f);
        Vector3 first = tools[0].transform.position;
        Player.Press("Tool1");
        Player.Drag("Target");
        Assert.False(Active("Tool1Moveable"));
        // After MoveBack, the first tool no longer follows a drag.
        Assert.Equal(first, tools[0].transform.position);
    }
}
