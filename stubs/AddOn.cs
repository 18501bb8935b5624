// Stand-in for the add-on that the plugin translates: a small working replacement, written from
// the plugin's calls, that builds the add-on's English texts. Not the add-on itself.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class CommonUtils
{
    /// <summary>
    /// The stored value converted to T in the invariant culture, or fallback when the key is
    /// missing.
    /// </summary>
    public static T Get<T>( IDictionary data, string key, T fallback )
    {
        if ( !data.Contains( key ) ) {
            return fallback;
        }
        return (T)Convert.ChangeType( data[key], typeof( T ), CultureInfo.InvariantCulture );
    }
}

namespace skyheim
{
    public class SkyheimArmorRecipe
    {
        public int EitrShardsRequired;
        public float EitrModifier;
        public float EitrRegenModifier;
        public float ArmorModifier;
        public float CraftingTime;

        public string GetImbueTooltip()
        {
            string text = $"Eitr shards required: <color=orange>{EitrShardsRequired}</color>\n" +
                          $"Max Eitr: <color=orange>+{EitrModifier}</color>";
            if ( EitrRegenModifier != 0f ) {
                text += $"\nEitr regen modifier: <color=orange>+{EitrRegenModifier * 100}%</color>";
            }
            if ( ArmorModifier != 0f ) {
                text += $"\nArmor modifier: <color=orange>-{ArmorModifier * 100}%</color>";
            }
            return text + $"\nCrafting time: <color=orange>{StatusEffect.GetTimeString( CraftingTime, true, true )}</color>";
        }
    }

    public class SkyheimAltarPanel : MonoBehaviour
    {
        private Text _timeText;

        private void Awake()
        {
            _timeText = gameObject.AddComponent<Text>();
        }

        public void UpdateGui( bool chestOpen, SkyheimArmorRecipe recipe, int shards )
        {
            if ( chestOpen ) {
                _timeText.text = "Close the chest to start";
            } else if ( recipe == null ) {
                _timeText.text = "Place suitable armor to infuse";
            } else if ( shards < recipe.EitrShardsRequired ) {
                _timeText.text = "Needs more Eitr shards";
            } else {
                SetTimeRemaining( recipe.CraftingTime );
            }
        }

        public void SetTimeRemaining( float seconds )
        {
            _timeText.text = $"Time remaining: {TimeSpan.FromSeconds( seconds ):mm\\:ss}";
        }
    }

    public class SkyheimArmor
    {
        /// <summary>
        /// The add-on's addition to an item's tooltip: the infusion lines of an infused item.
        /// </summary>
        public static void ItemDrop_GetTooltip_Postfix( ItemDrop.ItemData item, ref string __result )
        {
            string eitr = CommonUtils.Get<string>( item.m_customData, "sh_mod_eitr", null );
            if ( eitr == null ) {
                return;
            }
            __result += $"\n\nInfused with Eitr\nMax Eitr: <color=orange>+{eitr}</color>";
            float regen = CommonUtils.Get( item.m_customData, "sh_mod_eitr_regen", 0f );
            if ( regen > 0f ) {
                __result += $"\nEitr regen: <color=orange>+{(int)( regen * 100 )}%</color>";
            }
            float armor = CommonUtils.Get( item.m_customData, "sh_mod_armor", 0f );
            if ( armor > 0f ) {
                __result += $"\nArmor: <color=orange>-{(int)( armor * 100 )}%</color>";
            }
        }
    }
}
