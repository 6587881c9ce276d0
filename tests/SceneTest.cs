using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds its own scene, in the other game unless it says so, and unloads it.</summary>
public abstract class SceneTest : IDisposable
{
    protected readonly SceneBuilder scene = new SceneBuilder();

    protected SceneTest()
    {
        GameData.CurrentGame = Game.Other;
    }

    public virtual void Dispose()
    {
        Engine.Unload();
    }

    protected static T Part<T>(Component owner, string name) where T : Component
    {
        return owner.transform.Find(name).GetComponent<T>();
    }
}
