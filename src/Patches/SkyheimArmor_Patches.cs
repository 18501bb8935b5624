/*
 * Patches the skyheim armor's own tooltip postfix method. Through __args it reads that method's
 * item data and tooltip string. When the item carries the "sh_mod_eitr" value, the Russian
 * infusion block is appended into the tooltip argument.
 */
using HarmonyLib;
using UnityEngine;

namespace SkyheimRus.Patches
{
    [HarmonyPatch( typeof( skyheim.SkyheimArmor ) )]
    class SkyheimArmor_Patches
    {
        [HarmonyPostfix]
        [HarmonyPatch( "ItemDrop_GetTooltip_Postfix" )]
        public static void PostfixItemDropGetTooltipPostfix( skyheim.SkyheimArmor __instance,
                                                             object[] __args )
        {
            string tooltip = (string)__args[1];
            ItemDrop.ItemData data = (ItemDrop.ItemData)__args[0];
            // No "sh_mod_eitr" entry means the item is not infused, and the tooltip argument is
            // left alone.
            string eitr = CommonUtils.Get<string>(data.m_customData, "sh_mod_eitr", null);
            if ( eitr != null ) {
                string infusion = "\n\nПропитано Эйтром\nМаксимум Эйтра: <color=orange>+" + eitr + "</color>";
                float eitrRegenModifier = CommonUtils.Get<float>(data.m_customData, "sh_mod_eitr_regen", 0.0f);
                if ( eitrRegenModifier > 0.0 ) {
                    // The (int) cast truncates, e.g. 0.155 gives 15, not 16.
                    infusion += string.Format("\nРегенерация Эйтра: <color=orange>+{0}%</color>", ( int )(eitrRegenModifier * 100.0));
                }
                float armorModifier = CommonUtils.Get<float>(data.m_customData, "sh_mod_armor", 0.0f);
                if ( armorModifier > 0.0 ) {
                    infusion += string.Format("\nБроня: <color=orange>-{0}%</color>", ( int )(armorModifier * 100.0));
                }
                __args[1] = tooltip + infusion;
            }
        }
    }
}
