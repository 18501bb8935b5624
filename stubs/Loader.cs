// Stand-in for the plugin loader's API: the attributes the plugin carries and the base class
// with its logger. Not the loader itself.
using System;
using System.Reflection;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage( AttributeTargets.Class )]
    public class BepInPlugin : Attribute
    {
        public string Name { get; }

        /// <summary>
        /// Guid and version are dropped here, so only Name is kept; the loader's own BepInPlugin
        /// keeps all three, as GUID, Name and Version.
        /// </summary>
        public BepInPlugin( string guid, string name, string version )
        {
            Name = name;
        }
    }

    [AttributeUsage( AttributeTargets.Class, AllowMultiple = true )]
    public class BepInDependency : Attribute
    {
        public BepInDependency( string guid )
        {
        }
    }

    [AttributeUsage( AttributeTargets.Class, AllowMultiple = true )]
    public class BepInProcess : Attribute
    {
        public BepInProcess( string exe )
        {
        }
    }

    public class ManualLogSource
    {
        private readonly string sourceName;

        public ManualLogSource( string sourceName )
        {
            this.sourceName = sourceName;
        }

        public void LogInfo( object data )
        {
            Console.WriteLine( $"[Info   :{sourceName}] {data}" );
        }
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
        protected ManualLogSource Logger { get; }

        public BaseUnityPlugin()
        {
            Logger = new ManualLogSource( GetType().GetCustomAttribute<BepInPlugin>().Name );
        }
    }
}
