// Stand-in for the game: the classes whose methods the plugin patches, with just enough of
// their behaviour to show the texts the plugin translates. Not the game itself.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class Localization
{
    public static Localization instance = new Localization();

    private readonly Dictionary<string, string> words = new Dictionary<string, string>
    {
        { "KEY_Use", "E" },
        { "piece_use", "Use" },
        { "piece_container_open", "Open" },
    };

    /// <summary>
    /// Replaces each $token it knows; unknown tokens stay as they are.
    /// </summary>
    public string Localize( string text )
    {
        return Regex.Replace( text, @"\$(\w+)", match => words.TryGetValue( match.Groups[1].Value, out string word ) ? word : match.Value );
    }
}

public class Container : MonoBehaviour
{
    public string m_name;

    public string GetHoverText()
    {
        return Localization.instance.Localize( $"{m_name}\n[<color=yellow><b>$KEY_Use</b></color>] $piece_container_open" );
    }
}

public class CraftingStation : MonoBehaviour
{
    public string m_name;

    public string GetHoverText()
    {
        return Localization.instance.Localize( $"{m_name}\n[<color=yellow><b>$KEY_Use</b></color>] $piece_use" );
    }
}

public class Piece : MonoBehaviour
{
    public string m_name;
}

public class PieceTable : MonoBehaviour
{
    public List<GameObject> m_pieces = new List<GameObject>();
    public int m_selectedPiece;

    public Piece GetSelectedPiece()
    {
        return m_pieces[m_selectedPiece].GetComponent<Piece>();
    }
}

public class ItemDrop : MonoBehaviour
{
    public ItemData m_itemData = new ItemData();

    public class ItemData
    {
        public SharedData m_shared = new SharedData();
        public Dictionary<string, string> m_customData = new Dictionary<string, string>();

        public class SharedData
        {
            public string m_name = "";
            public string m_description = "";
        }
    }
}

public class ObjectDB : MonoBehaviour
{
    public List<GameObject> m_items = new List<GameObject>();
    private readonly Dictionary<string, GameObject> m_itemByName = new Dictionary<string, GameObject>();

    /// <summary>
    /// Called by the game once its item list is built: rebuilds the lookup of items by name.
    /// </summary>
    public void UpdateItemHashes()
    {
        m_itemByName.Clear();
        foreach ( GameObject item in m_items ) {
            m_itemByName[item.name] = item;
        }
    }
}

public class StatusEffect
{
    /// <summary>
    /// m:ss when alwaysShowMinutes or a minute or more, else whole seconds; suffix adds the unit.
    /// </summary>
    public static string GetTimeString( float seconds, bool suffix, bool alwaysShowMinutes )
    {
        int total = (int)seconds;
        if ( alwaysShowMinutes || total >= 60 ) {
            return $"{total / 60}:{total % 60:00}" + ( suffix ? "m" : "" );
        }
        return total + ( suffix ? "s" : "" );
    }
}
