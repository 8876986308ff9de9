// Stand-in for the Unity engine: objects, their components and the behaviours that the player runs.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            // Only a null reference gives false; Unity's operator also gives false for an object
            // that has been destroyed.
            return obj is not null;
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public Transform transform { get; } = new Transform();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
                PlayerLoop.Add(behaviour);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public bool TryGetComponent<T>(out T component) where T : Component
        {
            component = GetComponent<T>();
            return component is not null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        /// <summary>
        /// Setting name on a component stores it apart and leaves the object's name, which Unity
        /// would change.
        /// </summary>
        public override string name => gameObject.name;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.AddRepeating(this, methodName, time, repeatRate);
        }
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public class CharacterController : Component
    {
        // Nothing to collide with: the whole motion is made.
        public void Move(Vector3 motion)
        {
            transform.position += motion;
        }
    }
}
