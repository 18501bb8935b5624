/*
 * Replaces the recipe's imbue tooltip with Russian text built from the recipe's shard cost, eitr
 * bonus, optional regen and armor modifiers and crafting time.
 */
using HarmonyLib;
using skyheim;

namespace SkyheimRus.Patches
{
    [HarmonyPatch( typeof( SkyheimArmorRecipe ) )]
    class SkyheimArmorRecipe_Patches
    {
        [HarmonyPostfix]
        [HarmonyPatch( "GetImbueTooltip" )]
        static void PostfixGetImbueTooltip( SkyheimArmorRecipe __instance,
                                            ref string __result )
        {
            string text = $"Нужно осколков Эйтра: <color=orange>{__instance.EitrShardsRequired}</color>\n" +
                          $"Максимум Эйтра: <color=orange>+{__instance.EitrModifier}</color>";
            if ( __instance.EitrRegenModifier != 0f ) {
                // The modifier is a fraction shown as a percentage, e.g. 0.25 gives "+25%". A
                // modifier of zero omits the line.
                text += $"\nМодификатор регенерации Эйтра: <color=orange>+{__instance.EitrRegenModifier * 100}%</color>";
            }
            if ( __instance.ArmorModifier != 0f ) {
                // The armor line shows a minus sign, since the modifier is shown as armor taken
                // away.
                text += $"\nМодификатор брони: <color=orange>-{__instance.ArmorModifier * 100}%</color>";
            }
            string time = StatusEffect.GetTimeString(__instance.CraftingTime, true, true);
            __result = text + "\nВремя создания: <color=orange>" + time + "</color>";
        }
    }
}
