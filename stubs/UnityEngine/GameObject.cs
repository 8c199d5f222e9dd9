// Stand-in for Unity's GameObject: the engine is not rebuilt here.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class GameObject : Object
{
    public string name;
    public string tag = "Untagged";
    public Transform transform = new Transform();
    bool activeSelf = true;
    List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
    }

    /// <summary>
    /// A destroyed object no longer counts as active.
    /// </summary>
    public bool active => activeSelf && !destroyed;

    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// Calls the method on each script of this object, private ones included, as the engine calls
    /// Start, Update and the contact messages. A method with no parameter is called without value.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components.ToArray())
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method != null)
            {
                object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }
}
