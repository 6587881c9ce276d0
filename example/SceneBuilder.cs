using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does what loading a scene does: builds the objects, sets their serialized fields, then makes the
/// scene's active objects active together, so that Awake sees every field set.
/// </summary>
public class SceneBuilder
{
    readonly List<GameObject> activeAtLoad = new List<GameObject>();

    /// <summary>An object under parent at x; a width gives it a Renderer of that width.</summary>
    public GameObject Object(string name, GameObject parent = null, float x = 0, float width = 0, bool active = true)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(false);
        if (parent)
            gameObject.transform.parent = parent.transform;
        gameObject.transform.localPosition = new Vector3(x, 0);
        if (width > 0)
            gameObject.AddComponent<Renderer>().bounds = new Bounds { size = new Vector3(width, 20) };
        if (active)
            activeAtLoad.Add(gameObject);
        return gameObject;
    }

    /// <summary>Adds a component with its serialized fields given as name, value pairs.</summary>
    public T Add<T>(GameObject gameObject, params object[] fields) where T : Component, new()
    {
        var component = gameObject.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
            Engine.SetField(component, (string)fields[i], fields[i + 1]);
        return component;
    }

    public tk2dSlicedSprite Sprite(GameObject parent, string name, float width, float border = 0)
    {
        var sprite = Add<tk2dSlicedSprite>(Object(name, parent));
        sprite.dimensions = new Vector2(width, 20);
        sprite.borderLeft = sprite.borderRight = border;
        return sprite;
    }

    public tk2dTextMesh Label(GameObject parent, string name, bool active = true)
    {
        return Add<tk2dTextMesh>(Object(name, parent, active: active));
    }

    public void Load()
    {
        Engine.Load(activeAtLoad);
    }
}
