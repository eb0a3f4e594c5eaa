/// <summary>
/// Holds three string tables for tutorial UI resources. m_TutorialUISrcPaths and
/// m_TutorialUISrcNames each have nine entries in the same order, and each name is the last segment
/// of the path at the same index, so index i in one matches index i in the other.
/// m_ExTutorialUISrcNames holds 39 names numbered 001 to 039 and has no matching path table. The
/// arrays are public static and not readonly, so any caller can reassign their entries.
/// </summary>
public static class TutorialDefine
{
    public static string[] m_TutorialUISrcPaths =
    {
        "UIs/__TutorialUI/_TutorialUI_001",
        "UIs/__TutorialUI/_TutorialUI_002",
        "UIs/__TutorialUI/_TutorialUI_003",
        "UIs/__TutorialUI/_TutorialUI_004",
        "UIs/__TutorialUI/_TutorialUI_005",
        "UIs/__TutorialUI/_TutorialUI_006",
        "UIs/__TutorialUI/_TutorialUI_007",
        "UIs/__TutorialUI/_TutorialUI_008",
        "UIs/__TutorialUI/_TutorialUI_009",
    };

    public static string[] m_TutorialUISrcNames =
    {
        "_TutorialUI_001",
        "_TutorialUI_002",
        "_TutorialUI_003",
        "_TutorialUI_004",
        "_TutorialUI_005",
        "_TutorialUI_006",
        "_TutorialUI_007",
        "_TutorialUI_008",
        "_TutorialUI_009",
    };

    public static string[] m_ExTutorialUISrcNames =
    {
		"_ExTutorialUI_001",
		"_ExTutorialUI_002",
		"_ExTutorialUI_003",
		"_ExTutorialUI_004",
		"_ExTutorialUI_005",
		"_ExTutorialUI_006",
		"_ExTutorialUI_007",
		"_ExTutorialUI_008",
		"_ExTutorialUI_009",
		"_ExTutorialUI_010",
		"_ExTutorialUI_011",
		"_ExTutorialUI_012",
		"_ExTutorialUI_013",
		"_ExTutorialUI_014",
		"_ExTutorialUI_015",
		"_ExTutorialUI_016",
		"_ExTutorialUI_017",
		"_ExTutorialUI_018",
		"_ExTutorialUI_019",
		"_ExTutorialUI_020",
		"_ExTutorialUI_021",
		"_ExTutorialUI_022",
		"_ExTutorialUI_023",
		"_ExTutorialUI_024",
		"_ExTutorialUI_025",
		"_ExTutorialUI_026",
		"_ExTutorialUI_027",
		"_ExTutorialUI_028",
		"_ExTutorialUI_029",
		"_ExTutorialUI_030",
		"_ExTutorialUI_031",
		"_ExTutorialUI_032",
		"_ExTutorialUI_033",
		"_ExTutorialUI_034",
		"_ExTutorialUI_035",
		"_ExTutorialUI_036",
		"_ExTutorialUI_037",
		"_ExTutorialUI_038",
		"_ExTutorialUI_039",
    };
}
