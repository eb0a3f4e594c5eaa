/// <summary>
/// Holds effect prefab paths in four lists (story, main, lobby, town), each paired by position with
/// the pool-size array after it. It also holds small id tables and lookup helpers that turn
/// gameplay values into positions in those lists, so the order of entries is the real contract.
/// FindEffId searches m_EffSrcPaths only. FindWeaponTrailEffID returns a position in
/// m_TownEffSrcPaths in town mode and in m_EffSrcPaths otherwise. The enchant id tables and
/// GetPetBodyStoryEffId hold values that line up with positions in m_StoryEffSrcPaths, and any
/// lookup that finds nothing returns -1.
/// </summary>
public static class EffDefine
{
    /// <summary>
    /// FindWeaponStrengthEffID indexes this by (int)DmgAttT for AC hero-quality weapons. The five
    /// values line up with the AC _E entries of m_StoryEffSrcPaths, e.g. 18 is
    /// Effs/PF_Eff_Enchant_AC_Ice_E, so element order must follow the attribute order in the
    /// trailing comments.
    /// </summary>
    public static int[] m_ACHeroEffID = new int[]
    {
        16, // HERO_NONE = 0,
        17, // HERO_POISON,
        18, // HERO_ICE,
        19, // HERO_FLAME,
        20, // HERO_THUNDER,
    };
    /// <summary>
    /// Legend counterpart for AC: 21–25 are the AC _R entries of m_StoryEffSrcPaths, so LEGEND with
    /// attribute value 3 gives 24, Effs/PF_Eff_Enchant_AC_Flame_R.
    /// </summary>
    public static int[] m_ACLegendEffID = new int[]
    {
        21, // LEGEND_NONE = 0,
        22, // LEGEND_POISON,
        23, // LEGEND_ICE,
        24, // LEGEND_FLAME,
        25, // LEGEND_THUNDER,
    };

    /// <summary>
    /// WR hero table: 26–30 are the WR _E story entries, used when jobT is WR and quality is HERO.
    /// </summary>
    public static int[] m_WRHeroEffID = new int[]
    {
        26, // HERO_NONE = 0,
        27, // HERO_POISON,
        28, // HERO_ICE,
        29, // HERO_FLAME,
        30, // HERO_THUNDER,
    };
    /// <summary>
    /// WR legend table: 31–35 are the WR _R story entries.
    /// </summary>
    public static int[] m_WRLegendEffID = new int[]
    {
        31, // LEGEND_NONE = 0,
        32, // LEGEND_POISON,
        33, // LEGEND_ICE,
        34, // LEGEND_FLAME,
        35, // LEGEND_THUNDER,
    };

    /// <summary>
    /// WZ hero table: 36–40 are the WZ _E story entries.
    /// </summary>
    public static int[] m_WZHeroEffID = new int[]
    {
        36, // HERO_NONE = 0,
        37, // HERO_POISON,
        38, // HERO_ICE,
        39, // HERO_FLAME,
        40, // HERO_THUNDER,
    };
    /// <summary>
    /// WZ legend table: 41–45 are the WZ _R story entries, the last enchant block before
    /// Effs/PF_Eff_GachaActive at 46.
    /// </summary>
    public static int[] m_WZLegendEffID = new int[]
    {
        41, // LEGEND_NONE = 0,
        42, // LEGEND_POISON,
        43, // LEGEND_ICE,
        44, // LEGEND_FLAME,
        45, // LEGEND_THUNDER,
    };
    /// <summary>
    /// Two ids that line up with Effs/PF_Eff_Enchant_Equip_E (56) and Effs/PF_Eff_Enchant_Equip_R
    /// (57) in m_StoryEffSrcPaths.
    /// </summary>
    public static int[] m_SetItemEffID = new int[]
    {
        56,     // E장비획득   
        57,     // R장비획득
    };

    /// <summary>
    /// Sixty story paths in a fixed order: 0–15 are single effects and 16–45 are the weapon enchant
    /// blocks (AC, WR, WZ, each five _E then five _R). From 46 onward come single effects up to
    /// Effs/PF_Eff_Enchant_Pet_M at 59. The hard-coded ids above and in GetPetBodyStoryEffId depend
    /// on these positions, so add new paths only at the end, each with a matching count in
    /// m_StoryEffPoolSizes.
    /// </summary>
    public static string[] m_StoryEffSrcPaths = new string[]
    {
        "Effs/PF_Eff_UI_FlashBack",                 "Effs/PF_Eff_UI_Attacked",                  "Effs/PF_Eff_UI_Thunder",                       "Effs/PF_Eff_UI_ComActive",
        "Effs/PF_Eff_UI_FadeInOut",                 "Effs/PF_Eff_UI_MedActive",                 "Effs/PF_Eff_UI_DragonTear",                    "Effs/PF_Eff_SkillDust",            "Effs/PF_Eff_Explosion",            "Effs/PF_Eff_AttackedFire",                  
        "Effs/PF_Eff_DropObject",                   "Effs/PF_Eff_ExplosionObject",              "Effs/PF_Eff_Mon_Flare2",                        "Effs/PF_Eff_MonDie",
        "Effs/PF_Eff_UI_ScalesActive",              "Effs/PF_Eff_UI_Transform",  


        "Effs/PF_Eff_Enchant_AC_None_E",            "Effs/PF_Eff_Enchant_AC_Poison_E",          "Effs/PF_Eff_Enchant_AC_Ice_E",             "Effs/PF_Eff_Enchant_AC_Flame_E",
        "Effs/PF_Eff_Enchant_AC_Thunder_E",         "Effs/PF_Eff_Enchant_AC_None_R",            "Effs/PF_Eff_Enchant_AC_Poison_R",          "Effs/PF_Eff_Enchant_AC_Ice_R",             "Effs/PF_Eff_Enchant_AC_Flame_R",           "Effs/PF_Eff_Enchant_AC_Thunder_R",
        "Effs/PF_Eff_Enchant_WR_None_E",            "Effs/PF_Eff_Enchant_WR_Poison_E",          "Effs/PF_Eff_Enchant_WR_Ice_E",             "Effs/PF_Eff_Enchant_WR_Flame_E",
        "Effs/PF_Eff_Enchant_WR_Thunder_E",         "Effs/PF_Eff_Enchant_WR_None_R",            "Effs/PF_Eff_Enchant_WR_Poison_R",          "Effs/PF_Eff_Enchant_WR_Ice_R",             "Effs/PF_Eff_Enchant_WR_Flame_R",            "Effs/PF_Eff_Enchant_WR_Thunder_R",
        "Effs/PF_Eff_Enchant_WZ_None_E",            "Effs/PF_Eff_Enchant_WZ_Poison_E",          "Effs/PF_Eff_Enchant_WZ_Ice_E",             "Effs/PF_Eff_Enchant_WZ_Flame_E",           
        "Effs/PF_Eff_Enchant_WZ_Thunder_E",         "Effs/PF_Eff_Enchant_WZ_None_R",            "Effs/PF_Eff_Enchant_WZ_Poison_R",          "Effs/PF_Eff_Enchant_WZ_Ice_R",             "Effs/PF_Eff_Enchant_WZ_Flame_R",            "Effs/PF_Eff_Enchant_WZ_Thunder_R",
        "Effs/PF_Eff_GachaActive",

        "Effs/PF_Eff_SkillGuide_Circle",

        "Effs/PF_Eff_UI_MonSpawn",

        "Effs/PF_Eff_UI_ToBack",


        "Effs/PF_Eff_UI_MagicCircle",

        "Effs/PF_Eff_UI_Death",

        "Effs/PF_Eff_SkillGuide_Line",

        "Effs/PF_Eff_ThunderStorm1",

        "Effs/PF_Eff_UI_FireScreen",
        "Effs/PF_Eff_ExplosionBeam",

        "Effs/PF_Eff_Enchant_Equip_E",
        "Effs/PF_Eff_Enchant_Equip_R",

        "Effs/PF_Eff_UI_NewContentsOpen",

        "Effs/PF_Eff_Enchant_Pet_M",

    };

    /// <summary>
    /// One count per entry of m_StoryEffSrcPaths, matched by position, and both hold 60. The first
    /// row has 16 counts (Effs/PF_Eff_MonDie at 13 gets 15). The second has thirty 6s for the
    /// enchant blocks plus 1 for GachaActive, and the third has 13 counts for 47–59, where
    /// Effs/PF_Eff_Enchant_Pet_M gets 6.
    /// </summary>
    public static int[] m_StoryEffPoolSizes = new int[]
    {
        1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 15, 1, 1,
        6, 6, 6, 6, 6, 6,   6, 6, 6, 6, 6, 6,   6, 6, 6, 6, 6, 6,   6, 6, 6, 6, 6, 6,   6, 6, 6, 6, 6, 6,   1, 
        1, 1, 1, 1, 1, 2, 5, 1, 1, 3, 3, 1, 6, 

    };


    /// <summary>
    /// Main effect list of 223 paths. FindEffId returns positions in it, and outside town mode
    /// FindWeaponTrailEffID hard-codes 98–102 (Effs/PF_Eff_WP_Trail_0 to _4) and 206–207 (_5, _6).
    /// Any insertion shifts every later id, so add new paths at the end together with a count in
    /// m_EffPoolSizes.
    /// </summary>
    public static string[] m_EffSrcPaths = new string[]
    {
        "Effs/PF_Eff_MonAttacked",
        "Effs/PF_Eff_Attacked",
        "Effs/PF_Eff_MonDamageNum",
        "Effs/PF_Eff_MonDie",

        //[4]
        "Effs/PF_Eff_CH_Skill_AxeSweep",
        "Effs/PF_Eff_CH_Skill_4",
        "Effs/PF_Eff_Skill_ShockWave",
        "Effs/PF_Eff_SkillDust",

        //[8]
        "Effs/PF_Eff_ArrowShower",
        "Effs/PF_Eff_Cast",
        "Effs/PF_Eff_Buff",
        "Effs/PF_Eff_CastPhoenix",

        "Effs/PF_Eff_Phoenix",                     // 12
        "Effs/PF_Eff_CastShot",
        "Effs/PF_Eff_BuffEnchant",
        "Effs/PF_Eff_Arrow_001",

        "Effs/PF_Eff_Arrow_002",                    //16
        "Effs/PF_Eff_Arrow_003",
        "Effs/PF_Eff_CastTurn",
        "Effs/PF_Eff_MonExplosion",

        //[20]
        "Effs/PF_Eff_BurstDust",
        "Effs/PF_Eff_BurstFire",
        "Effs/PF_Eff_Exp",
        "Effs/PF_Eff_ArrowShowerGoblin",

        //[24]
        "Effs/PF_Eff_WhirlWind",
        "Effs/PF_Eff_WhirlWindHead",
        "Effs/PF_Eff_WhirlWindWarrior",
        "Effs/PF_Eff_AttackedPoison",

        //[28]
        "Effs/PF_Eff_AttackedIce",
        "Effs/PF_Eff_AttackedFire",
        "Effs/PF_Eff_AttackedThunder",
        "Effs/PF_Eff_MonDamageNum_Me",

        //[32]
        "Effs/PF_Eff_MonDamageNum_Poison",
        "Effs/PF_Eff_MonDamageNum_Ice",
        "Effs/PF_Eff_MonDamageNum_Fire",
        "Effs/PF_Eff_MonDamageNum_Thunder",
        
        "Effs/PF_Eff_MonDamageNum_Critical",    //[36]
        "Effs/PF_Eff_MonDamageNum_Dodge",
        "Effs/PF_Eff_Levelup",
        "Effs/PF_Eff_Map_Rain",

        "Effs/PF_Eff_MapFog_Blue",                  // 40
        "Effs/PF_Eff_Revival",
        "Effs/PF_Eff_CoinDrop",
        "Effs/PF_Eff_Item_Strength_Ing",

        "Effs/PF_Eff_Item_Strength_Success",                   // 44
        "Effs/PF_Eff_Item_Strength_Fail",
        "Effs/PF_Eff_DropZone",
        "Effs/PF_Eff_SkillDustSmall",

        "Effs/PF_Eff_GolemBeam",                // 48
        "Effs/PF_Eff_GolemShelling",
        "Effs/PF_Eff_Lance",

        "Effs/PF_Eff_StrangeTotem",
        "Effs/PF_Eff_Chain_001",
        "Effs/PF_Eff_MeteoZone",
        "Effs/PF_Eff_ThunderStorm",

        "Effs/PF_Eff_ThunderStormZone",
        "Effs/PF_Eff_Chain_002",                        // 56
        "Effs/PF_Eff_SkillDustThunder",
        "Effs/PF_Eff_FrozenWave",

        "Effs/PF_Eff_Heal",                     // 59
        "Effs/PF_Eff_Buff_Defence",
        "Effs/PF_Eff_Buff_DefenceTurn",
        "Effs/PF_Eff_Curse",                    

        "Effs/PF_Eff_CastEnergyBall",             // 63
        "Effs/PF_Eff_CastPoisonBall",
        "Effs/PF_Eff_PowerSlashIce",
        "Effs/PF_Eff_WhirlWindThunder",

        "Effs/PF_Eff_Arrow_004",
        "Effs/PF_Eff_Arrow_005",
        "Effs/PF_Eff_Arrow_006",
        "Effs/PF_Eff_ArrowShowerIce",

        "Effs/PF_Eff_CastPhoenixPoison",
        "Effs/PF_Eff_PhoenixPoison",
        "Effs/PF_Eff_Levelup_Party",
        "Effs/PF_Eff_DragonFire",
        
        "Effs/PF_Eff_GolemBeamThunder",
        "Effs/PF_Eff_GhostBeam",
        "Effs/PF_Eff_ArrowShowerBatKing",
        "Effs/PF_Eff_SplashWater",
        "Effs/PF_Eff_WhirlWindLizard",
        
        "Effs/PF_Eff_PowerSlashDragon",
        "Effs/PF_Eff_UI_FocusRing",
        "Effs/PF_Eff_PotionHP",
        "Effs/PF_Eff_PotionMP",

        "Effs/PF_Eff_UI_RandomBuff",
        "Effs/PF_Eff_Enchant5_1",
        "Effs/PF_Eff_Enchant5_2",
        "Effs/PF_Eff_Enchant5_3",
        
        "Effs/PF_Eff_WP_Trail",

        "Effs/PF_Eff_StrangeTotemStart",
        "Effs/PF_Eff_Anger",
        "Effs/PF_Eff_Map_PlaneFog_CH5_1",

        "Effs/PF_Eff_Map_Ash",
        "Effs/PF_Eff_Stun",

        "Effs/PF_Eff_Map_PlaneFog_CH3_1",            
        "Effs/PF_Eff_Map_PlaneFog_CH3_2",
        "Effs/PF_Eff_Map_PlaneFog_CH3_3",
        "Effs/PF_Eff_Map_PlaneFog_CH3_4",

        "Effs/PF_Eff_WP_Trail_0",
        "Effs/PF_Eff_WP_Trail_1",
        "Effs/PF_Eff_WP_Trail_2",
        "Effs/PF_Eff_WP_Trail_3",

        "Effs/PF_Eff_WP_Trail_4",

        "Effs/PF_Eff_Buff_AttackSpeed",

        "Effs/PF_Eff_StunPVP",              

        "Effs/PF_Eff_Map_PlaneFog_CH5_2",

        "Effs/PF_Eff_Mon_Fire",
        "Effs/PF_Eff_Mon_Poison",
        "Effs/PF_Eff_Mon_Ice",
        "Effs/PF_Eff_Mon_Thunder",
                
        "Effs/PF_Eff_PowerSlashRight1",
        "Effs/PF_Eff_PowerSlashRight2",
        "Effs/PF_Eff_StrangeTotemFire",
        "Effs/PF_Eff_StrangeTotemPoison",

        "Effs/PF_Eff_StrangeTotemIce",
        "Effs/PF_Eff_StrangeTotemThunder",

        "Effs/PF_Eff_Map_PlaneFog_CH5_3",
        "Effs/PF_Eff_Map_PlaneFog_CH5_4",
        
        "Effs/PF_Eff_Map_PlaneFog_CH5_5",

        "Effs/PF_Eff_SplashLight",
        "Effs/PF_Eff_SplashFire",
        "Effs/PF_Eff_SplashIce",

        "Effs/PF_Eff_Chain_003",
        "Effs/PF_Eff_Chain_004",
        "Effs/PF_Eff_AttackedStun",
        "Effs/PF_Eff_PowerSlashRight3",

        "Effs/PF_Eff_PowerSlashRight4",
        "Effs/PF_Eff_PowerSlashRight5",
        "Effs/PF_Eff_Dummy",
        "Effs/PF_Eff_SwordFlash1",

        "Effs/PF_Eff_SwordFlash2",
        "Effs/PF_Eff_HeroDir",
        "Effs/PF_Eff_AdDragon_Horn",
        "Effs/PF_Eff_FireStrike",

        "Effs/PF_Eff_Explosion",
        "Effs/PF_Eff_AdDragon_Horn2",
        "Effs/PF_Eff_UI_FireScreen",
        "Effs/PF_Eff_Map_Snow",
        "Effs/PF_Eff_Cam_MapFog_Poison",

        "Effs/PF_Eff_ThunderStorm1",
        "Effs/PF_Eff_ThunderStrike",
        "Effs/PF_Eff_UI_Thunder1",
        "Effs/PF_Eff_FrozenWave1",

        "Effs/PF_Eff_TargetAttack",
        "Effs/PF_Eff_CH_Skill_AxeSweep_Thunder",
        "Effs/PF_Eff_CH_Skill_4_Fire",
        "Effs/PF_Eff_SkillDust_Ice",
                
        "Effs/PF_Eff_AuraHeros_Warrior",
        "Effs/PF_Eff_SwordFlashPoison1",
        "Effs/PF_Eff_SwordFlashPoison2",
        "Effs/PF_Eff_SwordFlashIce1",
        "Effs/PF_Eff_SwordFlashIce2",

        "Effs/PF_Eff_SwordFlashFire1",
        "Effs/PF_Eff_SwordFlashFire2",
        "Effs/PF_Eff_SwordFlashThunder1",
        "Effs/PF_Eff_SwordFlashThunder2",
        
        "Effs/PF_Eff_ChainPoison_001",
        "Effs/PF_Eff_ChainPoison_002",
        "Effs/PF_Eff_ChainIce_001",
        "Effs/PF_Eff_ChainIce_002",

        "Effs/PF_Eff_ChainFire_001",
        "Effs/PF_Eff_ChainFire_002",
        "Effs/PF_Eff_ChainThunder_001",
        "Effs/PF_Eff_ChainThunder_002",

        "Effs/PF_Eff_PotionHP_NoImg",
        "Effs/PF_Eff_PotionMP_NoImg",

        "Effs/PF_Eff_AutoPlay",

        "Effs/PF_Eff_Debuff_Fear",
        "Effs/PF_Eff_Debuff_Bleed",
        "Effs/PF_Eff_Debuff_BleedMp",
        "Effs/PF_Eff_Debuff_Sleep",

        "Effs/PF_Eff_Debuff_Stun",
        "Effs/PF_Eff_Debuff_001",
        "Effs/PF_Eff_Debuff_Joke",
        "Effs/PF_Eff_Debuff_Charm",


        "Effs/PF_Eff_MonSpell_001",
        "Effs/PF_Eff_MonSpell_Thunder",
        "Effs/PF_Eff_MonSpell_Poison",

        "Effs/PF_Eff_WPActiveSkill_WR",

        "Effs/PF_Eff_WPActiveSkill_AC",
        "Effs/PF_Eff_UI_BreakBuff", 

        "Effs/PF_Eff_UI_DebuffBlock",

        "Effs/PF_Eff_MonDamageNum_Lucky",

        "Effs/PF_Eff_Ob_HPUp",
        "Effs/PF_Eff_Ob_MPUp",
        "Effs/PF_Eff_Ob_GoldUp",
        "Effs/PF_Eff_Ob_TimeUp",

        "Effs/PF_Eff_StuffBuff",

        "Effs/PF_Eff_UI_TextBackground",

        "Effs/PF_Eff_EnemyWheel",

        "Effs/PF_Eff_SplashLand",

        "Effs/PF_Eff_StunWPSkill",
        "Effs/PF_Eff_StunWPSkill_Poison",
        "Effs/PF_Eff_StunWPSkill_Ice",
        "Effs/PF_Eff_StunWPSkill_Fire",                 // 194
        "Effs/PF_Eff_StunWPSkill_Thunder",

        "Effs/PF_Eff_UI_RouletteBuff",

        "Effs/PF_Eff_UI_BreakBuffRoulette",
        "Effs/PF_Eff_RouletteBuff",                     // 198
        "Effs/PF_Eff_UI_RouletteActiveSkill",
        "Effs/PF_Eff_UI_RouletteTargetAttack",

        "Effs/PF_Eff_Debuff_Common",           // 201
        "Effs/PF_Eff_Buff_Common",
        "Effs/PF_Eff_DummyOn",                  
        "Effs/PF_Eff_DummyOFF",

        "Effs/PF_Eff_MonDamageNum_KnockbackBlock",
        "Effs/PF_Eff_WP_Trail_5",
        "Effs/PF_Eff_WP_Trail_6",                      

        "Effs/PF_Pet_001_Skill01",                  // 208                         
        "Effs/PF_Eff_ThunderStormMultiple",

        "Effs/PF_Pet_003_Skill01",                  // 210
        "Effs/PF_Pet_005_Skill01",

        "Effs/PF_Eff_EliteBeamIce",     //212
        "Effs/PF_Eff_EliteBeamThunder",

        "Effs/PF_Eff_PowerSlashBothSides",
        
        "Effs/PF_Eff_MonSpell_Ice",
         
        "Effs/PF_Pet_013_Skill01",
        
        "Effs/PF_Eff_TimeBomb",

        "Effs/PF_Eff_Enchant_Advent_1",              
        "Effs/PF_Eff_Enchant_Advent_2",
        "Effs/PF_Eff_Enchant_Advent_3",
        "Effs/PF_Eff_Enchant_Advent_4",
        "Effs/PF_Eff_Enchant_Advent_5",
};


    /// <summary>
    /// Counts for m_EffSrcPaths by position, also 223 entries. Each bracketed comment is the
    /// running total after its row, i.e. the next index: row [4] covers 0–3, so Effs/PF_Eff_MonDie
    /// at 3 gets 15. The weapon trail positions 98–102 and 206–207 all get 6.
    /// </summary>
    public static int[] m_EffPoolSizes = new int[]
    {
        3, 3, 10, 15,           //[4]
        1, 1, 1, 2,             //[8]
        1, 1, 1, 1, 1, 1, 3, 5,         //[16]
        5, 5, 1, 10,        //[20]
        1, 1, 5, 2,         //[24]
        2, 2, 3, 3,         //[28]
        3, 3, 3, 5,         //[32]
        10, 10, 10, 10,      //[36]
        3, 3, 1, 1,        //[40]
        1, 1, 5, 1,         //[44]
        1, 1, 6, 5,         //[48]
        1, 1, 6, 10,        //[52]
        3, 1, 1, 1,         //[56]
        3, 1, 5, 4,         //[60]
        1, 4, 20, 1,        //[64]
        1, 1, 3, 5,         //[68]
        5, 5, 1, 1,         //[72]
        1, 3, 4, 4,         //[76]
        2, 2, 2, 2,          //[80]
        1, 1, 1, 1,         //[84]
        3, 6, 6, 3,         //[88]
        6, 5, 2, 1,         //[92]
        1, 10, 1, 1,        //[96]
        1, 1, 6, 6,         //[100]
        6, 6, 6, 3,         //[104]
        3, 1, 10, 10,      //[108]
        10, 10, 3, 3,       //[112]
        10, 10, 10, 10,     //[116]
        1, 1, 1, 3,         //[120]
        3, 3, 5, 5,         //[124]
        3, 3, 3, 3,         //[128]
        1, 3, 3, 1,         //[132]
        6, 1, 1, 1,         //[136]
        1, 1, 1, 12,        //[140]
        1, 1, 4, 5,         //[144]
        1, 1, 1, 1,         //[148]
        3, 3, 3, 3,         //[152]
        3, 3, 3, 3,         //[156]
        3, 3, 3, 3,         //[160]
        3, 3, 3, 3,
        3, 3, 1, 20,
        3, 3, 20, 20,       //[172]
        3, 3, 3, 1,         //[176]
        1, 1, 2, 2,         //[180]
        3, 2, 1, 3,         //[184]          
        3, 3, 3, 1,         //[188]
        1, 6, 6, 3,         //[192]
        3, 3, 3, 3,         //[196]
        1, 1, 1, 3,         //[200]
        3, 5, 5, 1,         //[204]
        1, 3, 6, 6,         //[208]
        3, 3, 3, 3,         //[212]
        3, 3, 3, 3,
        3, 3,
        1, 1, 1, 1,
        1, 
    };


    /// <summary>
    /// Lobby list of 34 paths. It repeats some paths from m_EffSrcPaths (strength, Enchant5, Mon
    /// element effects) at its own positions, so ids from FindEffId do not index it.
    /// </summary>
    public static string[] m_LobbySceneEffSrcPaths = new string[]
    {
        "Effs/PF_Eff_Item_Strength_Ing", "Effs/PF_Eff_Item_Strength_Success", "Effs/PF_Eff_Item_Strength_Fail", "Effs/PF_Eff_SkillDustSmall",
        "Effs/PF_Eff_Enchant5_1", "Effs/PF_Eff_Enchant5_2", "Effs/PF_Eff_Enchant5_3", "Effs/PF_Eff_AuraHeros_Warrior", 
        "Effs/PF_Eff_AuraHeros_Archer", "Effs/PF_Eff_AuraHeros_Wizard", "Effs/PF_Eff_GachaActive_3", "Effs/PF_Eff_GachaActive_4",
        "Effs/PF_Eff_GachaActive_5", "Effs/PF_Eff_GachaActive_6", "Effs/PF_Eff_GachaBall_3", "Effs/PF_Eff_GachaBall_4",
        "Effs/PF_Eff_GachaBall_5", "Effs/PF_Eff_GachaBall_6", "Effs/PF_Eff_UI_GachaTextEffect", 

        "Effs/PF_Eff_GachaActive_Costume", "Effs/PF_Eff_GachaBall_Costume",

        "Effs/PF_Eff_UI_GachaActive_3", "Effs/PF_Eff_UI_Selected","Effs/PF_Eff_UI_FocusRing",

        "Effs/PF_Eff_Mon_Fire",
        "Effs/PF_Eff_Mon_Poison",
        "Effs/PF_Eff_Mon_Ice",
        "Effs/PF_Eff_Mon_Thunder",
        "Effs/PF_Eff_UI_Rune_Ing", "Effs/PF_Eff_UI_Rune_Success", "Effs/PF_Eff_UI_Rune_Fail", "Effs/PF_Eff_DragonEgg_Single", "Effs/PF_Eff_DragonEgg_Straight",
        "Effs/PF_Eff_UI_PvPTextEffect"
    };

    /// <summary>
    /// 34 counts, one per lobby path by position. The row breaks do not follow the path rows:
    /// Enchant5_1 and _2 at 4–5 get 6, Enchant5_3 at 6 gets 3, and Effs/PF_Eff_UI_Rune_Ing at 28
    /// gets 3.
    /// </summary>
    public static int[] m_LobbySceneEffPoolSizes = new int[]
    {
        1, 1, 1, 1, 
        6, 6, 3, 1, 
        1, 1, 1, 1,
        1, 1, 1, 1, 
        1, 1, 1, 
        1, 1,
        1, 1, 1, 
        1, 1, 1, 1, 
        3,
        1,
        1,1,1,1
    };

    /// <summary>
    /// Town list of 13 paths, whose positions FindWeaponTrailEffID returns in town mode. 3–7 are
    /// WP_Trail_0 to _4 and 10–11 are WP_Trail_5 and _6, while 8, 9 and 12 are other effects, so
    /// trail ids are not contiguous.
    /// </summary>
    public static string[] m_TownEffSrcPaths = new string[]
    {
        "Effs/PF_Eff_Enchant5_1", "Effs/PF_Eff_Enchant5_2", "Effs/PF_Eff_Enchant5_3",
        "Effs/PF_Eff_WP_Trail_0", "Effs/PF_Eff_WP_Trail_1", "Effs/PF_Eff_WP_Trail_2", "Effs/PF_Eff_WP_Trail_3",
        "Effs/PF_Eff_WP_Trail_4", "Effs/PF_Eff_HeroDir", "Effs/PF_Eff_CastShot",
        "Effs/PF_Eff_WP_Trail_5", "Effs/PF_Eff_WP_Trail_6", "Effs/PF_Eff_Levelup"
    };

    /// <summary>
    /// 13 counts matching m_TownEffSrcPaths by position: 5 for each enchant and trail entry and for
    /// CastShot, 1 for HeroDir and Levelup.
    /// </summary>
    public static int[] m_TownEffPoolSizes = new int[]
    {
        5, 5, 5,
        5, 5, 5, 5,
        5, 1, 5,
        5, 5, 1
    };


    /// <summary>
    /// Turns a bare prefab name into its position in m_EffSrcPaths by a linear, case-sensitive
    /// scan; the story, lobby and town lists are not searched. Example: "PF_Eff_MonDie" becomes
    /// "Effs/PF_Eff_MonDie" and returns 3.
    /// </summary>
    public static int FindEffId(string name)
    {
        // The name must come without the folder, since a name already starting with "Effs/" ends
        // up doubled and is not found. A null name yields just "Effs/", which matches no entry.
        string path = "Effs/" + name;
        for ( int i= 0; i < m_EffSrcPaths.Length; i++ )
        {
            // The first match wins, so if a path appeared twice, only the lower index would ever
            // be returned.
            if ( m_EffSrcPaths[i] == path )
            {
                return i;
            }
        }
        // A miss logs an error and returns -1, which callers must check for before indexing with
        // the result.
        UnityEngine.Debug.LogError("Not Found EffId: " + name);
        return -1;
    }

    /// <summary>
    /// Maps a weapon grade 1–7 to a trail effect id. The list that id indexes depends on the mode,
    /// so the result must be used with the same mode's list.
    /// </summary>
    public static int FindWeaponTrailEffID(int grade)
    {
        int nEff = 0;
        // Town mode: ids are positions in m_TownEffSrcPaths.
        if (PlayHelper.IsTownMode() == true)
        {
            // Grades outside 1–7, including 0 and negatives, get the grade 1 trail,
            // Effs/PF_Eff_WP_Trail_0.
            nEff = 3;

            if (grade == 1)
            {
                nEff = 3;
            }
            else if (grade == 2)
            {
                nEff = 4;
            }
            else if (grade == 3)
            {
                nEff = 5;
            }
            else if (grade == 4)
            {
                nEff = 6;
            }
            else if (grade == 5)
            {
                nEff = 7;
            }
            else if (grade == 6)
            {
                // Grades 6 and 7 skip positions 8 and 9 (HeroDir, CastShot) and land on WP_Trail_5
                // and _6.
                nEff = 10;
            }
            else if (grade == 7)
            {
                nEff = 11;
            }
        }
        else
        {
            // Outside town, ids are positions in m_EffSrcPaths. 98 is WP_Trail_0 and also the
            // fallback for unknown grades.
            nEff = 98;
            if (grade == 1)
            {
                nEff = 98;
            }
            else if (grade == 2)
            {
                nEff = 99;
            }
            else if (grade == 3)
            {
                nEff = 100;
            }
            else if (grade == 4)
            {
                nEff = 101;
            }
            else if (grade == 5)
            {
                nEff = 102;
            }
            else if (grade == 6)
            {
                // WP_Trail_5 and _6 sit at 206–207 in m_EffSrcPaths, far from the 98–102 block, so
                // grade 6 gives 206.
                nEff = 206;
            }
            else if (grade == 7)
            {
                nEff = 207;
            }
        }
        
        return nEff;
    }

    /// <summary>
    /// Only grade 5 has a pet body effect: 59 is Effs/PF_Eff_Enchant_Pet_M in m_StoryEffSrcPaths,
    /// and all other grades return -1.
    /// </summary>
    public static int GetPetBodyStoryEffId(int grade)
    {
        if (grade == 5)
        {
            return 59;
        }

        return -1;
    }

    /// <summary>
    /// Picks a weapon's enchant effect from quality, job and damage attribute, returning a value
    /// from one of the six id tables above, which lines up with a position in m_StoryEffSrcPaths.
    /// Example: LEGEND, WR and an attribute casting to 3 read m_WRLegendEffID[3] = 34,
    /// Effs/PF_Eff_Enchant_WR_Flame_R.
    /// </summary>
    public static int FindWeaponStrengthEffID(EnumDefine.JobT jobT, EnumDefine.QualityT qualityT, EnumDefine.DmgAttT attT)
    {
        // No attribute means no effect, and this is checked before any table is read.
        if ( attT == EnumDefine.DmgAttT.None )
        {
            return -1;
        }

        // HERO reads the _E tables and LEGEND the _R tables. Each table has five entries, so
        // (int)attT must be 0–4 or the array access throws IndexOutOfRangeException.
        if ( qualityT == EnumDefine.QualityT.HERO )
        {
            if (jobT == EnumDefine.JobT.AC)
            {
                return m_ACHeroEffID[ (int)attT ];
            }
            else if ( jobT == EnumDefine.JobT.WR)
            {
                return m_WRHeroEffID[ (int)attT ];
            }
            else if ( jobT == EnumDefine.JobT.WZ)
            {
                return m_WZHeroEffID[ (int)attT ];
            }
        }
        else if (qualityT == EnumDefine.QualityT.LEGEND)
        {
            if (jobT == EnumDefine.JobT.AC)
            {
                return m_ACLegendEffID[(int)attT];
            }
            else if (jobT == EnumDefine.JobT.WR)
            {
                return m_WRLegendEffID[(int)attT];
            }
            else if (jobT == EnumDefine.JobT.WZ)
            {
                return m_WZLegendEffID[(int)attT];
            }
        }

        // Any other quality, or a job other than AC, WR or WZ, falls through to -1.
        return -1;
    }
};
