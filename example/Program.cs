// The start: does the host's part. It adds the plugin as the loader does, then has the game
// and the add-on show one text for each job and prints it.
using System;
using skyheim;
using UnityEngine;

// The plugin must be added first. The stub's AddComponent runs its Awake at once, so everything
// built below is created after the plugin has started.
new GameObject( "BepInEx_Manager" ).AddComponent<SkyheimRus.SkyheimRus>();

Container chest = new GameObject( "Runic_Chest" ).AddComponent<Container>();
chest.m_name = "Runic Chest";
// The stub's Localize turns $KEY_Use into E and $piece_container_open into Open, and leaves the
// name line as set above.
Console.WriteLine( chest.GetHoverText() );

CraftingStation station = new GameObject( "Rune_Altar" ).AddComponent<CraftingStation>();
station.m_name = "Rune Altar";
Console.WriteLine( station.GetHoverText() );

ObjectDB db = new GameObject( "ObjectDB" ).AddComponent<ObjectDB>();
foreach ( string name in new[] { "rune_blink", "rune_chain_lightning", "rune_light" } ) {
    GameObject item = new GameObject( name );
    item.AddComponent<ItemDrop>().m_itemData.m_shared.m_name = name;
    db.m_items.Add( item );
}
// The items must be in m_items before this call, because it rebuilds the name lookup from that
// list.
db.UpdateItemHashes();
foreach ( GameObject item in db.m_items ) {
    ItemDrop.ItemData.SharedData shared = item.GetComponent<ItemDrop>().m_itemData.m_shared;
    Console.WriteLine( $"{item.name}: {shared.m_name} - {shared.m_description}" );
}

PieceTable table = new GameObject( "Hammer" ).AddComponent<PieceTable>();
GameObject altar = new GameObject( "piece_rune_altar" );
altar.AddComponent<Piece>().m_name = "Rune Altar";
table.m_pieces.Add( altar );
Console.WriteLine( table.GetSelectedPiece().m_name );

SkyheimAltarPanel panel = new GameObject( "AltarPanel" ).AddComponent<SkyheimAltarPanel>();
// The Text component was put on the panel's object by the panel's Awake, which AddComponent ran.
UnityEngine.UI.Text status = panel.gameObject.GetComponent<UnityEngine.UI.Text>();
// With these values the English tooltip shows regen 0.25 as +25%, armor 0.1 as -10%, and 125
// seconds as 2:05m.
SkyheimArmorRecipe recipe = new SkyheimArmorRecipe { EitrShardsRequired = 5, EitrModifier = 25, EitrRegenModifier = 0.25f, ArmorModifier = 0.1f, CraftingTime = 125 };
// The four calls go through each branch in turn: chest open, no recipe, 1 shard below the 5
// required, and 5 shards, which reaches SetTimeRemaining(125), shown as 02:05.
panel.UpdateGui( true, recipe, 0 );
Console.WriteLine( status.text );
panel.UpdateGui( false, null, 0 );
Console.WriteLine( status.text );
panel.UpdateGui( false, recipe, 1 );
Console.WriteLine( status.text );
panel.UpdateGui( false, recipe, 5 );
Console.WriteLine( status.text );

Console.WriteLine( recipe.GetImbueTooltip() );

ItemDrop.ItemData armor = new ItemDrop.ItemData();
armor.m_customData["sh_mod_eitr"] = "25";
// The strings are parsed in the invariant culture, and the regen value is cut to a whole percent,
// so 0.157 gives 15.7, shown as +15%.
armor.m_customData["sh_mod_eitr_regen"] = "0.157";
armor.m_customData["sh_mod_armor"] = "0.1";
string tooltip = "Bronze plate cuirass";
SkyheimArmor.ItemDrop_GetTooltip_Postfix( armor, ref tooltip );
Console.WriteLine( tooltip );
