/*
 * Builds a small Bench scene in code, holding a camera, a 2×2×2 box with a collider, and the
 * GameManager, InputManager and EventSystem. Drags fed over the box then check the InputManager's
 * start, moved and end events and its Slide classification. Swipe clears the shared event list
 * before each drag, so each assertion sees only one gesture.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class InputTests : World
{
    [Fact]
    public void DragFedAsTouchesRaisesTheEventsAndTellsTheDirectionApart()
    {
        Host.RegisterScene("Bench", () =>
        {
            var cam = Host.NewObject("Camera", null, false, "MainCamera");
            Host.SetLocalPose(cam, new Vector3(0, 0, -10), Vector3.zero);
            Host.AddComponent(cam, typeof(Camera));
            var box = Host.NewObject("Box");
            Host.SetLocalPose(box, Vector3.zero, Vector3.zero, new Vector3(2, 2, 2));
            Host.AddComponent(box, typeof(Collider));
            Host.AddComponent(Host.NewObject("GameManager"), typeof(GameManager));
            Host.AddComponent(Host.NewObject("InputManager"), typeof(InputManager));
            Host.AddComponent(Host.NewObject("EventSystem"), typeof(EventSystem));
        });
        Host.LoadFirstScene("Bench");
        Host.RunFrame();
        var events = new List<string>();
        // The start handler reads Hit when the touch begins, so "start on Box" shows that the
        // raycast struck the box.
        InputManager.Instance.onTouchStart += () => events.Add("start on " + InputManager.Instance.Hit.transform.gameObject.name);
        InputManager.Instance.onTouchMoved += () => events.Add("moved");
        InputManager.Instance.onTouchEnd += () => events.Add("end");

        SlideDirection Swipe(float dx, float dy)
        {
            events.Clear();
            Commands.Drag(Find("Box"), dx, dy);
            return InputManager.Instance.Slide;
        }

        // A 300 by 10 drag is mostly sideways, so it reads Horizontal, and 0 by -300 reads
        // Vertical. Equal parts of 200,200 give the up-right diagonal, and 200,-200 the down-right
        // one.
        Assert.Equal(SlideDirection.Horizontal, Swipe(300, 10));
        // Only the first, second and last events are compared, because one drag can raise several
        // moved events.
        Assert.Equal(new[] { "start on Box", "moved", "end" }, new[] { events[0], events[1], events[events.Count - 1] });
        Assert.Equal(SlideDirection.Vertical, Swipe(0, -300));
        Assert.Equal(SlideDirection.BotLeftToTopRight, Swipe(200, 200));
        Assert.Equal(SlideDirection.TopLeftToBotRight, Swipe(200, -200));
    }
}
