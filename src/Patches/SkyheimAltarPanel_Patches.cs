/*
 * Translates the altar panel's status and countdown text into Russian after the panel's own code
 * has written the English text into the same Text field.
 */
using HarmonyLib;
using skyheim;
using UnityEngine;
using UnityEngine.UI;

namespace SkyheimRus.Patches
{
    [HarmonyPatch(typeof(SkyheimAltarPanel))]
    class SkyheimAltarPanel_Patches
    {
        [HarmonyPostfix]
        [HarmonyPatch("UpdateGui")]
        static void PostfixUpdateGui( SkyheimAltarPanel __instance,
                                   ref Text ____timeText )
        {
            // Checks run in order and only the first matching keyword rewrites the whole line.
            if ( ____timeText.text.Contains( "Close" ) ) {
                ____timeText.text = "Закройте сундук, чтобы начать";
            } else if ( ____timeText.text.Contains( "Needs" ) ) {
                ____timeText.text = "Нужно больше осколков Эйтра";
            } else if ( ____timeText.text.Contains( "Place" ) ) {
                ____timeText.text = "Положите подходящую броню для наполнения";
            }
        }

        [HarmonyPostfix]
        [HarmonyPatch( "SetTimeRemaining" )]
        private static void PostfixSetTimeRemaining( SkyheimAltarPanel __instance,
                                                     ref Text ____timeText )
        {
            string currentText = ____timeText.text;
            int index = currentText.IndexOf( ':' );
            string new_text = "Оставшееся время";
            // Keeps everything from the first colon on, e.g. "Label: 1m 30s" becomes "Оставшееся
            // время: 1m 30s".
            string rest_of_string = currentText.Substring( index );
            ____timeText.text = new_text + rest_of_string;
        }
    }
}
