/*
 * After a crafting station builds its hover text, replaces that text outright for any station
 * whose name contains both "Rune" and "Altar".
 */
using HarmonyLib;
using UnityEngine;

namespace SkyheimRus.Patches
{
    [HarmonyPatch( typeof( CraftingStation ) )]
    class CraftingStation_Patches
    {
        [HarmonyPostfix]
        [HarmonyPatch( "GetHoverText" )]
        public static void PostfixGetHoverText( CraftingStation __instance,
                                                ref string ___m_name,
                                                ref string __result )
        {
            if ( ___m_name.Contains( "Rune" ) && ___m_name.Contains( "Altar" ) ) {
                string new_name = "Рунный Алтарь";
                // The whole result is rebuilt, so anything else the original text held is dropped;
                // Localize resolves the $-tokens for the key and use prompt.
                __result = Localization.instance.Localize( $"{new_name}\n[<color=yellow><b>$KEY_Use</b></color>] $piece_use " );
            }
        }
    }
}
