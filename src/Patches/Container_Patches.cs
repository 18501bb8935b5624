/*
 * Before a container builds its hover text, renames any container whose name has both "Runic" and
 * "Chest" to a Russian label, logging the old name.
 */
using HarmonyLib;
using UnityEngine;

namespace SkyheimRus.Patches
{
    [HarmonyPatch( typeof( Container ) )]
    class Container_Patches
    {
        [HarmonyPrefix]
        [HarmonyPatch( "GetHoverText" )]
        static bool PrefixGetHoverText( Container __instance, ref string ___m_name )
        {
            if ( ___m_name.Contains( "Runic" ) && ___m_name.Contains( "Chest" ) ) {
                Debug.Log($"HoverText: {___m_name}");
                ___m_name = "Рунический Сундук";
            }
            // Returning true lets the original GetHoverText run, so it reads the replaced name.
            return true;
        }
    }
}
