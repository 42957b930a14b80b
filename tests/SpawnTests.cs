using HutongGames.PlayMaker.Actions;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class SpawnTests
{
    static GameObject At(string name, float x, float y, float z)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    [Fact]
    public void CreateObjectParentPutsACopyOnTheParentsOrigin()
    {
        GameObject prefab = At("Crate", 5f, 5f, 5f);
        prefab.transform.localScale = new Vector3(2f, 2f, 2f);
        GameObject parent = At("Shelf", 1f, 2f, 3f);
        CreateObjectParent action = new CreateObjectParent();
        action.gameObject.Value = prefab;
        action.parent.Value = parent;

        action.OnEnter();

        GameObject copy = action.storeObject.Value;
        Assert.True(action.Finished);
        Assert.NotSame(prefab, copy);
        Assert.Equal("Crate(Clone)", copy.name);
        Assert.Same(parent.transform, copy.transform.parent);
        Assert.Equal(new Vector3(1f, 2f, 3f), copy.transform.position);
        // The copy does not keep the prefab's scale of 2; unit scale is expected.
        Assert.Equal(new Vector3(1f, 1f, 1f), copy.transform.localScale);
        Assert.Equal(new Vector3(5f, 5f, 5f), prefab.transform.position);
    }

    [Fact]
    public void CreateObjectParentWithoutParentGoesToTheRootAndWithoutObjectStaysUnfinished()
    {
        CreateObjectParent action = new CreateObjectParent();
        action.gameObject.Value = At("Crate", 5f, 5f, 5f);
        action.OnEnter();
        Assert.Null(action.storeObject.Value.transform.parent);
        // With no parent the copy goes to the world origin, not the prefab's (5,5,5).
        Assert.Equal(Vector3.zero, action.storeObject.Value.transform.position);

        CreateObjectParent empty = new CreateObjectParent();
        empty.OnEnter();
        // Without an object the action neither finishes nor stores anything.
        Assert.False(empty.Finished);
        Assert.Null(empty.storeObject.Value);
    }

    [Fact]
    public void CreateObjectParentPoolReusesTheInstanceAClickDespawned()
    {
        // The pool object's name matches the poolName set below.
        new GameObject("Crates").AddComponent<SpawnPool>();
        GameObject prefab = At("Crate", 5f, 5f, 5f);
        prefab.AddComponent<DespawnOnClick>();
        GameObject parent = At("Shelf", 1f, 2f, 3f);
        CreateObjectParentPool action = new CreateObjectParentPool();
        action.gameObject.Value = prefab;
        action.poolName.Value = "Crates";
        action.parent.Value = parent;

        action.OnEnter();
        GameObject first = action.storeObject.Value;
        Assert.True(action.Finished);
        Assert.True(first.activeSelf);
        Assert.Same(parent.transform, first.transform.parent);
        Assert.Equal(new Vector3(1f, 2f, 3f), first.transform.position);

        // SendMessage calls OnMouseDown directly, so no real mouse input is needed.
        first.SendMessage("OnMouseDown");
        Assert.False(first.activeSelf);

        CreateObjectParentPool again = new CreateObjectParentPool();
        again.gameObject.Value = prefab;
        again.poolName.Value = "Crates";
        again.OnEnter();
        Assert.Same(first, again.storeObject.Value);
        Assert.True(first.activeSelf);
        // The reused instance was previously parented to Shelf; with no parent given it comes back
        // at the root.
        Assert.Null(first.transform.parent);
    }

    [Fact]
    public void CreateGilzSpawnsAtTheSpawnPointParentsAndSetsTheAnimator()
    {
        new GameObject("Casings").AddComponent<SpawnPool>();
        GameObject casing = new GameObject("Casing");
        casing.AddComponent<Animator>();
        GameObject gun = At("Gun", 1f, 1f, 0f);
        GameObject spawnPoint = At("Ejector", 3f, 0f, 0f);
        spawnPoint.transform.eulerAngles = new Vector3(0f, 90f, 0f);
        CreateGilz action = new CreateGilz();
        action.gameObject.Value = casing;
        action.poolName.Value = "Casings";
        action.spawnPoint.Value = spawnPoint;
        action.parent.Value = gun;
        action.parameter.Value = "Eject";
        action.Value.Value = 3;

        action.OnEnter();

        GameObject spawned = action.storeObject.Value;
        Assert.True(action.Finished);
        Assert.Same(gun.transform, spawned.transform.parent);
        // The casing ends up at the gun's position (1,1,0), not the ejector's (3,0,0), and with
        // zero local rotation despite the ejector's 90° yaw.
        Assert.Equal(new Vector3(1f, 1f, 0f), spawned.transform.position);
        Assert.Equal(Vector3.zero, spawned.transform.localRotation.eulerAngles);
        Assert.Equal(3, spawned.GetComponent<Animator>().GetInteger(Animator.StringToHash("Eject")));
        // Only the spawned copy's Animator gets the value; the prefab's stays 0.
        Assert.Equal(0, casing.GetComponent<Animator>().GetInteger(Animator.StringToHash("Eject")));

        CreateGilz empty = new CreateGilz();
        empty.OnEnter();
        // Unlike CreateObjectParent, CreateGilz finishes even with no object set.
        Assert.True(empty.Finished);
    }

    [Fact]
    public void DespawnOnClickDeactivatesTheClickedObject()
    {
        GameObject target = new GameObject("Target");
        target.AddComponent<DespawnOnClick>();

        target.SendMessage("OnMouseDown");

        Assert.False(target.activeSelf);
    }
}
