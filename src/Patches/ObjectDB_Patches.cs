/*
 * After the game rebuilds its item hash table, walks every registered item prefab and acts on
 * those whose object name contains "rune_". For each of these, it overwrites the shared display
 * name and description with Russian text. The rune kind is picked by the first test in the if/else
 * chain whose substring the object name contains, so the order of the chain decides overlaps.
 * Matching uses the object name, not m_name, so each rerun sees the same names and assigns the
 * same text.
 */
using HarmonyLib;
using UnityEngine;

namespace SkyheimRus.Patches
{
    [HarmonyPatch( typeof( ObjectDB ) )]
    class ObjectDB_Patches
    {
        [HarmonyPostfix]
        [HarmonyPatch( "UpdateItemHashes" )]
        public static void PostfixUpdateItemHashes( ObjectDB __instance )
        {
            // Entries without an ItemDrop component are skipped by the null check below.
            foreach ( GameObject go in __instance.m_items ) {
                ItemDrop itemDrop = go.GetComponent<ItemDrop>();
                // Items whose name lacks "rune_", and rune items that match no branch below, keep
                // their original name and description.
                if ( itemDrop != null && itemDrop.name.Contains( "rune_" ) ) {
                    // Order matters: a name such as "rune_chain_lightning" also contains "light",
                    // so the chain_lightning test must stay above the light test or that rune
                    // would get the light rune's text.
                    if ( itemDrop.name.Contains( "barkskin" ) ) {
                        // Assigning here replaces whatever text the item had, including any
                        // localization token, and repeating it on a later rebuild leaves the
                        // result unchanged.
                        itemDrop.m_itemData.m_shared.m_name = "Руна Дубовой кожи";
                        itemDrop.m_itemData.m_shared.m_description = "Жертвует выносливостью, чтобы увеличить броню до максимума. Максимальное повышения качества. Навык природы увеличивает продолжительность.";
                    } else if ( itemDrop.name.Contains( "blink" ) ) {
                        itemDrop.m_itemData.m_shared.m_name = "Руна Мерцания";
                        itemDrop.m_itemData.m_shared.m_description = "Телепортирует вас вперед. \nРастояние: 15 (+5 на уровень)";
                    } else if ( itemDrop.name.Contains( "chain_lightning" ) ) {
                        itemDrop.m_itemData.m_shared.m_name = "Руна Цепной молнии";
                        itemDrop.m_itemData.m_shared.m_description = "Разряд молнии поражает 5 целей. \nРастояние: 15";
                    } else if ( itemDrop.name.Contains( "firebolt" ) ) {
                        itemDrop.m_itemData.m_shared.m_name = "Руна Огненного шара";
                        itemDrop.m_itemData.m_shared.m_description = "Сжигает ваших врагов до смерти.";
                    } else if ( itemDrop.name.Contains( "force" ) ) {
                        itemDrop.m_itemData.m_shared.m_name = "Руна Силы";
                        itemDrop.m_itemData.m_shared.m_description = "Воспользуйтесь мощью стены щитов.";
                    } else if ( itemDrop.name.Contains( "frostbolt" ) ) {
                        itemDrop.m_itemData.m_shared.m_name = "Руна Ледяного шара";
                        itemDrop.m_itemData.m_shared.m_description = "Замедляет цель при попадании.";
                    } else if ( itemDrop.name.Contains( "frostnova" ) ) {
                        itemDrop.m_itemData.m_shared.m_name = "Руна Фростновы";
                        itemDrop.m_itemData.m_shared.m_description = "Замораживает врагов вокруг вас.";
                    } else if ( itemDrop.name.Contains( "glacial_spike" ) ) {
                        itemDrop.m_itemData.m_shared.m_name = "Руна Ледяного шипа";
                        itemDrop.m_itemData.m_shared.m_description = "Пронзительный ледяной шип.";
                    } else if ( itemDrop.name.Contains( "goodberry" ) ) {
                        itemDrop.m_itemData.m_shared.m_name = "Руна Доброягоды";
                        itemDrop.m_itemData.m_shared.m_description = "Вызывает ягаду которую вы можете съесть";
                    } else if ( itemDrop.name.Contains( "heal" ) ) {
                        itemDrop.m_itemData.m_shared.m_name = "Руна Лечения";
                        itemDrop.m_itemData.m_shared.m_description = "Применяет эффект \"Исцеление с течением времени\" ко всем союзникам в радиусе 10 ярдов от игрока. Качество руны увеличивает количество исцелений, а навык Природы увеличивает продолжительность.";
                    } else if ( itemDrop.name.Contains( "immolate" ) ) {
                        itemDrop.m_itemData.m_shared.m_name = "Руна Выжигания";
                        itemDrop.m_itemData.m_shared.m_description = "Вызывайте пылающую ауру, сжигающую врагов вокруг вас.";
                    } else if ( itemDrop.name.Contains( "invigorate" ) ) {
                        itemDrop.m_itemData.m_shared.m_name = "Руна Бодрости";
                        itemDrop.m_itemData.m_shared.m_description = "Мгновенно восстанавливает выносливость и со временем увеличивает ее.";
                    } else if ( itemDrop.name.Contains( "light" ) ) {
                        itemDrop.m_itemData.m_shared.m_name = "Руна Света";
                        itemDrop.m_itemData.m_shared.m_description = "Призывает шар света который будет следовать за тобой в течении 5 минут.";
                    } else if ( itemDrop.name.Contains( "recall" ) ) {
                        itemDrop.m_itemData.m_shared.m_name = "Руна Возвращения";
                        itemDrop.m_itemData.m_shared.m_description = "Призови валькирий вернуть тебя домой.";
                    } else if ( itemDrop.name.Contains( "travel" ) ) {
                        itemDrop.m_itemData.m_shared.m_name = "Руна Путешествия";
                        itemDrop.m_itemData.m_shared.m_description = "Увеличивает скорость передвижения и истощает ману при удержании.";
                    } else if ( itemDrop.name.Contains( "warmth" ) ) {
                        itemDrop.m_itemData.m_shared.m_name = "Руна Тепла";
                        itemDrop.m_itemData.m_shared.m_description = "Увеличивает восстановление здоровья и выносливости и делает вас устойчивым к холоду.";
                    }
                }
            }
        }
    }
}
