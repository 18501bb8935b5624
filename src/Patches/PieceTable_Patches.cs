using HarmonyLib;
using UnityEngine;

namespace SkyheimRus.Patches
{
    [HarmonyPatch( typeof( PieceTable ) )]
    class PieceTable_Patches
    {
        /// <summary>
        /// Scans on each call to GetSelectedPiece until the flag is set. Only the first matching
        /// piece found in any table is renamed, and then scanning stops for good.
        /// </summary>
        [HarmonyPrefix]
        [HarmonyPatch( "GetSelectedPiece" )]
        public static bool PrefixGetSelectedPiece( PieceTable __instance )
        {
            if ( !SkyheimRus.m_piece_changed ) {
                foreach ( GameObject go in __instance.m_pieces ) {
                    Piece piece = go.GetComponent<Piece>();
                    if ( piece != null && piece.name.Contains( "piece_rune_altar" )) {
                        Debug.Log( $"Piece: {piece.name}" );
                        piece.m_name = "Рунный Алтарь";
                        SkyheimRus.m_piece_changed = true;
                        break;
                    }
                }
            }
            return true;
        }
    }
}
