using System;
using System.IO;
using System.Linq;
using HarmonyLib;
using skyheim;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
    // The plugin is started once for the whole run, as the loader starts it: a second start
    // would apply every patch twice. The static constructor runs before the first test.
    private static readonly string startLog;

    static JobTests()
    {
        // The console is switched to a StringWriter so the start message can be checked later. The
        // finally block puts the console back even if the start throws; without it, all later
        // output would vanish into the writer.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut( log );
        try {
            new GameObject( "BepInEx_Manager" ).AddComponent<SkyheimRus.SkyheimRus>();
        } finally {
            Console.SetOut( console );
        }
        startLog = log.ToString();
    }

    /// <summary>
    /// Each call makes a new GameObject, so no two components in a test share an object or a name.
    /// </summary>
    private static T Add<T>( string name ) where T : Component, new()
    {
        return new GameObject( name ).AddComponent<T>();
    }

    [Fact]
    public void StartLogsAndPatchesEveryTarget()
    {
        Assert.Contains( "[Info   :SkyheimRus] skyheimRus is started", startLog );
        // Only methods whose patch owners include skyheim_rus are counted, so patches from other
        // owners don't change the list. The ordinal sort gives a fixed order for the exact
        // comparison.
        string[] patched = Harmony.GetAllPatchedMethods()
            .Where( method => Harmony.GetPatchInfo( method ).Owners.Contains( "skyheim_rus" ) )
            .Select( method => $"{method.DeclaringType.Name}.{method.Name}" )
            .OrderBy( name => name, StringComparer.Ordinal ).ToArray();
        Assert.Equal( new[] { "Container.GetHoverText", "CraftingStation.GetHoverText", "ObjectDB.UpdateItemHashes",
                              "PieceTable.GetSelectedPiece", "SkyheimAltarPanel.SetTimeRemaining", "SkyheimAltarPanel.UpdateGui",
                              "SkyheimArmor.ItemDrop_GetTooltip_Postfix", "SkyheimArmorRecipe.GetImbueTooltip" }, patched );
    }

    [Fact]
    public void RunicChestHoverTextIsRussian()
    {
        Container chest = Add<Container>( "chest" );
        chest.m_name = "Runic Chest";
        // Only the exact name is renamed. Runic Box shares the first word and Wooden Chest shares
        // the last, and both must stay as they are.
        Assert.StartsWith( "Рунический Сундук\n", chest.GetHoverText() );
        foreach ( string name in new[] { "Runic Box", "Wooden Chest" } ) {
            Container other = Add<Container>( "chest" );
            other.m_name = name;
            Assert.StartsWith( name + "\n", other.GetHoverText() );
        }
    }

    [Fact]
    public void RuneAltarStationHoverTextIsRussian()
    {
        CraftingStation altar = Add<CraftingStation>( "altar" );
        altar.m_name = "Rune Altar";
        // The expected altar text ends in "Use " with a trailing space, while the forge text has
        // none. Assert.Equal compares exactly, so that difference is part of what is checked.
        Assert.Equal( "Рунный Алтарь\n[<color=yellow><b>E</b></color>] Use ", altar.GetHoverText() );
        CraftingStation forge = Add<CraftingStation>( "forge" );
        forge.m_name = "Forge";
        Assert.Equal( "Forge\n[<color=yellow><b>E</b></color>] Use", forge.GetHoverText() );
    }

    [Fact]
    public void RuneItemsAreRenamedWhenHashesUpdate()
    {
        ObjectDB db = Add<ObjectDB>( "ObjectDB" );
        // These are two known runes, an unknown name with the rune_ prefix, and torch_light, which
        // ends like rune_light. The last two must keep both name and description, so neither
        // prefix nor suffix matching may rename.
        string[] names = { "rune_chain_lightning", "rune_light", "rune_unknown", "torch_light" };
        foreach ( string name in names ) {
            ItemDrop item = Add<ItemDrop>( name );
            item.m_itemData.m_shared.m_name = name;
            item.m_itemData.m_shared.m_description = "english";
            db.m_items.Add( item.gameObject );
        }
        // The renaming is checked after this call only. Names and descriptions are set before it,
        // and the names match the object names the lookup uses.
        db.UpdateItemHashes();
        ItemDrop.ItemData.SharedData[] shared = db.m_items.Select( go => go.GetComponent<ItemDrop>().m_itemData.m_shared ).ToArray();
        Assert.Equal( "Руна Цепной молнии", shared[0].m_name );
        Assert.Equal( "Разряд молнии поражает 5 целей. \nРастояние: 15", shared[0].m_description );
        Assert.Equal( "Руна Света", shared[1].m_name );
        Assert.Equal( "Призывает шар света который будет следовать за тобой в течении 5 минут.", shared[1].m_description );
        foreach ( int i in new[] { 2, 3 } ) {
            Assert.Equal( names[i], shared[i].m_name );
            Assert.Equal( "english", shared[i].m_description );
        }
    }

    [Fact]
    public void OnlyTheFirstAltarPieceIsRenamed()
    {
        PieceTable first = Add<PieceTable>( "Hammer" );
        Piece workbench = Add<Piece>( "piece_workbench" );
        workbench.m_name = "Workbench";
        Piece altar = Add<Piece>( "piece_rune_altar" );
        altar.m_name = "Rune Altar";
        first.m_pieces.Add( workbench.gameObject );
        first.m_pieces.Add( altar.gameObject );
        // The selection is index 0, the workbench, yet the altar at index 1 is renamed too. So the
        // renaming covers the table's pieces, not just the selected one.
        Assert.Same( workbench, first.GetSelectedPiece() );
        Assert.Equal( "Рунный Алтарь", altar.m_name );
        Assert.Equal( "Workbench", workbench.m_name );

        PieceTable second = Add<PieceTable>( "Hammer" );
        Piece secondAltar = Add<Piece>( "piece_rune_altar" );
        secondAltar.m_name = "Rune Altar";
        second.m_pieces.Add( secondAltar.gameObject );
        // The second table's altar must stay English. So within one run the rename is expected for
        // the first table only, not for each table.
        Assert.Equal( "Rune Altar", second.GetSelectedPiece().m_name );
    }

    [Fact]
    public void AltarPanelStatusesAreRussian()
    {
        SkyheimAltarPanel panel = Add<SkyheimAltarPanel>( "panel" );
        Text status = panel.gameObject.GetComponent<Text>();
        // Three shards are required. The check uses "less than", so 2 shards gives the message and
        // 3 shards starts the timer, with 90 seconds shown as 01:30.
        SkyheimArmorRecipe recipe = new SkyheimArmorRecipe { EitrShardsRequired = 3, CraftingTime = 90 };
        panel.UpdateGui( true, recipe, 3 );
        Assert.Equal( "Закройте сундук, чтобы начать", status.text );
        panel.UpdateGui( false, null, 3 );
        Assert.Equal( "Положите подходящую броню для наполнения", status.text );
        panel.UpdateGui( false, recipe, 2 );
        Assert.Equal( "Нужно больше осколков Эйтра", status.text );
        panel.UpdateGui( false, recipe, 3 );
        Assert.Equal( "Оставшееся время: 01:30", status.text );
    }

    [Fact]
    public void ImbueTooltipIsRussian()
    {
        // Regen and armor are left at zero, so their lines are skipped. The 90 seconds go to
        // GetTimeString with minutes forced, giving 1:30m.
        SkyheimArmorRecipe recipe = new SkyheimArmorRecipe { EitrShardsRequired = 4, EitrModifier = 30, CraftingTime = 90 };
        Assert.Equal( "Нужно осколков Эйтра: <color=orange>4</color>\nМаксимум Эйтра: <color=orange>+30</color>\n" +
                      "Время создания: <color=orange>1:30m</color>", recipe.GetImbueTooltip() );
        // Both modifiers are non-zero now, so their lines are inserted before the crafting time:
        // 0.25 as +25% and 0.1 as -10%.
        recipe.EitrRegenModifier = 0.25f;
        recipe.ArmorModifier = 0.1f;
        Assert.Equal( "Нужно осколков Эйтра: <color=orange>4</color>\nМаксимум Эйтра: <color=orange>+30</color>\n" +
                      "Модификатор регенерации Эйтра: <color=orange>+25%</color>\nМодификатор брони: <color=orange>-10%</color>\n" +
                      "Время создания: <color=orange>1:30m</color>", recipe.GetImbueTooltip() );
    }

    [Fact]
    public void InfusedArmorTooltipIsRussian()
    {
        ItemDrop.ItemData infused = new ItemDrop.ItemData();
        infused.m_customData["sh_mod_eitr"] = "25";
        // There is no sh_mod_armor key, so no armor line is added. The 0.157 is cut to 15 percent.
        infused.m_customData["sh_mod_eitr_regen"] = "0.157";
        string tooltip = "Bronze plate";
        SkyheimArmor.ItemDrop_GetTooltip_Postfix( infused, ref tooltip );
        Assert.Equal( "Bronze plate\n\nПропитано Эйтром\nМаксимум Эйтра: <color=orange>+25</color>\n" +
                      "Регенерация Эйтра: <color=orange>+15%</color>", tooltip );
        string plain = "Leather tunic";
        // With no sh_mod_eitr key the postfix returns at once, so the tooltip stays exactly as it
        // was.
        SkyheimArmor.ItemDrop_GetTooltip_Postfix( new ItemDrop.ItemData(), ref plain );
        Assert.Equal( "Leather tunic", plain );
    }
}
