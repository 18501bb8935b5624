// Stand-in for the game engine: only the objects, components and log that the plugin and the
// other stand-ins use. Not the engine itself.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject( string name )
        {
            this.name = name;
        }

        /// <summary>
        /// Creates the component on this object and runs its Awake, private or public, as the
        /// engine does.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add( component );
            typeof( T ).GetMethod( "Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic )?.Invoke( component, null );
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach ( Component component in components ) {
                if ( component is T found ) {
                    return found;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public static class Debug
    {
        public static void Log( object message )
        {
            Console.WriteLine( message );
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
