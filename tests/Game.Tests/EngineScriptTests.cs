/*
 * Checks small engine-side scripts without booting the game: collecting components in a hierarchy,
 * scrolling a material's texture offset, pushing a sort order down to renderers, and the art
 * camera's orbit. Each test builds its own objects and advances time with Frames where the script
 * works per frame.
 */
using UnityEngine;
using Xunit;

public class EngineScriptTests : GameTest
{
    [Fact]
    public void GetAllComponentsTakesParentBeforeChildrenAndInactiveOnes()
    {
        GameObject root = new GameObject("root");
        root.AddComponent<BoxCollider>();
        GameObject a = new GameObject("a");
        a.transform.SetParent(root.transform);
        a.AddComponent<BoxCollider>();
        a.AddComponent<BoxCollider>();
        GameObject b = new GameObject("b");
        b.transform.SetParent(a.transform);
        b.AddComponent<BoxCollider>();
        b.SetActive(false);
        new GameObject("c").transform.SetParent(root.transform);

        // One entry per object, parent before children: a carries two colliders but appears once,
        // inactive b is kept and c, which has none, is left out.
        BoxCollider[] found = Helper.GetAllComponents<BoxCollider>(root.transform);

        Assert.Equal(new[] { "root", "a", "b" }, System.Array.ConvertAll(found, x => x.name));
    }

    [Fact]
    public void ScrollUvMovesOnlyItsOwnMaterialWhileSharesMovesTheSharedOne()
    {
        Material shared = new Material();
        GameObject own = new GameObject("own");
        own.AddComponent<Renderer>().sharedMaterial = shared;
        own.AddComponent<Scroll_UV>().scrollSpeed_X = 0.5f;
        GameObject other = new GameObject("other");
        other.AddComponent<Renderer>().sharedMaterial = shared;

        Frames(30, 0.1f);

        // 30 steps of 0.1 s times speed 0.5 give 1.5; Scroll_UV works on the renderer's own
        // material, so the shared one stays at 0.
        Assert.Equal(1.5f, own.GetComponent<Renderer>().material.mainTextureOffset.x, 3);
        Assert.Equal(0f, shared.mainTextureOffset.x);

        other.AddComponent<Scroll_UVShares>().scrollSpeed_Y = 2f;
        Frames(10, 0.1f);

        // 8 is speed 2 times the 4 s of all 40 steps, not just the 10 since the component was
        // added, so the offset follows total game time; the renderer keeps the very same shared
        // material.
        Assert.Equal(8f, shared.mainTextureOffset.y, 3);
        Assert.Same(shared, other.GetComponent<Renderer>().sharedMaterial);
    }

    [Fact]
    public void MeshSortOrderReachesEveryRendererFoundAtAwake()
    {
        GameObject root = new GameObject("root");
        GameObject child = new GameObject("child");
        child.transform.SetParent(root.transform);
        Renderer inactive = child.AddComponent<Renderer>();
        child.SetActive(false);
        // The manager collects its renderers when added, taking the one under the inactive child
        // but not the one added later, so only the first takes sort order 7.
        MeshSortOrderMng mng = root.AddComponent<MeshSortOrderMng>();
        GameObject late = new GameObject("late");
        late.transform.SetParent(root.transform);
        Renderer added = late.AddComponent<Renderer>();

        mng.Sortorder = 7;
        Frames();

        Assert.Equal(7, inactive.sortingOrder);
        Assert.Equal(0, added.sortingOrder);
    }

    [Fact]
    public void ArtCameraSitsBehindTheTargetWithPitchClamped()
    {
        GameObject target = new GameObject("target");
        target.transform.position = new Vector3(1, 2, 3);
        CamControllerForArt cam = new GameObject("camera").AddComponent<CamControllerForArt>();
        cam.target = target.transform;
        cam.x = 0;
        cam.y = 400;
        Frames();

        // A pitch of 400 becomes 40 and -370 becomes 16, the two ends of the range the camera
        // allows.
        Assert.Equal(40f, cam.y);
        // The camera sits 14 units back and 1 up from the target, turned by the clamped 40-degree
        // pitch.
        Vector3 expected = Quaternion.Euler(40, 0, 0) * new Vector3(0, 1, -14) + target.transform.position;
        Assert.True(Vector3.Distance(expected, cam.transform.position) < 0.001f);
        Assert.Same(cam, CamControllerForArt.Instance);

        cam.y = -370;
        Frames();
        Assert.Equal(16f, cam.y);
    }
}
