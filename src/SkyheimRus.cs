/*
 * BepInEx entry point that loads only in valheim.exe and after the "skyheim" plugin, then applies
 * every Harmony patch in this assembly on Awake.
 */
using skyheim;
using BepInEx;
using HarmonyLib;
using UnityEngine;

namespace SkyheimRus
{
    [BepInPlugin( modGUID, modName, modVersion )]
    [BepInDependency( "skyheim" )]
    [BepInProcess( "valheim.exe" )]
    public class SkyheimRus : BaseUnityPlugin
    {
        #region BepInEx
        private const string modGUID = "skyheim_rus";
        private const string modName = "SkyheimRus";
        private const string modVersion = "0.0.2";
        private readonly Harmony harmony = new Harmony( modGUID );

        /// <summary>
        /// Static flag that the PieceTable patch sets once the altar piece is renamed, which stops
        /// further scans.
        /// </summary>
        public static bool m_piece_changed = false;
        private void Awake()
        {
            Logger.LogInfo( "skyheimRus is started" );
            harmony.PatchAll();
        }
        #endregion BepInEx
    }
}
